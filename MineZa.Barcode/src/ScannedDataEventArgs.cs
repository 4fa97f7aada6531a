using System;
using System.Collections.Generic;

namespace MineZa.Barcode {
    /// <summary>
    /// The codes read by one trigger pull.
    /// </summary>
    public class ScannedDataEventArgs : EventArgs {
        private readonly IEnumerable<BarcodeData> data;
        public IEnumerable<BarcodeData> Data {
            get => data;
        }
        public ScannedDataEventArgs(IEnumerable<BarcodeData> data) {
            this.data = data;
        }
    }
}

using System;

namespace MineZa.Barcode {
    /// <summary>
    /// A device's scan engine. ScannedData is raised on the thread that created the scanner.
    /// </summary>
    public interface IBarcodeScanner : IDisposable {
        event EventHandler<ScannedDataEventArgs> ScannedData;
        string SerialNumber { get; }
    }
}

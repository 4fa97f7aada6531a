/*
 * A mutable holder pairing decoded text with its symbology; both properties store whatever they
 * are given, unchecked.
 */
namespace MineZa.Barcode {
    public class BarcodeData {
        private string text;
        private BarcodeTypes barcodeType;
        public string Text {
            get => text;
            set => text = value;
        }
        public BarcodeTypes BarcodeType {
            get => barcodeType;
            set => barcodeType = value;
        }
        /// <summary>
        /// Text stays null until a caller assigns it.
        /// </summary>
        public BarcodeData() {
        }
    }
}

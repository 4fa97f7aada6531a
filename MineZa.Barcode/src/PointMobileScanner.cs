/*
 * Adapts the decode engine to IBarcodeScanner. The constructor subscribes OnScanned, which turns
 * each error-free decode into a one-item ScannedDataEventArgs. Dispose removes that subscription
 * before closing the engine. SerialNumber does not use the decode engine: it opens and closes a
 * device API of its own on each read.
 */
using System;
using DecodeApi.net;

namespace MineZa.Barcode {
    /// <summary>
    /// The PointMobile scan engine through DecodeApi.net: decodes arrive in CDecodeApi's message
    /// window, so ScannedData is raised on the thread that created this scanner.
    /// </summary>
    internal class PointMobileScanner : IBarcodeScanner {
        private readonly CDecodeApi decodeApi;
        public event EventHandler<ScannedDataEventArgs> ScannedData;

        public PointMobileScanner() {
            decodeApi = new CDecodeApi();
            decodeApi.OnScanned += OnScanned;
        }

        public string SerialNumber {
            get {
                var deviceApi = new CDeviceApi();
                try {
                    // Empty when the device API did not open, and the finally closes it either
                    // way.
                    return deviceApi.bDeviceApi ? deviceApi.GetSerialNumber() : "";
                } finally {
                    deviceApi.Close();
                }
            }
        }

        private void OnScanned(string scannerData, uint iSize, uint iSymType, int iError) {
            var handler = ScannedData;
            // Failed decodes, and decodes that arrive with no subscriber, are dropped rather than
            // kept for later.
            if (iError != 0 || handler == null)
                return;
            var data = new BarcodeData { Text = scannerData, BarcodeType = ToBarcodeType(iSymType) };
            handler(this, new ScannedDataEventArgs(new[] { data }));
        }

        private static BarcodeTypes ToBarcodeType(uint symType) {
            // EAN-128 is reported as Code128, and any symbology not listed here maps to Unknown.
            switch ((CDecodeApi.BAR_TYPE)symType) {
                case CDecodeApi.BAR_TYPE.DCD_SYM_CODE128:
                case CDecodeApi.BAR_TYPE.DCD_SYM_EAN128:
                    return BarcodeTypes.Code128;
                case CDecodeApi.BAR_TYPE.DCD_SYM_EAN13:
                    return BarcodeTypes.Ean13;
                case CDecodeApi.BAR_TYPE.DCD_SYM_PDF417:
                    return BarcodeTypes.Pdf417;
                default:
                    return BarcodeTypes.Unknown;
            }
        }

        public void Dispose() {
            decodeApi.OnScanned -= OnScanned;
            decodeApi.Close();
            decodeApi.Dispose();
        }
    }
}

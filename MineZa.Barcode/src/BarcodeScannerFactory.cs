namespace MineZa.Barcode {
    /// <summary>
    /// Creates the scanner of the device the program runs on.
    /// </summary>
    public static class BarcodeScannerFactory {
        /// <summary>
        /// Null when the device's scan engine is not one this library drives.
        /// </summary>
        public static IBarcodeScanner Create() {
            string manufacturer = Device.GetManufacturerInfo().ToUpper();
            if (manufacturer.Contains("POINTMOBILE"))
                return new PointMobileScanner();
            return null;
        }
    }
}

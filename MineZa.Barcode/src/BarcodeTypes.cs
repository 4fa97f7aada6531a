namespace MineZa.Barcode {
    /// <summary>
    /// Symbologies a scanner reports; anything else decodes as Unknown.
    /// </summary>
    public enum BarcodeTypes {
        Unknown,
        Code128,
        Ean13,
        Pdf417
    }
}

// Stand-in for Neodynamic.CF.Barcode2D (Barcode2D): the PDF417 image is encoded by ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.PDF417;
using ZXing.PDF417.Internal;

namespace Neodynamic.CF.Barcode2D
{
    public enum Symbology2D
    {
        PDF417
    }

    public enum Pdf417CompactionType
    {
        Auto,
        Text,
        Byte,
        Numeric
    }

    public enum Pdf417ErrorCorrection
    {
        Level0, Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8
    }

    public class Barcode2D
    {
        public Symbology2D Symbology { get; set; }
        public Pdf417CompactionType Pdf417CompactionType { get; set; }
        public Pdf417ErrorCorrection Pdf417ErrorCorrectionLevel { get; set; }
        public int Pdf417Columns { get; set; }
        public bool Pdf417Truncated { get; set; }
        public string Code { get; set; }

        public Image GetBarcodeImage()
        {
            var options = new PDF417EncodingOptions
            {
                Compaction = (Compaction)Pdf417CompactionType,
                ErrorCorrection = (PDF417ErrorCorrectionLevel)Pdf417ErrorCorrectionLevel,
                Compact = Pdf417Truncated,
                Margin = 2,
                PureBarcode = true
            };
            if (Pdf417Columns > 0)
                options.Dimensions = new Dimensions(Pdf417Columns, Pdf417Columns, 3, 90);
            var writer = new BarcodeWriter { Format = BarcodeFormat.PDF_417, Options = options };
            return writer.Write(Code ?? "");
        }
    }
}

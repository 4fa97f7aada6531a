// Stand-in for IneSoft PrintCE (.NET wrapper PrintCENet): instead of a Bluetooth printer, each page
// is drawn with System.Drawing and written as a PNG into $PRINT_OUT_DIR (default /tmp/appforestry-print),
// with the page's text, one drawn string a line, in a .txt file beside it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: AssemblyVersion("1.0.0.0")]

namespace PrintCENet
{
    public enum TextHorAlign
    {
        Left, Center, Right,
        Centered = Center, LeftCharBound = Left,
        Text_Left = Left, Text_Center = Center, Text_Right = Right,
        ptaLeft = Left, ptaCenter = Center, ptaRight = Right
    }

    public enum TextVertAlign { Top, Middle, Bottom }

    public enum MeasureUnit { Millimeters, Pixel, Point, Millimeter = Millimeters }

    /// <summary>Printer driver setup: paper width in millimetres and resolution in dots per inch.</summary>
    public class PrintInfo
    {
        public string PrinterName { get; set; } = "PNG";
        public double PaperWidth { get; set; } = 72;
        public int Dpi { get; set; } = 203;

        internal PrintInfo Copy()
        {
            return (PrintInfo)MemberwiseClone();
        }
    }

    public class PrintCE
    {
        private PrintInfo _info = new PrintInfo();
        private List<Action<Graphics>> _page;
        private readonly List<string> _text = new List<string>();
        private double _bottom;
        private int _pageNo;
        private string _docName;
        private readonly Graphics _measure = Graphics.FromImage(new Bitmap(1, 1));

        public int Connection { get; private set; }
        public int State { get; private set; }
        public Version Version { get { return typeof(PrintCE).Assembly.GetName().Version; } }
        public bool SilentMode { get; set; }
        public MeasureUnit MeasureUnit { get; set; }
        public int TopMargin { get; set; }
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public int BottomMargin { get; set; }
        public string FontName { get; set; } = "Calibri";
        public double FontSize { get; set; } = 10;
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public bool FontStrike { get; set; }
        public bool FontUnderline { get; set; }
        public int FontAngle { get; set; }
        public double FontLineHeightKoef { get; set; } = 1;
        public Color TextColor { get; set; } = Color.Black;
        /// <summary>Pen width in points.</summary>
        public double LineWidth { get; set; } = 1;
        public double LineSize { get { return LineWidth; } }
        /// <summary>EAN-13 bar height (current unit) and module width as a share of the nominal 0.33 mm.</summary>
        public int BarcodeHeight { get; set; } = 10;
        public double BarcodeScale { get; set; } = 1;

        public double PageWidth
        {
            get { return Out(_info.PaperWidth) - LeftMargin - RightMargin; }
        }

        private static string OutDir
        {
            get { return Environment.GetEnvironmentVariable("PRINT_OUT_DIR") ?? "/tmp/appforestry-print"; }
        }

        public void Init()
        {
            Connection = 1;
            CheckState();
        }

        /// <summary>Ready (2) when the output folder can be written, otherwise 0.</summary>
        public void CheckState()
        {
            try
            {
                Directory.CreateDirectory(OutDir);
                State = Connection == 1 ? 2 : 0;
            }
            catch (Exception)
            {
                State = 0;
            }
        }

        public void SilentPrintSetup(IntPtr hwnd, PrintInfo info)
        {
            _info = info.Copy();
        }

        public void GetCurrentSetup(out PrintInfo info)
        {
            info = _info.Copy();
        }

        public void SetupDlg(IntPtr hwnd)
        {
            using (var form = new Form { Text = "PrintCE", Size = new Size(220, 150), FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var width = new NumericUpDown { Location = new Point(10, 10), Maximum = 300, DecimalPlaces = 1, Value = (decimal)_info.PaperWidth };
                var dpi = new NumericUpDown { Location = new Point(10, 40), Minimum = 72, Maximum = 1200, Value = _info.Dpi };
                var ok = new Button { Location = new Point(10, 75), Text = "OK", DialogResult = DialogResult.OK };
                form.Controls.AddRange(new Control[] { width, dpi, ok });
                form.AcceptButton = ok;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    _info.PaperWidth = (double)width.Value;
                    _info.Dpi = (int)dpi.Value;
                }
            }
        }

        public double ConvertValue(double value, MeasureUnit from, MeasureUnit to)
        {
            return value * MmPer(from) / MmPer(to);
        }

        private double MmPer(MeasureUnit unit)
        {
            return unit == MeasureUnit.Pixel ? 25.4 / _info.Dpi : unit == MeasureUnit.Point ? 25.4 / 72 : 1;
        }

        private double Mm(double value) { return ConvertValue(value, MeasureUnit, MeasureUnit.Millimeter); }

        private double Out(double mm) { return ConvertValue(mm, MeasureUnit.Millimeter, MeasureUnit); }

        public void StartDoc()
        {
            _docName = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
            _pageNo = 0;
            _page = null;
        }

        public void StartPage()
        {
            FlushPage();
            _page = new List<Action<Graphics>>();
            _bottom = 0;
        }

        public void EndDoc()
        {
            FlushPage();
        }

        private void FlushPage()
        {
            if (_page == null || _page.Count == 0)
                return;
            float dpi = _info.Dpi;
            double heightMm = Mm(TopMargin) + _bottom + Mm(BottomMargin);
            using (var bmp = new Bitmap(Math.Max(1, (int)(_info.PaperWidth * dpi / 25.4)), Math.Max(1, (int)(heightMm * dpi / 25.4))))
            {
                bmp.SetResolution(dpi, dpi);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(dpi / 25.4f, dpi / 25.4f);
                    g.TranslateTransform((float)Mm(LeftMargin), (float)Mm(TopMargin));
                    _page.ForEach(draw => draw(g));
                }
                Directory.CreateDirectory(OutDir);
                string file = Path.Combine(OutDir, string.Format("{0}-p{1}", _docName ?? "nodoc", ++_pageNo));
                bmp.Save(file + ".png", ImageFormat.Png);
                File.WriteAllLines(file + ".txt", _text);
            }
            _page = null;
            _text.Clear();
        }

        // Records a drawing step for the current page; bottom is the lowest point it reaches, in mm.
        private void Add(double bottom, Action<Graphics> draw)
        {
            if (_page == null)
                _page = new List<Action<Graphics>>();
            _page.Add(draw);
            _bottom = Math.Max(_bottom, bottom);
        }

        // Sizes are in world units (mm on a page); scale enlarges the font for precise measuring.
        private Font CurrentFont(double scale = 1)
        {
            FontStyle style = (FontBold ? FontStyle.Bold : 0) | (FontItalic ? FontStyle.Italic : 0)
                | (FontStrike ? FontStyle.Strikeout : 0) | (FontUnderline ? FontStyle.Underline : 0);
            return new Font(Family(FontName), (float)(FontSize * 25.4 / 72 * scale), style, GraphicsUnit.Pixel);
        }

        // A font the machine lacks (the printer's Calibri) is drawn in Carlito, which has Calibri's
        // widths, else in a narrow face.
        private static string Family(string name)
        {
            var installed = new System.Drawing.Text.InstalledFontCollection().Families;
            return new[] { name, "Carlito", "Nimbus Sans Narrow" }.FirstOrDefault(n => installed.Any(f => f.Name == n)) ?? name;
        }

        private Pen CurrentPen()
        {
            return new Pen(Color.Black, (float)(LineWidth * 25.4 / 72));
        }

        private double LineHeightMm()
        {
            using (Font font = CurrentFont(10))
                return font.GetHeight(_measure) / 10 * FontLineHeightKoef;
        }

        // The printer's face is narrower than Calibri at the same height: the print code's columns
        // (ЕО-1's "Діаметр" centred at a quarter of the page beside "Кл.Як." ending at three eighths)
        // fit only at about three fifths of Calibri's width, while its line steps (the tree-marking
        // statement's barcode beside three lines) are Calibri's.
        private const float Narrow = 0.6f;

        private double WidthMm(string text)
        {
            using (Font font = CurrentFont(10))
                return _measure.MeasureString(text ?? "", font, PointF.Empty, StringFormat.GenericTypographic).Width / 10 * Narrow;
        }

        // Draws one line of text with its top left corner at (x, y) mm, turned by FontAngle degrees.
        // It is drawn in the font it was measured in, ten times larger at a tenth of the scale, narrowed
        // (as outlines: the text renderer here does not narrow the letters' advances).
        private void TextAt(string text, double x, double y)
        {
            Font font = CurrentFont(10);
            Color color = TextColor;
            int angle = FontAngle;
            _text.Add(text);
            double width = WidthMm(text), height = LineHeightMm(), sin = Math.Sin(-angle * Math.PI / 180), cos = Math.Cos(angle * Math.PI / 180);
            Add(y + Math.Max(0, width * sin) + Math.Max(0, height * cos), g =>
            {
                GraphicsState state = g.Save();
                g.TranslateTransform((float)x, (float)y);
                g.RotateTransform(-angle);
                g.ScaleTransform(0.1f * Narrow, 0.1f);
                using (var brush = new SolidBrush(color))
                using (var path = new GraphicsPath())
                {
                    path.AddString(text, font.FontFamily, (int)font.Style, font.Size, PointF.Empty, StringFormat.GenericTypographic);
                    g.FillPath(brush, path);
                }
                g.Restore(state);
            });
        }

        // A string that would run past an edge of the page is moved in to end there; one centred on its
        // point ends at that point instead (ЕО-1 sets the superscript "3" of "м³" right after it).
        private double AlignedLeft(string text, double x, TextHorAlign align)
        {
            double width = WidthMm(text);
            double left = align == TextHorAlign.Center ? x - width / 2 : align == TextHorAlign.Right ? x - width : x;
            if (align == TextHorAlign.Center && left + width > Mm(PageWidth))
                left = x - width;
            return Math.Max(0, Math.Min(left, Mm(PageWidth) - width));
        }

        /// <summary>Draws one line aligned on x and returns its height.</summary>
        public double DrawHorAlignedText(string text, double x, double y, TextHorAlign align)
        {
            TextAt(text, AlignedLeft(text, Mm(x), align), Mm(y));
            return Out(LineHeightMm());
        }

        public double DrawHorAlignedText(string text, double x, double y)
        {
            return DrawHorAlignedText(text, x, y, TextHorAlign.Left);
        }

        public void DrawAlignedText(string text, double x, double y, TextHorAlign hAlign, TextVertAlign vAlign)
        {
            double height = LineHeightMm();
            double top = Mm(y) - (vAlign == TextVertAlign.Middle ? height / 2 : vAlign == TextVertAlign.Bottom ? height : 0);
            TextAt(text, AlignedLeft(text, Mm(x), hAlign), top);
        }

        public void DrawText(string text, double x, double y)
        {
            TextAt(text, Mm(x), Mm(y));
        }

        /// <summary>Draws text wrapped into the box (x, y, width, height) and returns the height used.</summary>
        public double DrawText(string text, double x, double y, double width, double height)
        {
            return Out(Flow(text, Mm(x), Mm(y), Mm(width), Mm(height)));
        }

        public void DrawTextFlow(string text, double x, double y, double width, double height)
        {
            Flow(text, Mm(x), Mm(y), Mm(width), Mm(height));
        }

        private double Flow(string text, double x, double y, double width, double height)
        {
            double lineHeight = LineHeightMm(), used = 0;
            foreach (string line in Wrap(text, width))
            {
                if (used + lineHeight > height + 0.001)
                    break;
                TextAt(line, x, y + used);
                used += lineHeight;
            }
            return used;
        }

        public double GetTextFlowHeight(string text, double width)
        {
            return Out(Wrap(text, Mm(width)).Count() * LineHeightMm());
        }

        public IEnumerable<string> WrapText(string text, double width)
        {
            return Wrap(text, Mm(width));
        }

        // Greedy word wrap to a width in mm; a word wider than the line is cut between characters.
        private List<string> Wrap(string text, double width)
        {
            var lines = new List<string>();
            foreach (string paragraph in (text ?? "").Replace("\r", "").Split('\n'))
            {
                string line = "";
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line == "" ? word : line + " " + word;
                    if (WidthMm(candidate) <= width)
                    {
                        line = candidate;
                        continue;
                    }
                    if (line != "")
                        lines.Add(line);
                    line = word;
                    while (line.Length > 1 && WidthMm(line) > width)
                    {
                        int n = line.Length - 1;
                        while (n > 1 && WidthMm(line.Substring(0, n)) > width)
                            n--;
                        lines.Add(line.Substring(0, n));
                        line = line.Substring(n);
                    }
                }
                lines.Add(line);
            }
            return lines;
        }

        public double GetTextWidth(string text)
        {
            return Out(WidthMm(text));
        }

        public double GetTextHeight(string text)
        {
            return Out(LineHeightMm() * (text ?? "").Split('\n').Length);
        }

        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            Pen pen = CurrentPen();
            float ax = (float)Mm(x1), ay = (float)Mm(y1), bx = (float)Mm(x2), by = (float)Mm(y2);
            Add(Math.Max(ay, by) + pen.Width, g => g.DrawLine(pen, ax, ay, bx, by));
        }

        public void DrawRect(double x1, double y1, double x2, double y2)
        {
            Pen pen = CurrentPen();
            RectangleF r = Rect(x1, y1, x2, y2);
            Add(r.Bottom + pen.Width, g => g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height));
        }

        public void DrawRoundRect(double x1, double y1, double x2, double y2, double rx, double ry)
        {
            Pen pen = CurrentPen();
            RectangleF r = Rect(x1, y1, x2, y2);
            float w = (float)Math.Min(2 * Mm(rx), r.Width), h = (float)Math.Min(2 * Mm(ry), r.Height);
            var path = new GraphicsPath();
            path.AddArc(r.X, r.Y, w, h, 180, 90);
            path.AddArc(r.Right - w, r.Y, w, h, 270, 90);
            path.AddArc(r.Right - w, r.Bottom - h, w, h, 0, 90);
            path.AddArc(r.X, r.Bottom - h, w, h, 90, 90);
            path.CloseFigure();
            Add(r.Bottom + pen.Width, g => g.DrawPath(pen, path));
        }

        private RectangleF Rect(double x1, double y1, double x2, double y2)
        {
            float ax = (float)Mm(Math.Min(x1, x2)), ay = (float)Mm(Math.Min(y1, y2));
            return new RectangleF(ax, ay, (float)Mm(Math.Max(x1, x2)) - ax, (float)Mm(Math.Max(y1, y2)) - ay);
        }

        /// <summary>A zero width or height follows from the other one when keepAspect is set.</summary>
        public void DrawBitmap(Bitmap bitmap, double x, double y, double width, double height, bool keepAspect)
        {
            var copy = new Bitmap(bitmap);
            double w = Mm(width), h = Mm(height), ratio = (double)copy.Height / copy.Width;
            if (w == 0 && h == 0)
            {
                w = ConvertValue(copy.Width, MeasureUnit.Pixel, MeasureUnit.Millimeter);
                h = w * ratio;
            }
            else if (keepAspect)
            {
                if (h == 0 || w != 0 && w * ratio <= h)
                    h = w * ratio;
                else
                    w = h / ratio;
            }
            float ax = (float)Mm(x), ay = (float)Mm(y);
            Add(ay + h, g => g.DrawImage(copy, ax, ay, (float)w, (float)h));
        }

        /// <summary>EAN-13 of the first 12 digits of code (left-padded with zeros; the check digit is computed).</summary>
        public void DrawEAN13(string code, string text, double x, double y, bool printText, int angle)
        {
            string digits = new string(code.Where(char.IsDigit).ToArray()).PadLeft(12, '0').Substring(0, 12);
            bool[] modules = new ZXing.OneD.EAN13Writer().encode(digits);
            float module = (float)(0.33 * BarcodeScale), ax = (float)Mm(x), ay = (float)Mm(y), height = (float)Mm(BarcodeHeight);
            double bottom = ay + height;
            string caption = string.IsNullOrEmpty(text) ? digits : text;
            Font font = CurrentFont();
            if (printText)
            {
                bottom += LineHeightMm();
                _text.Add(caption);
            }
            Add(bottom, g =>
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(ax, ay);
                g.RotateTransform(-angle);
                for (int i = 0; i < modules.Length; i++)
                    if (modules[i])
                        g.FillRectangle(Brushes.Black, i * module, 0, module, height);
                if (printText)
                    g.DrawString(caption, font, Brushes.Black, 0, height, StringFormat.GenericTypographic);
                g.Restore(state);
            });
        }
    }
}

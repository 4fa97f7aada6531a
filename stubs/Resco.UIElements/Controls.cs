// Stand-in for the Resco.UIElements controls: label, button, check box, progress bar, combo box,
// date picker, numeric up-down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using Resco.Drawing;
using Resco.UIElements.Controls;

namespace Resco.UIElements
{
    using Graphics = System.Drawing.Graphics;

    public class ImageBrushProperties
    {
        internal readonly Size Size;
        internal readonly Point Offset;
        public ImageBrushProperties(Size size, Point offset) { Size = size; Offset = offset; }
    }

    public class UILabel : UIControl
    {
        UIStateStyle _pressed;
        Thickness _textPadding;
        internal bool Pressed;

        public UILabel() { AutoSize = true; }

        public bool AutoEllipsis { get; set; }
        public Alignment ImageAlignment { get; set; } = Alignment.MiddleCenter;
        public Color ImageTransparentColor { get; set; }
        public Thickness TextPadding { get { return _textPadding; } set { _textPadding = value; Invalidate(); } }
        public UIStateStyle PressedBackground { get { return _pressed ?? (_pressed = new UIStateStyle()); } }
        // The size the content needs (text, padding, image), also when the label is not auto-sized.
        public Size DesiredSize { get { var m = MeasureContent(); return new Size(m.Width + Padding.Left + Padding.Right, m.Height + Padding.Top + Padding.Bottom); } }

        internal virtual TextImageRelation Relation { get { return TextImageRelation.Overlay; } }

        internal override UIStateStyle StateStyle { get { return Pressed && _pressed != null ? _pressed : base.StateStyle; } }

        internal override Size MeasureContent()
        {
            var t = MeasureText(FormattedText, Font);
            int w = t.Width + _textPadding.Left + _textPadding.Right, h = t.Height + _textPadding.Top + _textPadding.Bottom;
            if (Image != null) { w += Relation == TextImageRelation.Overlay ? 0 : Image.Width; w = Math.Max(w, Image.Width); h = Math.Max(h, Image.Height); }
            return new Size(w, h);
        }

        internal override void PaintContent(Graphics g)
        {
            var r = ContentRect;
            if (Image != null)
            {
                if (Relation == TextImageRelation.ImageBeforeText)
                {
                    var ir = Align(new Rectangle(r.X, r.Y, Image.Width, r.Height), Image.Size, Alignment.MiddleLeft);
                    DrawImage(g, Image, ir, ImageTransparentColor);
                    r = new Rectangle(r.X + Image.Width + 2, r.Y, Math.Max(0, r.Width - Image.Width - 2), r.Height);
                }
                else DrawImage(g, Image, Align(r, Image.Size, ImageAlignment), ImageTransparentColor);
            }
            DrawText(g, FormattedText, Font, TextColor, _textPadding.Deflate(r), TextAlignment, AutoEllipsis);
        }

        internal static void DrawImage(Graphics g, Image img, Rectangle r, Color transparent)
        {
            if (transparent.IsEmpty) { g.DrawImage(img, r); return; }
            using (var a = new ImageAttributes())
            {
                a.SetColorKey(transparent, transparent);
                g.DrawImage(img, r, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, a);
            }
        }
    }

    public class UIButton : UILabel
    {
        UIStateStyle _disabled;

        public UIButton()
        {
            AutoSize = false; IsFocusable = true; TabStop = true;
            TextAlignment = Alignment.MiddleCenter;
            BackColor = Color.LightGray; BorderColor = Color.Gray; BorderThickness = 1;
        }

        public bool AutoCheck { get; set; }
        public bool TabStop { get; set; }
        public ImageBrushProperties BackgroundImageProperties { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public UIStateStyle DisabledBackground { get { return _disabled ?? (_disabled = new UIStateStyle()); } }

        internal override TextImageRelation Relation { get { return TextImageRelation; } }
        internal override UIStateStyle StateStyle { get { return !Enabled && _disabled != null ? _disabled : base.StateStyle; } }

        public void PerformClick() { if (Enabled) OnClick(new UIMouseEventArgs(this)); }

        internal override void OnMouseDown(Point p) { Pressed = true; Invalidate(); }
        internal override void OnMouseUp() { Pressed = false; Invalidate(); }

        internal override void PaintBackground(Graphics g)
        {
            base.PaintBackground(g);
            if (Pressed && PressedBackground.BackColor.IsEmpty)
                using (var b = new SolidBrush(Color.FromArgb(90, Color.Gray))) FillRounded(g, b, Bounds, RoundedCornerRadius);
            if (!Enabled && (_disabled == null || _disabled.BackColor.IsEmpty))
                using (var b = new SolidBrush(Color.FromArgb(110, Color.White))) FillRounded(g, b, Bounds, RoundedCornerRadius);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)) { e.Handled = true; PerformClick(); }
        }
    }

    public class UITextBoxButton : UILabel
    {
        public UITextBoxButton() { AutoSize = false; TextAlignment = Alignment.MiddleCenter; }

        public TextBoxAction Action { get; set; }
        public HAlignment HorizontalAlignment { get; set; } = HAlignment.Right;
        public StateIcon StateIcon { get; set; }
        public UITextBoxButtonVisibleMode VisibleMode { get; set; }

        internal override void ClickAt(Point p)
        {
            base.ClickAt(p);
            var box = Parent as UITextBox;
            if (box != null && box.Enabled) box.OnButtonClicked(this);
        }

        internal bool ShownFor(UITextBox box)
        {
            switch (VisibleMode)
            {
                case UITextBoxButtonVisibleMode.Always: return true;
                case UITextBoxButtonVisibleMode.WhenFocused:
                case UITextBoxButtonVisibleMode.Focused:
                case UITextBoxButtonVisibleMode.Editing: return box.Focused;
                default: return box.Text.Length > 0;
            }
        }

        internal override void PaintContent(Graphics g)
        {
            base.PaintContent(g);
            if (StateIcon != StateIcon.Clear && StateIcon != StateIcon.X && StateIcon != StateIcon.Cancel && StateIcon != StateIcon.Cross2) return;
            var r = ContentRect;
            int d = Math.Min(r.Width, r.Height) - 2;
            if (d < 6) return;
            var c = new Rectangle(r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
            var mode = g.SmoothingMode; g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var b = new SolidBrush(Color.FromArgb(160, 128, 128, 128))) g.FillEllipse(b, c);
            using (var p = new Pen(Color.White, 2))
            {
                int k = d / 4;
                g.DrawLine(p, c.X + k, c.Y + k, c.Right - k, c.Bottom - k);
                g.DrawLine(p, c.Right - k, c.Y + k, c.X + k, c.Bottom - k);
            }
            g.SmoothingMode = mode;
        }
    }

    public class UICheckBox : UIControl
    {
        bool _checked;

        public UICheckBox() { IsFocusable = true; }

        public event EventHandler CheckedChanged;
        public Alignment CheckAlign { get; set; } = Alignment.MiddleLeft;
        public int TextImageSpacing { get; set; } = 4;
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                Invalidate();
                PushBinding("Checked");
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }
        public CheckState CheckState { get { return _checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value != CheckState.Unchecked; } }

        int BoxSize { get { return Math.Max(11, (int)Font.GetHeight() - 2); } }

        internal override Size MeasureContent()
        {
            var t = MeasureText(FormattedText, Font);
            return new Size(BoxSize + TextImageSpacing + t.Width, Math.Max(BoxSize, t.Height));
        }

        internal override void ClickAt(Point p) { Checked = !Checked; base.ClickAt(p); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Space) { e.Handled = true; Checked = !Checked; }
        }

        internal override void PaintContent(Graphics g)
        {
            var r = ContentRect;
            int s = BoxSize;
            bool right = (CheckAlign & Alignment.Right) != 0;
            var box = Align(new Rectangle(right ? r.Right - s : r.X, r.Y, s, r.Height), new Size(s, s), Alignment.MiddleCenter);
            DrawCheck(g, box, _checked, false, TextColor);
            var tr = right ? new Rectangle(r.X, r.Y, r.Width - s - TextImageSpacing, r.Height)
                           : new Rectangle(r.X + s + TextImageSpacing, r.Y, r.Width - s - TextImageSpacing, r.Height);
            DrawText(g, FormattedText, Font, TextColor, tr, TextAlignment);
        }

        internal static void DrawCheck(Graphics g, Rectangle box, bool on, bool radio, Color color)
        {
            var mode = g.SmoothingMode; g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var back = new SolidBrush(Color.White)) if (radio) g.FillEllipse(back, box); else g.FillRectangle(back, box);
            using (var p = new Pen(color, 1)) if (radio) g.DrawEllipse(p, box); else g.DrawRectangle(p, box);
            if (on)
            {
                if (radio) using (var b = new SolidBrush(Color.Black)) g.FillEllipse(b, Rectangle.Inflate(box, -box.Width / 4, -box.Height / 4));
                else using (var p = new Pen(Color.Black, 2))
                    g.DrawLines(p, new[] { new Point(box.X + 2, box.Y + box.Height / 2), new Point(box.X + box.Width / 2 - 1, box.Bottom - 3), new Point(box.Right - 2, box.Y + 2) });
            }
            g.SmoothingMode = mode;
        }
    }

    public class UIProgressFill
    {
        public Color BackColor { get; set; }
        public GradientColor Gradient { get; set; }
    }

    public class UIProgressBar : UIControl
    {
        int _min, _max = 100, _value, _marquee;
        Timer _timer;

        public UIProgressBar() { TextAlignment = Alignment.MiddleCenter; }

        public GradientColor BackgroundGradient { get; set; }
        public Thickness BarPadding { get; set; }
        public ProgressBarBarStyle BarStyle { get; set; }
        public ProgressBarMarqueeStyle MarqueeStyle { get; set; }
        public int MarqueeBlockCount { get; set; } = 4;
        public UIProgressFill ProgressFill { get; } = new UIProgressFill();
        public int Minimum { get { return _min; } set { _min = value; Invalidate(); } }
        public int Maximum { get { return _max; } set { _max = value; Invalidate(); } }
        public int Value { get { return _value; } set { _value = Math.Max(_min, Math.Min(_max, value)); Invalidate(); } }

        public void StartMarquee()
        {
            if (_timer == null) { _timer = new Timer { Interval = 150 }; _timer.Tick += delegate { _marquee++; Invalidate(); }; }
            _timer.Start();
        }
        public void StopMarquee() { if (_timer != null) _timer.Stop(); }

        bool Marquee { get { return BarStyle == ProgressBarBarStyle.Marquee && MarqueeStyle != ProgressBarMarqueeStyle.NoMarquee; } }

        internal override string FormattedText
        {
            get
            {
                if (string.IsNullOrEmpty(TextFormat)) return Text;
                double f = _max > _min ? (double)(_value - _min) / (_max - _min) : 0;
                try { return string.Format(TextFormat, f); } catch (FormatException) { return TextFormat; }
            }
        }

        internal override void PaintBackground(Graphics g)
        {
            if (BackgroundGradient != null) using (var b = BackgroundGradient.CreateBrush(Bounds)) FillRounded(g, b, Bounds, RoundedCornerRadius);
            else base.PaintBackground(g);
        }

        internal override void PaintContent(Graphics g)
        {
            var r = BarPadding.Deflate(new Thickness(BorderThickness).Deflate(ContentRect));
            if (r.Width > 0 && r.Height > 0)
            {
                Brush fill = ProgressFill.Gradient != null ? ProgressFill.Gradient.CreateBrush(r)
                    : new SolidBrush(ProgressFill.BackColor.IsEmpty || ProgressFill.BackColor.A == 0 ? Color.SteelBlue : ProgressFill.BackColor);
                using (fill)
                {
                    if (Marquee)
                    {
                        int n = Math.Max(1, MarqueeBlockCount), bw = Math.Max(4, r.Width / 12), step = bw + 2;
                        int span = r.Width + n * step, pos = (_marquee * step) % span - n * step;
                        for (int i = 0; i < n; i++)
                        {
                            var b = Rectangle.Intersect(r, new Rectangle(r.X + pos + i * step, r.Y, bw, r.Height));
                            if (b.Width > 0) g.FillRectangle(fill, b);
                        }
                    }
                    else if (_max > _min)
                        g.FillRectangle(fill, new Rectangle(r.X, r.Y, (int)((long)r.Width * (_value - _min) / (_max - _min)), r.Height));
                }
            }
            DrawText(g, FormattedText, Font, TextColor, ContentRect, TextAlignment);
        }

        protected override void Dispose(bool disposing) { if (_timer != null) _timer.Dispose(); base.Dispose(disposing); }
    }

    public class UIArrowElement : UIRectangle
    {
        public Color TriangleColor { get; set; } = Color.Black;

        internal void PaintArrow(Graphics g, Rectangle r)
        {
            var c = BackColor;
            if (!c.IsEmpty && c.A > 0) using (var b = new SolidBrush(c)) g.FillRectangle(b, r);
            int s = Math.Max(3, Math.Min(r.Width, r.Height) / 4), cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            using (var b = new SolidBrush(TriangleColor))
                g.FillPolygon(b, new[] { new Point(cx - s, cy - s / 2), new Point(cx + s, cy - s / 2), new Point(cx, cy + s / 2 + 1) });
        }
    }

    // A drop-down box over its own UIListView; the list opens in a small modal form.
    public class UIComboBox : UIControl
    {
        object _dataSource;
        string[] _strings;
        readonly List<object> _items = new List<object>();
        int _selected = -1;

        public UIComboBox()
        {
            IsFocusable = true;
            BackColor = Color.White; BorderColor = Color.Gray; BorderThickness = 1;
            var item = new UILabel { AutoSize = false, Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 0, 30), Padding = new Thickness(4, 0, 4, 0), BackColor = Color.White, ForeColor = Color.Black };
            item.DataBindings.Add(new ElementBinding("Text", "Text", DataSourceUpdateMode.Never));
            var sel = new UILabel { AutoSize = false, Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 0, 30), Padding = new Thickness(4, 0, 4, 0), BackColor = SystemColors.Highlight, ForeColor = Color.White };
            sel.DataBindings.Add(new ElementBinding("Text", "Text", DataSourceUpdateMode.Never));
            ListView = new UIListView { DataTemplate = item, SelectedDataTemplate = sel, Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0) };
        }

        public event EventHandler SelectedIndexChanged;
        public UIArrowElement ArrowElement { get; } = new UIArrowElement();
        public int ArrowElementWidth { get; set; } = 20;
        public UIListView ListView { get; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public object DataSource { get { return _dataSource; } set { _dataSource = value; _strings = null; Reload(); } }
        public string[] StringData { get { return _strings; } set { _strings = value; _dataSource = null; Reload(); } }

        public int SelectedIndex
        {
            get { return _selected; }
            set
            {
                if (value < -1 || value >= _items.Count) value = -1;
                if (_selected == value) return;
                _selected = value;
                Text = value < 0 ? "" : Display(_items[value]);
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        public object SelectedValue
        {
            get { return _selected < 0 ? null : Member(_items[_selected], ValueMember); }
            set
            {
                for (int i = 0; i < _items.Count; i++)
                    if (Equals(Member(_items[i], ValueMember), value)) { SelectedIndex = i; return; }
                SelectedIndex = -1;
            }
        }

        void Reload()
        {
            _items.Clear();
            var e = (IEnumerable)_strings ?? _dataSource as IEnumerable;
            if (e != null) foreach (var o in e) _items.Add(o);
            _selected = -1;
            Text = "";
        }

        static object Member(object o, string name)
        {
            if (o == null || string.IsNullOrEmpty(name)) return o;
            var p = o.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return p != null ? p.GetValue(o, null) : o;
        }

        string Display(object o) { var v = Member(o, DisplayMember); return v == null ? "" : v.ToString(); }

        internal override void PaintContent(Graphics g)
        {
            var r = ContentRect;
            var a = new Rectangle(r.Right - ArrowElementWidth, r.Y, ArrowElementWidth, r.Height);
            ArrowElement.PaintArrow(g, a);
            DrawText(g, Text.Replace('\n', ' '), Font, TextColor, new Rectangle(r.X + 2, r.Y, r.Width - ArrowElementWidth - 4, r.Height), TextAlignment, true);
        }

        internal override void ClickAt(Point p)
        {
            base.ClickAt(p);
            if (!Enabled || _items.Count == 0) return;
            int chosen = DropDownForm.Choose(this, ListView, _items.ConvertAll(o => (object)new ListItem(Display(o))).ToArray(), _selected);
            if (chosen >= 0) SelectedIndex = chosen;
        }

        class ListItem
        {
            public ListItem(string text) { Text = text; }
            public string Text { get; private set; }
        }
    }

    // Modal pop-up that shows a list view of items and returns the index the user taps.
    internal static class DropDownForm
    {
        internal static int Choose(UIElement owner, UIListView list, object[] items, int selected)
        {
            var host = owner.Host;
            var top = host != null ? host.FindForm() : null;
            int rowH = Math.Max(20, list.DataTemplate != null ? list.DataTemplate.Size.Height : 30);
            var area = top != null ? top.ClientSize : new Size(240, 294);
            int h = Math.Min(area.Height, rowH * items.Length + 4);
            using (var f = new Form { FormBorderStyle = FormBorderStyle.FixedSingle, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Text = "", ClientSize = new Size(area.Width, h) })
            {
                if (top != null) f.Location = top.PointToScreen(new Point(0, Math.Max(0, (area.Height - h) / 2)));
                var panel = new UIElementPanelControl { Dock = DockStyle.Fill, Font = owner.Font };
                int result = -1;
                list.DataSource = items;
                list.Select(selected, true);
                UIMouseEventHandler click = (s, e) => { result = list.SelectedIndex; f.Close(); };
                list.Click += click;
                panel.Children.Add(list);
                f.Controls.Add(panel);
                f.ShowDialog(top);
                list.Click -= click;
                panel.Children.Remove(list);
                return result;
            }
        }
    }

    public class UIDateTimeRoller
    {
        public DateTime Value { get; set; }
    }

    public class UIDateTimeForm
    {
        public UIDateTimeRoller DateTimeRoller { get; } = new UIDateTimeRoller();
    }

    public class UIDateTimePicker : UIControl
    {
        DateTime _value = DateTime.Today;

        public UIDateTimePicker() { IsFocusable = true; BackColor = Color.White; BorderColor = Color.Gray; BorderThickness = 1; }

        public event CancelEventHandler DroppingDown;
        public UIArrowElement ArrowElement { get; } = new UIArrowElement();
        public int ArrowElementWidth { get; set; } = 20;
        public string CustomFormat { get; set; }
        public string DropDownCustomFormat { get; set; }
        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Short;
        public string TodayText { get; set; } = "Today";
        public UIDateTimeForm DateTimeForm { get; } = new UIDateTimeForm();
        public DateTime Value
        {
            get { return _value; }
            set { if (_value == value) return; _value = value; Invalidate(); PushBinding("Value"); }
        }

        string Shown
        {
            get
            {
                switch (Format)
                {
                    case DateTimePickerFormat.Custom: return _value.ToString(string.IsNullOrEmpty(CustomFormat) ? "d" : CustomFormat);
                    case DateTimePickerFormat.Long: return _value.ToLongDateString();
                    case DateTimePickerFormat.Time: return _value.ToLongTimeString();
                    default: return _value.ToShortDateString();
                }
            }
        }

        internal override void PaintContent(Graphics g)
        {
            var r = ContentRect;
            ArrowElement.PaintArrow(g, new Rectangle(r.Right - ArrowElementWidth, r.Y, ArrowElementWidth, r.Height));
            DrawText(g, Shown, Font, TextColor, new Rectangle(r.X + 2, r.Y, r.Width - ArrowElementWidth - 2, r.Height), TextAlignment);
        }

        internal override void ClickAt(Point p)
        {
            base.ClickAt(p);
            if (!Enabled) return;
            DateTimeForm.DateTimeRoller.Value = _value;
            var c = new CancelEventArgs();
            if (DroppingDown != null) DroppingDown(this, c);
            if (c.Cancel) return;
            var host = Host;
            var top = host != null ? host.FindForm() : null;
            using (var f = new Form { FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(220, 110), Text = "" })
            {
                var dtp = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = DropDownCustomFormat ?? CustomFormat ?? "dd.MM.yyyy", Location = new Point(10, 10), Width = 200, Font = Font };
                var v = DateTimeForm.DateTimeRoller.Value;
                if (v >= dtp.MinDate && v <= dtp.MaxDate) dtp.Value = v;
                var today = new Button { Text = TodayText, Location = new Point(10, 60), Size = new Size(95, 36) };
                today.Click += delegate { dtp.Value = DateTime.Today; };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(115, 60), Size = new Size(95, 36) };
                f.Controls.AddRange(new Control[] { dtp, today, ok });
                f.AcceptButton = ok;
                if (f.ShowDialog(top) == DialogResult.OK) Value = dtp.Value.Date;
            }
        }
    }

    public class UIUpDownButton
    {
        public AdornmentType AdornmentType { get; set; }
        public int AdornmentSize { get; set; } = 12;
        public Size Size { get; set; } = new Size(20, 20);
    }

    public class UINumericUpDown : UIControl
    {
        public UINumericUpDown() { IsFocusable = true; Text = "0"; TextAlignment = Alignment.MiddleCenter; }

        public UIUpDownButton PlusButton { get; } = new UIUpDownButton();
        public UIUpDownButton MinusButton { get; } = new UIUpDownButton();
        public UpDownAlignment UpDownAlign { get; set; } = UpDownAlignment.Right;
        public UpDownStyle UpDownStyle { get; set; }

        void Parts(out Rectangle minus, out Rectangle plus, out Rectangle text)
        {
            var r = ContentRect;
            int mw = Math.Min(MinusButton.Size.Width, r.Width / 3), pw = Math.Min(PlusButton.Size.Width, r.Width / 3);
            if (UpDownStyle == UpDownStyle.Horizontal && UpDownAlign == UpDownAlignment.Left)
            { minus = new Rectangle(r.X, r.Y, mw, r.Height); plus = new Rectangle(r.Right - pw, r.Y, pw, r.Height); text = new Rectangle(r.X + mw, r.Y, r.Width - mw - pw, r.Height); }
            else if (UpDownStyle == UpDownStyle.Horizontal)
            { plus = new Rectangle(r.Right - pw, r.Y, pw, r.Height); minus = new Rectangle(plus.X - mw, r.Y, mw, r.Height); text = new Rectangle(r.X, r.Y, r.Width - mw - pw, r.Height); }
            else
            {
                int w = Math.Max(mw, pw);
                plus = new Rectangle(r.Right - w, r.Y, w, r.Height / 2); minus = new Rectangle(r.Right - w, r.Y + r.Height / 2, w, r.Height - r.Height / 2);
                text = new Rectangle(r.X, r.Y, r.Width - w, r.Height);
            }
        }

        internal override void PaintContent(Graphics g)
        {
            Rectangle minus, plus, text;
            Parts(out minus, out plus, out text);
            DrawText(g, Text, Font, TextColor, text, TextAlignment);
            using (var f = new Font(Font, FontStyle.Bold))
            {
                DrawButton(g, minus, MinusButton.AdornmentType == AdornmentType.ArrowLeft ? "◄" : "−", f);
                DrawButton(g, plus, PlusButton.AdornmentType == AdornmentType.ArrowLeft ? "◄" : "+", f);
            }
        }

        void DrawButton(Graphics g, Rectangle r, string s, Font f)
        {
            using (var b = new SolidBrush(Color.Gainsboro)) g.FillRectangle(b, Rectangle.Inflate(r, -1, -1));
            DrawText(g, s, f, Color.Black, r, Alignment.MiddleCenter);
        }

        void Step(int d)
        {
            decimal v;
            decimal.TryParse(Text, out v);
            Text = (v + d).ToString();
        }

        internal override void ClickAt(Point p)
        {
            Rectangle minus, plus, text;
            Parts(out minus, out plus, out text);
            if (Enabled && minus.Contains(p)) Step(-1);
            else if (Enabled && plus.Contains(p)) Step(1);
            base.ClickAt(p);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right) { Step(1); e.Handled = true; }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Left) { Step(-1); e.Handled = true; }
        }
    }
}

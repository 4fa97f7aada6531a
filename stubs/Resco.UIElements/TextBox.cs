// Stand-in for Resco.UIElements UITextBox: an editable text element with caret, selection,
// password char, embedded buttons (clear etc.) and keys routed from the hosting control.
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Drawing;

namespace Resco.UIElements
{
    using Graphics = System.Drawing.Graphics;

    public class UITextBoxButtonEventArgs : EventArgs
    {
        internal UITextBoxButtonEventArgs(UITextBoxButton button) { Button = button; }
        internal UITextBoxButton Button;
    }
    public delegate void UITextBoxButtonEventHandler(object sender, UITextBoxButtonEventArgs e);

    public class UITextBox : UIControl
    {
        int _start, _length, _scrollX;
        char _passwordChar;
        bool _setting;
        UIElementCollection _buttons;
        Rectangle _textRect;
        static readonly StringFormat _typo = CreateTypo();

        static StringFormat CreateTypo()
        {
            var f = (StringFormat)StringFormat.GenericTypographic.Clone();
            f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return f;
        }

        public UITextBox()
        {
            IsFocusable = true;
            BackColor = Color.White; BorderColor = Color.Gray; BorderThickness = 1;
            Padding = new Thickness(3, 1, 3, 1);
        }

        public event UITextBoxButtonEventHandler ButtonClick;
        public event KeyPressEventHandler KeyPress;

        public UIElement AcceptButton { get; set; }
        public UIElementCollection Buttons { get { return _buttons ?? (_buttons = new UIElementCollection(this)); } }
        public int ButtonSpace { get; set; } = 2;
        public int ButtonTextSpace { get; set; } = 2;
        public Color CaretColor { get; set; } = Color.Black;
        public int CaretWidth { get; set; } = 1;
        public UITextBoxCharacterCasing CharacterCasing { get; set; }
        public Color DefaultTextColor { get; set; }
        public int MaxLength { get; set; } = 32767;
        public bool Multiline { get; set; }
        public bool ReadOnly { get; set; }
        public Color SelectedBackColor { get; set; } = SystemColors.Highlight;
        public int VerticalScrollBarSize { get; set; }
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; Invalidate(); } }

        public virtual string DisplayText { get { return _passwordChar != default(char) ? new string(_passwordChar, Text.Length) : Text; } }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                bool atEnd = _start >= base.Text.Length;
                base.Text = value;
                if (!_setting)
                {
                    int n = base.Text.Length;
                    if (atEnd || _start > n) { _start = n; _length = 0; }
                    _length = Math.Min(_length, n - _start);
                }
            }
        }

        public int SelectionStart
        {
            get { return _start; }
            set { _start = Math.Max(0, Math.Min(value, Text.Length)); _length = Math.Min(_length, Text.Length - _start); Invalidate(); }
        }
        public int SelectionLength
        {
            get { return _length; }
            set { _length = Math.Max(0, Math.Min(value, Text.Length - _start)); Invalidate(); }
        }
        public void Select(int start, int length) { SelectionStart = start; SelectionLength = length; }

        public void ScrollToCaret()
        {
            if (Multiline) { ArrangeContent(ContentRect); Scroll = new Point(0, Math.Max(0, Extent.Height - ContentRect.Height)); }
            Invalidate();
        }

        void SetText(string text, int caret)
        {
            _setting = true;
            try { _start = caret; _length = 0; Text = text; }
            finally { _setting = false; }
            _start = Math.Min(caret, Text.Length);
            Invalidate();
        }

        void Insert(string s)
        {
            if (CharacterCasing == UITextBoxCharacterCasing.Upper) s = s.ToUpper();
            var t = Text;
            int st = Math.Min(_start, t.Length), len = Math.Min(_length, t.Length - st);
            var nt = t.Remove(st, len).Insert(st, s);
            if (nt.Length > MaxLength) return;
            SetText(nt, st + s.Length);
        }

        void DeleteRange(int st, int len)
        {
            if (len <= 0 || st < 0 || st + len > Text.Length) return;
            SetText(Text.Remove(st, len), st);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int caret = _start + _length;
            switch (e.KeyCode)
            {
                case Keys.Left: _start = _length > 0 ? _start : Math.Max(0, _start - 1); _length = 0; break;
                case Keys.Right: _start = Math.Min(Text.Length, _length > 0 ? caret : _start + 1); _length = 0; break;
                case Keys.Home: _start = 0; _length = 0; break;
                case Keys.End: _start = Text.Length; _length = 0; break;
                case Keys.Delete:
                    if (ReadOnly) return;
                    if (_length > 0) DeleteRange(_start, _length); else DeleteRange(_start, 1);
                    break;
                case Keys.Enter:
                    var b = AcceptButton as UIButton;
                    if (b != null && !Multiline) { e.Handled = true; b.PerformClick(); }
                    return;
                default: return;
            }
            e.Handled = true;
            Invalidate();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null) KeyPress(this, e);
            if (e.Handled || ReadOnly || !Enabled) return;
            char c = e.KeyChar;
            if (c == '\b')
            {
                if (_length > 0) DeleteRange(_start, _length);
                else if (_start > 0) DeleteRange(_start - 1, 1);
            }
            else if (c == '\r' && Multiline) Insert("\r\n");
            else if (!char.IsControl(c)) Insert(c.ToString());
            else return;
            e.Handled = true;
        }

        internal void OnButtonClicked(UITextBoxButton button)
        {
            if (ButtonClick != null) ButtonClick(this, new UITextBoxButtonEventArgs(button));
            if (button.Action == TextBoxAction.Clear || button.Action == TextBoxAction.ClearText) SetText("", 0);
        }

        internal Color EditColor
        {
            get { return !Enabled ? TextColor : !HasOwnForeColor && !DefaultTextColor.IsEmpty ? DefaultTextColor : ForeColor; }
        }

        internal override void ArrangeContent(Rectangle content)
        {
            int right = content.Right, left = content.X;
            if (_buttons != null)
                foreach (UITextBoxButton b in _buttons)
                {
                    if (!b.Visible || !b.ShownFor(this)) { b.Bounds = Rectangle.Empty; continue; }
                    var s = b.LayoutSize();
                    if (s.IsEmpty) s = new Size(content.Height, content.Height);
                    int y = Bounds.Y + (Bounds.Height - s.Height) / 2;
                    if (b.HorizontalAlignment == HAlignment.Left) { b.Arrange(new Rectangle(left, y, s.Width, s.Height)); left += s.Width + ButtonSpace; }
                    else { right -= s.Width; b.Arrange(new Rectangle(right, y, s.Width, s.Height)); right -= ButtonSpace; }
                }
            if (right < content.Right) right -= ButtonTextSpace;
            if (left > content.X) left += ButtonTextSpace;
            _textRect = new Rectangle(left, content.Y, Math.Max(0, right - left), content.Height);
            Extent = Multiline ? new Size(content.Width, Math.Max(content.Height, MeasureText(DisplayText, Font, Math.Max(1, _textRect.Width)).Height)) : content.Size;
        }

        float TextWidth(string s)
        {
            if (s.Length == 0) return 0;
            lock (_measure) return _measure.MeasureString(s, Font, PointF.Empty, _typo).Width;
        }

        float OriginX(string shown)
        {
            var a = TextAlignment;
            float w = TextWidth(shown);
            if ((a & Alignment.Right) != 0) return _textRect.Right - w;
            if ((a & Alignment.Left) == 0) return _textRect.X + (_textRect.Width - w) / 2;
            return _textRect.X - _scrollX;
        }

        internal override void PaintContent(Graphics g)
        {
            var r = _textRect;
            if (r.Width <= 0 || r.Height <= 0) return;
            var shown = DisplayText;
            var color = EditColor;
            var state = g.Save();
            g.SetClip(r, System.Drawing.Drawing2D.CombineMode.Intersect);
            if (Multiline)
            {
                var mr = new Rectangle(r.X, r.Y - Scroll.Y, r.Width, Extent.Height);
                using (var b = new SolidBrush(color)) using (var f = Format(TextAlignment | Alignment.Top, true, false)) g.DrawString(shown, Font, b, mr, f);
                g.Restore(state);
                return;
            }
            int st = Math.Min(_start, shown.Length), len = Math.Min(_length, shown.Length - st);
            float caretX = TextWidth(shown.Substring(0, Math.Min(shown.Length, st + len)));
            if ((TextAlignment & Alignment.Left) != 0)
            {
                if (caretX - _scrollX > r.Width - 2) _scrollX = (int)caretX - r.Width + 2;
                if (caretX - _scrollX < 0) _scrollX = (int)caretX;
            }
            else _scrollX = 0;
            float x0 = OriginX(shown);
            float h = Font.GetHeight(g);
            float y = (TextAlignment & Alignment.Top) != 0 ? r.Y : (TextAlignment & Alignment.Bottom) != 0 ? r.Bottom - h : r.Y + (r.Height - h) / 2;
            bool focused = Focused;
            if (len > 0 && focused)
            {
                float sx = x0 + TextWidth(shown.Substring(0, st));
                using (var b = new SolidBrush(SelectedBackColor)) g.FillRectangle(b, sx, y, TextWidth(shown.Substring(st, len)), h);
            }
            using (var b = new SolidBrush(len > 0 && focused && SelectedBackColor.GetBrightness() < 0.5f && color.GetBrightness() < 0.5f ? Color.White : color))
                g.DrawString(shown, Font, b, x0, y, _typo);
            if (focused && !ReadOnly && Enabled)
                using (var p = new Pen(CaretColor, Math.Max(1, CaretWidth))) g.DrawLine(p, x0 + caretX + 1, y, x0 + caretX + 1, y + h);
            g.Restore(state);
            if (_buttons != null) foreach (var b in _buttons) b.PaintAll(g);
        }

        internal override UIElement HitTest(Point p, ref UIElement fallback)
        {
            if (!Visible || !Bounds.Contains(p)) return null;
            if (_buttons != null) foreach (var b in _buttons) if (b.Visible && b.Bounds.Contains(p)) return b;
            return this;
        }

        internal override void ClickAt(Point p)
        {
            if (!Multiline)
            {
                var shown = DisplayText;
                float x0 = OriginX(shown);
                int i = 0;
                while (i < shown.Length && x0 + (TextWidth(shown.Substring(0, i)) + TextWidth(shown.Substring(0, i + 1))) / 2 < p.X) i++;
                _start = i; _length = 0;
            }
            Invalidate();
            base.ClickAt(p);
        }
    }
}

// Stand-in for Resco.UIElements UIListView (data-bound list drawn with template elements) and
// UIOptionView with its sections and option items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.UIElements
{
    using Graphics = System.Drawing.Graphics;

    public class SelectedIndexChangedEventArgs : EventArgs { }
    public class SelectedIndexChangingEventArgs : EventArgs { public bool Cancel { get; set; } }
    public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);
    public delegate void SelectedIndexChangingEventHandler(object sender, SelectedIndexChangingEventArgs e);

    public class UIListViewTemplateActionEventArgs : EventArgs
    {
        internal UIListViewTemplateActionEventArgs(object item, int index) { ItemData = item; ItemIndex = index; }
        public object ItemData { get; private set; }
        public int ItemIndex { get; private set; }
    }
    public delegate void UIListViewTemplateActionEventHandler(object sender, UIListViewTemplateActionEventArgs e);

    public class UIListView : UIElement
    {
        object _source;
        readonly List<object> _items = new List<object>();
        int[] _tops = new int[1];
        int _selected = -1;
        UIElement _template, _selectedTemplate, _alternateTemplate;

        public UIListView() { IsFocusable = true; }

        public event SelectedIndexChangedEventHandler SelectedIndexChanged;
        public event SelectedIndexChangingEventHandler SelectedIndexChanging;
        public event EventHandler SelectedItemChanged;
        public event UIListViewTemplateActionEventHandler TemplateElementAction;

        public UIListViewActiveTemplateMode ActiveTemplateMode { get; set; }
        public Size CellMinimumSize { get; set; }
        public UIElement DataTemplate { get { return _template; } set { _template = Adopt(value); } }
        public UIElement SelectedDataTemplate { get { return _selectedTemplate; } set { _selectedTemplate = Adopt(value); } }
        public UIElement AlternateDataTemplate { get { return _alternateTemplate; } set { _alternateTemplate = Adopt(value); } }

        public object DataSource
        {
            get { return _source; }
            set
            {
                _source = value;
                _items.Clear();
                var e = value as IEnumerable;
                if (e != null) foreach (var o in e) _items.Add(o);
                _selected = -1;
                Scroll = Point.Empty;
                Invalidate();
            }
        }

        public object SelectedItem { get { return _selected >= 0 && _selected < _items.Count ? _items[_selected] : null; } }
        internal int SelectedIndex { get { return _selected; } }

        public void Select(int index, bool select) { SetSelected(select ? index : -1, false); if (index >= 0) ShowRow(index); }
        public void PageUp(int pixels) { ScrollBy(0, pixels); }
        public void PageDown(int pixels) { ScrollBy(0, -pixels); }

        UIElement Adopt(UIElement t) { if (t != null) t.Parent = this; Invalidate(); return t; }

        UIElement TemplateFor(int i)
        {
            if (i == _selected && _selectedTemplate != null) return _selectedTemplate;
            if (i % 2 == 1 && _alternateTemplate != null) return _alternateTemplate;
            return _template ?? _selectedTemplate;
        }

        internal void SetSelected(int index, bool ask)
        {
            if (index < -1 || index >= _items.Count) index = -1;
            if (index == _selected) return;
            if (ask && SelectedIndexChanging != null)
            {
                var c = new SelectedIndexChangingEventArgs();
                SelectedIndexChanging(this, c);
                if (c.Cancel) return;
            }
            _selected = index;
            Invalidate();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, new SelectedIndexChangedEventArgs());
            if (SelectedItemChanged != null) SelectedItemChanged(this, EventArgs.Empty);
        }

        internal override void ArrangeContent(Rectangle content)
        {
            _tops = new int[_items.Count + 1];
            for (int i = 0; i < _items.Count; i++)
            {
                var t = TemplateFor(i);
                int h = t != null ? t.OuterSize().Height : 20;
                _tops[i + 1] = _tops[i] + Math.Max(Math.Max(h, CellMinimumSize.Height), 1);
            }
            Extent = new Size(content.Width, _tops[_items.Count]);
        }

        Rectangle RowRect(int i)
        {
            var c = ContentRect;
            return new Rectangle(c.X - Scroll.X, c.Y - Scroll.Y + _tops[i], c.Width, _tops[i + 1] - _tops[i]);
        }

        // Binds and places the row's template; returns it ready to paint or hit-test.
        UIElement Prepare(int i)
        {
            var t = TemplateFor(i);
            if (t == null) return null;
            t.DataContext = _items[i];
            t.Arrange(RowRect(i));
            return t;
        }

        internal override void PaintContent(Graphics g)
        {
            if (_tops.Length != _items.Count + 1) return;
            var state = g.Save();
            var c = ContentRect;
            g.SetClip(c, System.Drawing.Drawing2D.CombineMode.Intersect);
            for (int i = 0; i < _items.Count; i++)
            {
                var r = RowRect(i);
                if (r.Bottom < c.Top || r.Top > c.Bottom) continue;
                var t = Prepare(i);
                if (t != null) t.PaintAll(g);
                else DrawText(g, Convert.ToString(_items[i]), Font, ForeColor, r, Resco.Drawing.Alignment.MiddleLeft);
                if (i == _selected && _selectedTemplate == null)
                    using (var b = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight))) g.FillRectangle(b, r);
            }
            g.Restore(state);
        }

        int RowAt(Point p)
        {
            if (_tops.Length != _items.Count + 1) return -1;
            for (int i = 0; i < _items.Count; i++) if (RowRect(i).Contains(p)) return i;
            return -1;
        }

        void ShowRow(int i)
        {
            if (i < 0 || i >= _items.Count || _tops.Length != _items.Count + 1) return;
            var c = ContentRect; var r = RowRect(i);
            if (r.Bottom > c.Bottom) ScrollBy(0, c.Bottom - r.Bottom);
            else if (r.Top < c.Top) ScrollBy(0, c.Top - r.Top);
        }

        internal override UIElement HitTest(Point p, ref UIElement fallback) { return Visible && Bounds.Contains(p) ? this : null; }

        internal override void ClickAt(Point p)
        {
            int i = RowAt(p);
            if (i >= 0)
            {
                var t = Prepare(i);
                UIElement fb = null;
                var hit = t != null ? t.HitTest(p, ref fb) : null;
                if (hit is UIButton && hit.Enabled)
                {
                    var item = _items[i];
                    hit.RaiseClick(new UIMouseEventArgs(hit));
                    if (TemplateElementAction != null) TemplateElementAction(hit, new UIListViewTemplateActionEventArgs(item, i));
                    return;
                }
                SetSelected(i, true);
            }
            base.ClickAt(p);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Down && _selected < _items.Count - 1) { SetSelected(_selected + 1, true); ShowRow(_selected); e.Handled = true; }
            else if (e.KeyCode == Keys.Up && _selected > 0) { SetSelected(_selected - 1, true); ShowRow(_selected); e.Handled = true; }
            else if (e.KeyCode == Keys.Enter && _selected >= 0) { OnClick(new UIMouseEventArgs(this)); e.Handled = true; }
        }
    }

    public class UIOptionActionEventArgs : EventArgs
    {
        public UIOptionActionEventArgs(OptionLabel item) { Item = item; }
        public OptionLabel Item { get; private set; }
    }
    public delegate void UIOptionActionEventArgsHandler(object sender, UIOptionActionEventArgs eventArgs);

    public class OptionLabel
    {
        UIElement _element;
        bool _created;
        bool _enabled = true;
        internal OptionSection Section;

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Invalidate(); } }

        protected virtual UIElement OnCreateElement() { return null; }
        protected void OnItemChanged(UIOptionActionEventArgs e) { var v = View; if (v != null) v.RaiseItemChanged(e); }

        internal UIOptionView View { get { return Section != null ? Section.View : null; } }
        internal void Invalidate() { var v = View; if (v != null) v.Invalidate(); }
        internal UIElement Element { get { if (!_created) { _created = true; _element = OnCreateElement(); } return _element; } }
        internal virtual bool Toggle() { return false; }
        internal virtual void PaintValue(Graphics g, Rectangle r) { }
    }

    public class OptionCheckBox : OptionLabel
    {
        bool _checked;
        public bool Checked { get { return _checked; } set { _checked = value; Invalidate(); } }
        internal override bool Toggle() { Checked = !Checked; return true; }
        internal override void PaintValue(Graphics g, Rectangle r)
        {
            int s = Math.Min(16, r.Height - 4);
            UICheckBox.DrawCheck(g, new Rectangle(r.Right - s - 6, r.Y + (r.Height - s) / 2, s, s), _checked, false, Enabled ? Color.Black : Color.Gray);
        }
    }

    public class OptionRadioBox : OptionLabel
    {
        bool _checked;
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                if (value && Section != null)
                    foreach (var o in Section.Items) { var r = o as OptionRadioBox; if (r != null && r != this) r._checked = false; }
                Invalidate();
            }
        }
        internal override bool Toggle() { if (_checked) return false; Checked = true; return true; }
        internal override void PaintValue(Graphics g, Rectangle r)
        {
            int s = Math.Min(16, r.Height - 4);
            UICheckBox.DrawCheck(g, new Rectangle(r.Right - s - 6, r.Y + (r.Height - s) / 2, s, s), _checked, true, Enabled ? Color.Black : Color.Gray);
        }
    }

    public class OptionItemCollection : IEnumerable<OptionLabel>
    {
        readonly OptionSection _owner;
        readonly List<OptionLabel> _list = new List<OptionLabel>();
        internal OptionItemCollection(OptionSection owner) { _owner = owner; }
        public void Add(OptionLabel item) { item.Section = _owner; _list.Add(item); if (_owner.View != null) _owner.View.Invalidate(); }
        public IEnumerator<OptionLabel> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class OptionSection
    {
        internal UIOptionView View;
        public OptionSection() { Items = new OptionItemCollection(this); }
        public OptionItemCollection Items { get; private set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public int Spacing { get; set; }
        public Resco.Drawing.Alignment TextAlignment { get; set; } = Resco.Drawing.Alignment.MiddleLeft;
    }

    public class OptionSectionCollection : IEnumerable<OptionSection>
    {
        readonly UIOptionView _owner;
        readonly List<OptionSection> _list = new List<OptionSection>();
        internal OptionSectionCollection(UIOptionView owner) { _owner = owner; }
        public void Add(OptionSection section) { section.View = _owner; _list.Add(section); _owner.Invalidate(); }
        public void Remove(OptionSection section) { if (_list.Remove(section)) { section.View = null; _owner.Invalidate(); } }
        public IEnumerator<OptionSection> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class UIOptionView : UIElement
    {
        readonly List<KeyValuePair<object, Rectangle>> _rows = new List<KeyValuePair<object, Rectangle>>();

        public UIOptionView() { Sections = new OptionSectionCollection(this); }

        public event UIOptionActionEventArgsHandler ItemChanged;
        public OptionSectionCollection Sections { get; private set; }
        public Font HeaderFont { get; set; }
        public Font LabelFont { get; set; }
        public Color RowColor { get; set; }
        public int RowHeight { get; set; } = 30;

        internal void RaiseItemChanged(UIOptionActionEventArgs e) { Invalidate(); if (ItemChanged != null) ItemChanged(this, e); }

        Font Header { get { return HeaderFont ?? Font; } }
        Font Label { get { return LabelFont ?? Font; } }

        internal override void ArrangeContent(Rectangle content)
        {
            _rows.Clear();
            int y = content.Y - Scroll.Y, x = content.X - Scroll.X;
            foreach (var s in Sections)
            {
                int hh = (int)Header.GetHeight() + 8;
                _rows.Add(new KeyValuePair<object, Rectangle>(s, new Rectangle(x, y, content.Width, hh)));
                y += hh;
                foreach (var item in s.Items)
                {
                    var r = new Rectangle(x, y, content.Width, RowHeight);
                    _rows.Add(new KeyValuePair<object, Rectangle>(item, r));
                    var e = item.Element;
                    if (e != null)
                    {
                        e.Parent = this;
                        int w = content.Width * 45 / 100;
                        e.Arrange(new Rectangle(r.Right - w - 4, r.Y + 2, w, r.Height - 4));
                    }
                    y += RowHeight + s.Spacing;
                }
            }
            Extent = new Size(content.Width, y + Scroll.Y - content.Y);
        }

        internal override void PaintContent(Graphics g)
        {
            foreach (var row in _rows)
            {
                var r = row.Value;
                var s = row.Key as OptionSection;
                if (s != null) { DrawText(g, s.Text, Header, ForeColor, Rectangle.Inflate(r, -4, 0), s.TextAlignment); continue; }
                var item = (OptionLabel)row.Key;
                if (!RowColor.IsEmpty && RowColor.A > 0) using (var b = new SolidBrush(RowColor)) g.FillRectangle(b, r);
                using (var p = new Pen(Color.LightGray)) g.DrawLine(p, r.X, r.Bottom - 1, r.Right, r.Bottom - 1);
                var e = item.Element;
                int textW = e != null ? r.Width * 55 / 100 - 8 : r.Width - 30;
                DrawText(g, item.Text, Label, item.Enabled ? ForeColor : Color.Gray, new Rectangle(r.X + 10, r.Y, textW, r.Height), Resco.Drawing.Alignment.MiddleLeft);
                if (e != null) e.PaintAll(g); else item.PaintValue(g, r);
            }
        }

        internal override UIElement HitTest(Point p, ref UIElement fallback)
        {
            if (!Visible || !Bounds.Contains(p)) return null;
            foreach (var row in _rows)
            {
                var item = row.Key as OptionLabel;
                if (item != null && item.Element != null && item.Enabled)
                {
                    var h = item.Element.HitTest(p, ref fallback);
                    if (h != null) return h;
                }
            }
            return this;
        }

        internal override void ClickAt(Point p)
        {
            foreach (var row in _rows)
            {
                var item = row.Key as OptionLabel;
                if (item != null && row.Value.Contains(p) && item.Enabled && item.Toggle())
                    RaiseItemChanged(new UIOptionActionEventArgs(item));
            }
            base.ClickAt(p);
        }
    }
}

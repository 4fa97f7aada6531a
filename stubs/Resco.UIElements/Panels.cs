// Stand-in for the Resco.UIElements panels: grid (rows/columns), stack, wrap, user panel, image.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.UIElements
{
    using Graphics = System.Drawing.Graphics;

    public class GridLinePosition
    {
        internal readonly double Value;
        internal readonly GridLineValueType Type;
        public bool Visible { get; set; }

        public GridLinePosition(double value, GridLineValueType type) : this(value, type, true) { }
        public GridLinePosition(double value, GridLineValueType type, bool visible) { Value = value; Type = type; Visible = visible; }

        internal bool IsAbsolute { get { return Type == GridLineValueType.Absolute || Type == GridLineValueType.AbsoluteValue || Type == GridLineValueType.Pixels; } }
    }

    public class GridLineCollection : IEnumerable<GridLinePosition>
    {
        readonly List<GridLinePosition> _list = new List<GridLinePosition>();
        public int Count { get { return _list.Count; } }
        public GridLinePosition this[int index] { get { return _list[index]; } }
        public void Add(GridLinePosition line) { _list.Add(line); }
        public IEnumerator<GridLinePosition> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class UIGridPanel : UIElement
    {
        public GridLineCollection Rows { get; } = new GridLineCollection();
        public GridLineCollection Columns { get; } = new GridLineCollection();
        public Thickness Margin { get { return Layout.Margin; } set { Layout.Margin = value; Invalidate(); } }
        public ScrollBarsMode ScrollBarsMode { get; set; }

        public void ShowRow(int row, bool visible) { if (row >= 0 && row < Rows.Count) { Rows[row].Visible = visible; Invalidate(); } }
        public void InvalidateContent() { Invalidate(); }
        public void ResetScrollPosition() { Scroll = Point.Empty; ArrangeContent(ContentRect); Invalidate(); }
        public void EnsureVisible(UIElement element) { if (element != null) BringIntoView(element); }

        int[] Sizes(GridLineCollection lines, int available, bool columns)
        {
            if (lines.Count == 0) return new[] { available };
            var sizes = new int[lines.Count];
            double weights = 0;
            int used = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                var l = lines[i];
                if (!l.Visible) continue;
                if (l.IsAbsolute) sizes[i] = (int)l.Value;
                else if (l.Type == GridLineValueType.Content)
                {
                    foreach (var c in Children)
                        if ((columns ? c.GridColumn : c.GridRow) == i && c.Visible)
                        {
                            var s = c.OuterSize();
                            sizes[i] = Math.Max(sizes[i], (columns ? s.Width + CellPadding.Left + CellPadding.Right : s.Height + CellPadding.Top + CellPadding.Bottom));
                        }
                }
                else { weights += l.Value; continue; }
                used += sizes[i];
            }
            int rest = Math.Max(0, available - used);
            for (int i = 0; i < lines.Count; i++)
            {
                var l = lines[i];
                if (l.Visible && !l.IsAbsolute && l.Type != GridLineValueType.Content && weights > 0)
                    sizes[i] = (int)(rest * l.Value / weights);
            }
            return sizes;
        }

        internal override void ArrangeContent(Rectangle content)
        {
            var cw = Sizes(Columns, content.Width, true);
            var rh = Sizes(Rows, content.Height, false);
            var cx = Offsets(cw, content.X - Scroll.X);
            var ry = Offsets(rh, content.Y - Scroll.Y);
            foreach (var c in Children)
            {
                int col = Math.Min(c.GridColumn, cw.Length - 1), row = Math.Min(c.GridRow, rh.Length - 1);
                int col2 = Math.Min(col + c.GridColumnSpan, cw.Length), row2 = Math.Min(row + c.GridRowSpan, rh.Length);
                bool shown = c.Visible && (Columns.Count == 0 || Columns[col].Visible) && (Rows.Count == 0 || Rows[row].Visible);
                if (!shown) { c.Bounds = Rectangle.Empty; continue; }
                var slot = CellPadding.Deflate(new Rectangle(cx[col], ry[row], cx[col2] - cx[col], ry[row2] - ry[row]));
                c.Arrange(slot);
            }
            Extent = new Size(cx[cw.Length] - cx[0], ry[rh.Length] - ry[0]);
        }

        static int[] Offsets(int[] sizes, int start)
        {
            var o = new int[sizes.Length + 1];
            o[0] = start;
            for (int i = 0; i < sizes.Length; i++) o[i + 1] = o[i] + sizes[i];
            return o;
        }
    }

    public class UIStackPanel : UIElement
    {
        internal override void ArrangeContent(Rectangle content)
        {
            int y = content.Y - Scroll.Y, x = content.X - Scroll.X;
            foreach (var c in Children)
            {
                if (!c.Visible) continue;
                var s = c.OuterSize();
                c.Arrange(new Rectangle(x, y, content.Width, s.Height));
                y += s.Height + ChildrenSpacing.Height;
            }
            Extent = new Size(content.Width, y + Scroll.Y - content.Y);
        }
    }

    public class UIWrapPanel : UIElement
    {
        public HAlignment ChildrenHorizontalAlignment { get; set; }
        public VAlignment ChildrenVerticalAlignment { get; set; }

        internal override void ArrangeContent(Rectangle content)
        {
            var rows = new List<List<UIElement>>();
            var widths = new List<int>();
            var heights = new List<int>();
            int x = 0;
            foreach (var c in Children)
            {
                if (!c.Visible) continue;
                var s = c.OuterSize();
                if (rows.Count == 0 || (x > 0 && x + s.Width > content.Width))
                {
                    rows.Add(new List<UIElement>()); widths.Add(0); heights.Add(0); x = 0;
                }
                int r = rows.Count - 1;
                rows[r].Add(c);
                x += s.Width + ChildrenSpacing.Width;
                widths[r] = x - ChildrenSpacing.Width;
                heights[r] = Math.Max(heights[r], s.Height);
            }
            int total = 0;
            for (int i = 0; i < heights.Count; i++) total += heights[i] + (i > 0 ? ChildrenSpacing.Height : 0);
            int y = content.Y - Scroll.Y;
            if (ChildrenVerticalAlignment == VAlignment.Center || ChildrenVerticalAlignment == VAlignment.Middle) y += Math.Max(0, (content.Height - total) / 2);
            else if (ChildrenVerticalAlignment == VAlignment.Bottom) y += Math.Max(0, content.Height - total);
            for (int r = 0; r < rows.Count; r++)
            {
                int rx = content.X - Scroll.X;
                if (ChildrenHorizontalAlignment == HAlignment.Center) rx += Math.Max(0, (content.Width - widths[r]) / 2);
                else if (ChildrenHorizontalAlignment == HAlignment.Right) rx += Math.Max(0, content.Width - widths[r]);
                foreach (var c in rows[r])
                {
                    var s = c.OuterSize();
                    c.Arrange(new Rectangle(rx, y, s.Width, heights[r]));
                    rx += s.Width + ChildrenSpacing.Width;
                }
                y += heights[r] + ChildrenSpacing.Height;
            }
            Extent = new Size(content.Width, Math.Max(content.Height, total));
        }
    }

    // Designer "user control" of elements; project templates and panels derive from it.
    public class UIUserPanel : UIElement
    {
        public AutoScaleMode AutoScaleMode { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout() { Invalidate(); }
    }

    public class UIImage : UIElement
    {
        public ImageSizeMode ImageSizeMode { get; set; }

        internal override void PaintContent(Graphics g)
        {
            if (Image == null) return;
            var r = ContentRect;
            var s = Image.Size;
            if (ImageSizeMode == ImageSizeMode.ShrinkFit && (s.Width > r.Width || s.Height > r.Height) && s.Width > 0 && s.Height > 0)
            {
                double k = Math.Min((double)r.Width / s.Width, (double)r.Height / s.Height);
                s = new Size((int)(s.Width * k), (int)(s.Height * k));
            }
            g.DrawImage(Image, Align(r, s, Resco.Drawing.Alignment.MiddleCenter));
        }
    }
}

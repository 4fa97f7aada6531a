// Stand-in for Resco.Controls.SmartGrid.SmartGrid (Resco MobileForms Toolkit): a painted grid that
// shows the items of its DataSource (arrays/lists of objects, DataTable, DataView) in its Columns,
// reading Column.DataMember from each item, with header, named styles, CustomizeCell, selection,
// scrolling (scroll bars, wheel, keys, touch drag) and header/cell click events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Resco.Controls.SmartGrid
{
    public class SmartGrid : Control
    {
        private object dataSource;
        private readonly List<Row> rowList = new List<Row>();
        private int activeRow = -1, activeColumn;
        private bool dirty = true;
        private int[] colWidths = new int[0];
        private int[] rowTops = new int[] { 0 };
        private int headerHeight, totalWidth;
        private readonly VScrollBar vbar = new VScrollBar { Visible = false };
        private readonly HScrollBar hbar = new HScrollBar { Visible = false };
        private Point dragStart;
        private int dragScroll;
        private bool dragging, vOn, hOn;

        public SmartGrid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Columns = new ColumnCollection(this);
            Styles = new StyleCollection();
            Rows = new RowCollection(this, rowList);
            BackColor = Color.White;
            ForeColor = Color.Black;
            GridLineColor = Color.Silver;
            HeaderBackColor = SystemColors.Control;
            HeaderForeColor = Color.Black;
            SelectionBackColor = SystemColors.Highlight;
            SelectionForeColor = Color.White;
            ScrollWidth = 16;
            vbar.Scroll += (s, e) => Invalidate();
            hbar.Scroll += (s, e) => Invalidate();
            Controls.Add(vbar);
            Controls.Add(hbar);
        }

        public event CellClickHandler CellClick;
        public event CellClickHandler HeaderClick;
        public event CustomizeCellHandler CustomizeCell;
        public event EventHandler SelectionChanged;

        public ColumnCollection Columns { get; private set; }
        public StyleCollection Styles { get; private set; }
        public RowCollection Rows { get; private set; }
        public bool FullRowSelect { get; set; }
        public bool TouchScrolling { get; set; }
        public Color GridLineColor { get; set; }
        public Color HeaderBackColor { get; set; }
        public Color HeaderForeColor { get; set; }
        public Font HeaderFont { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color SelectionForeColor { get; set; }

        // AllCellsExceptHeader sizes the columns that have no AutoSizeColumnMode of their own to their cells.
        private AutoSizeColumnsMode autoSizeColumns;
        public AutoSizeColumnsMode AutoSizeColumnsMode { get { return autoSizeColumns; } set { autoSizeColumns = value; Changed(); } }

        private AutoSizeRowsMode autoSizeRows;
        public AutoSizeRowsMode AutoSizeRowsMode { get { return autoSizeRows; } set { autoSizeRows = value; Changed(); } }

        private int columnHeaderHeight;
        public int ColumnHeaderHeight { get { return columnHeaderHeight; } set { columnHeaderHeight = value; Changed(); } }

        private int scrollWidth;
        public int ScrollWidth { get { return scrollWidth; } set { scrollWidth = value; Changed(); } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                rowList.Clear();
                IEnumerable items = value is IListSource ? ((IListSource)value).GetList() : value as IEnumerable;
                if (items != null)
                    foreach (object item in items)
                        rowList.Add(new Row(item, false));
                Changed();
                if (activeRow >= rowList.Count) ActiveRowIndex = -1;
            }
        }

        public int ActiveRowIndex
        {
            get { return activeRow; }
            set
            {
                if (value < -1 || value >= rowList.Count) value = -1;
                if (value == activeRow) return;
                activeRow = value;
                if (value >= 0) EnsureVisible(value, activeColumn);
                Invalidate();
                if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
            }
        }

        // The active cell, null when no row is active.
        public Cell SelectedCell
        {
            get
            {
                if (activeRow < 0 || activeRow >= rowList.Count) return null;
                Column col = activeColumn < Columns.Count ? Columns[activeColumn] : null;
                return new Cell(rowList[activeRow], col, activeRow, true, col == null ? null : Styles[col.SelectionStyle ?? col.Style]);
            }
        }

        public int ScrollHPos
        {
            get { return hOn ? hbar.Value : 0; }
            set { UpdateLayout(); SetScroll(hbar, value); Invalidate(); }
        }

        public void EnsureVisible(int row, int column)
        {
            UpdateLayout();
            if (row >= 0 && row < rowList.Count)
            {
                int view = DataArea.Height;
                if (rowTops[row] < vbar.Value) SetScroll(vbar, rowTops[row]);
                else if (rowTops[row + 1] > vbar.Value + view) SetScroll(vbar, rowTops[row + 1] - view);
            }
            if (column >= 0 && column < colWidths.Length)
            {
                int left = 0;
                for (int i = 0; i < column; i++) left += colWidths[i];
                int view = DataArea.Width;
                if (left < ScrollHPos) SetScroll(hbar, left);
                else if (left + colWidths[column] > ScrollHPos + view) SetScroll(hbar, left + colWidths[column] - view);
            }
            Invalidate();
        }

        internal void Changed()
        {
            dirty = true;
            Invalidate();
        }

        private Font HeaderFontOrDefault { get { return HeaderFont ?? Font; } }

        private Rectangle DataArea
        {
            get
            {
                return new Rectangle(0, headerHeight, ClientSize.Width - (vOn ? vbar.Width : 0),
                    Math.Max(0, ClientSize.Height - headerHeight - (hOn ? hbar.Height : 0)));
            }
        }

        private static void SetScroll(ScrollBar bar, int value)
        {
            int max = Math.Max(bar.Minimum, bar.Maximum - bar.LargeChange + 1);
            bar.Value = Math.Max(bar.Minimum, Math.Min(max, value));
        }

        // Value of the column's DataMember on the row's item (properties, DataRowView columns, fields).
        internal static object GetValue(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member)) return null;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(member, true);
            if (pd != null) return pd.GetValue(item);
            FieldInfo fi = item.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            return fi != null ? fi.GetValue(item) : null;
        }

        private string CellText(Column col, object item, Style style)
        {
            object value = GetValue(item, col.DataMember);
            if (value == null || value is DBNull) return "";
            string format = style != null && !string.IsNullOrEmpty(style.FormatString) ? style.FormatString : null;
            Style colStyle = Styles[col.Style];
            if (format == null && colStyle != null && !string.IsNullOrEmpty(colStyle.FormatString)) format = colStyle.FormatString;
            try { return format == null ? value.ToString() : string.Format(format, value); }
            catch (FormatException) { return value.ToString(); }
        }

        private void UpdateLayout()
        {
            if (!dirty) return;
            dirty = false;
            int n = Columns.Count;
            int[] baseWidths = new int[n];
            int sum = 0, fillWeight = 0;
            for (int c = 0; c < n; c++)
            {
                Column col = Columns[c];
                int w = col.Width;
                switch (col.AutoSizeColumnMode)
                {
                    case AutoSizeColumnMode.None:
                        if (autoSizeColumns == AutoSizeColumnsMode.AllCellsExceptHeader) w = ContentWidth(col, false);
                        break;
                    case AutoSizeColumnMode.Header: case AutoSizeColumnMode.HeaderText: case AutoSizeColumnMode.ColumnHeader:
                        w = Measure(col.HeaderText, HeaderFontOrDefault).Width + 8; break;
                    case AutoSizeColumnMode.DataFill: case AutoSizeColumnMode.DisplayedCells:
                        w = ContentWidth(col, false); break;
                    case AutoSizeColumnMode.AllCells: case AutoSizeColumnMode.Auto: case AutoSizeColumnMode.FitToContents: case AutoSizeColumnMode.Both:
                        w = ContentWidth(col, true); break;
                }
                if (IsFill(col)) fillWeight += Math.Max(1, col.Width);
                baseWidths[c] = Math.Max(w, col.MinimumWidth);
                sum += baseWidths[c];
            }
            bool vNeeded = false;
            for (int pass = 0; pass < 2; pass++)
            {
                int avail = ClientSize.Width - (vNeeded ? scrollWidth : 0), spare = avail - sum;
                colWidths = new int[n];
                totalWidth = 0;
                for (int c = 0; c < n; c++)
                {
                    colWidths[c] = baseWidths[c] + (IsFill(Columns[c]) && spare > 0 ? spare * Math.Max(1, Columns[c].Width) / fillWeight : 0);
                    totalWidth += colWidths[c];
                }
                headerHeight = columnHeaderHeight > 0 ? columnHeaderHeight : HeaderFontOrDefault.Height + 6;
                // A header height the designer gives stays; only an unset one grows to the wrapped captions.
                if (autoSizeRows == AutoSizeRowsMode.AllCells && columnHeaderHeight <= 0)
                    for (int c = 0; c < n; c++)
                        headerHeight = Math.Max(headerHeight, Measure(Columns[c].HeaderText, HeaderFontOrDefault, colWidths[c]).Height + 4);
                rowTops = new int[rowList.Count + 1];
                int baseHeight = Font.Height + 6;
                for (int r = 0; r < rowList.Count; r++)
                {
                    int h = baseHeight;
                    for (int c = 0; c < n; c++)
                        if (autoSizeRows != AutoSizeRowsMode.None || Columns[c].AutoSizeColumnMode == AutoSizeColumnMode.Multiline)
                            h = Math.Max(h, Measure(CellText(Columns[c], rowList[r].Data, null), CellFont(Columns[c]), colWidths[c]).Height + 4);
                    rowTops[r + 1] = rowTops[r] + h;
                }
                bool need = rowTops[rowList.Count] > ClientSize.Height - headerHeight - (totalWidth > avail ? hbar.Height : 0);
                if (need == vNeeded) break;
                vNeeded = need;
            }
            bool hNeeded = totalWidth > ClientSize.Width - (vNeeded ? scrollWidth : 0);
            vbar.Visible = vOn = vNeeded;
            hbar.Visible = hOn = hNeeded;
            vbar.Bounds = new Rectangle(ClientSize.Width - scrollWidth, headerHeight, scrollWidth, Math.Max(0, ClientSize.Height - headerHeight - (hNeeded ? hbar.Height : 0)));
            hbar.Bounds = new Rectangle(0, ClientSize.Height - hbar.Height, ClientSize.Width - (vNeeded ? scrollWidth : 0), hbar.Height);
            Rectangle area = DataArea;
            SetBar(vbar, rowTops[rowList.Count], area.Height, vNeeded);
            SetBar(hbar, totalWidth, area.Width, hNeeded);
        }

        private static void SetBar(ScrollBar bar, int content, int view, bool visible)
        {
            int value = visible ? bar.Value : 0;
            bar.Minimum = 0;
            bar.Maximum = Math.Max(0, content - 1);
            bar.LargeChange = Math.Max(1, view);
            bar.SmallChange = 16;
            SetScroll(bar, value);
        }

        private static bool IsFill(Column col)
        {
            return col.AutoSizeColumnMode == AutoSizeColumnMode.Fill || col.AutoSizeColumnMode == AutoSizeColumnMode.Total || col.AutoSizeColumnMode == AutoSizeColumnMode.Percent;
        }

        private int ContentWidth(Column col, bool withHeader)
        {
            int w = withHeader ? Measure(col.HeaderText, HeaderFontOrDefault).Width : 0;
            Font font = CellFont(col);
            foreach (Row row in rowList)
                w = Math.Max(w, Measure(CellText(col, row.Data, null), font).Width);
            return w + 8;
        }

        private Font CellFont(Column col)
        {
            Style s = Styles[col.Style];
            return s != null && s.Font != null ? s.Font : Font;
        }

        private static Size Measure(string text, Font font)
        {
            return TextRenderer.MeasureText(text ?? "", font, Size.Empty, TextFormatFlags.NoPadding);
        }

        private static Size Measure(string text, Font font, int width)
        {
            return TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, font, new Size(Math.Max(1, width - 4), int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            UpdateLayout();
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle area = DataArea;
            int x0 = -ScrollHPos;
            using (Pen grid = new Pen(GridLineColor))
            {
                g.SetClip(area);
                int first = Array.BinarySearch(rowTops, vbar.Value);
                first = Math.Max(0, first < 0 ? ~first - 1 : first);
                for (int r = first; r < rowList.Count; r++)
                {
                    int top = area.Top + rowTops[r] - vbar.Value;
                    if (top > area.Bottom) break;
                    PaintRow(g, grid, r, x0, top, rowTops[r + 1] - rowTops[r]);
                }
                g.ResetClip();
                g.SetClip(new Rectangle(0, 0, area.Width, headerHeight));
                Row header = new Row(null, true);
                int x = x0;
                for (int c = 0; c < Columns.Count; c++)
                {
                    Column col = Columns[c];
                    Rectangle rc = new Rectangle(x, 0, colWidths[c], headerHeight);
                    Style hs = Styles[col.HeaderStyle];
                    using (Brush back = new SolidBrush(hs != null && !hs.BackColor.IsEmpty ? hs.BackColor : HeaderBackColor))
                        g.FillRectangle(back, rc);
                    DrawText(g, col.HeaderText, hs != null && hs.Font != null ? hs.Font : HeaderFontOrDefault,
                        hs != null && !hs.ForeColor.IsEmpty ? hs.ForeColor : HeaderForeColor, rc, col.Alignment, autoSizeRows == AutoSizeRowsMode.AllCells);
                    g.DrawRectangle(grid, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                    x += colWidths[c];
                }
                g.ResetClip();
            }
        }

        private void PaintRow(Graphics g, Pen grid, int r, int x, int top, int height)
        {
            Row row = rowList[r];
            for (int c = 0; c < Columns.Count; c++)
            {
                Column col = Columns[c];
                bool selected = r == activeRow && (FullRowSelect || c == activeColumn);
                Style style = Styles[selected && col.SelectionStyle != null ? col.SelectionStyle : r % 2 == 1 && col.AlternatingStyle != null ? col.AlternatingStyle : col.Style];
                Cell cell = new Cell(row, col, r, selected, style);
                if (col.CustomizeCells && CustomizeCell != null) CustomizeCell(this, new CustomizeCellEventArgs(cell));
                style = cell.Style;
                Rectangle rc = new Rectangle(x, top, colWidths[c], height);
                Color back = style != null && !style.BackColor.IsEmpty ? style.BackColor : selected ? SelectionBackColor : BackColor;
                Color fore = style != null && !style.ForeColor.IsEmpty ? style.ForeColor : selected ? SelectionForeColor : ForeColor;
                using (Brush b = new SolidBrush(back))
                    g.FillRectangle(b, rc);
                if (col.CellEdit == CellEditType.CheckBox)
                {
                    object v = GetValue(row.Data, col.DataMember);
                    int s = Math.Min(13, height - 4);
                    ControlPaint.DrawCheckBox(g, rc.X + (rc.Width - s) / 2, rc.Y + (rc.Height - s) / 2, s, s, v is bool && (bool)v ? ButtonState.Checked : ButtonState.Normal);
                }
                else
                    DrawText(g, CellText(col, row.Data, style), style != null && style.Font != null ? style.Font : Font, fore, rc, col.Alignment,
                        autoSizeRows != AutoSizeRowsMode.None || col.AutoSizeColumnMode == AutoSizeColumnMode.Multiline);
                g.DrawRectangle(grid, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                x += colWidths[c];
            }
        }

        private static void DrawText(Graphics g, string text, Font font, Color color, Rectangle rc, Alignment align, bool wrap)
        {
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | (wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            switch (align)
            {
                case Alignment.TopLeft: flags |= TextFormatFlags.Top | TextFormatFlags.Left; break;
                case Alignment.TopCenter: flags |= TextFormatFlags.Top | TextFormatFlags.HorizontalCenter; break;
                case Alignment.MiddleCenter: case Alignment.Center: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
                case Alignment.MiddleRight: case Alignment.Far: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
                default: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Left; break;
            }
            rc.Inflate(-2, -2);
            TextRenderer.DrawText(g, text, font, rc, color, flags);
        }

        // Header row (row -1) or data row index and column index under a point, false when none.
        private bool HitTest(Point p, out int row, out int column)
        {
            UpdateLayout();
            row = -2;
            column = -1;
            Rectangle area = DataArea;
            if (p.X >= area.Right) return false;
            int x = -ScrollHPos;
            for (int c = 0; c < colWidths.Length; x += colWidths[c], c++)
                if (p.X >= x && p.X < x + colWidths[c]) column = c;
            if (column < 0) return false;
            if (p.Y < headerHeight) { row = -1; return true; }
            if (p.Y >= area.Bottom) return false;
            int y = p.Y - area.Top + vbar.Value;
            for (int r = 0; r < rowList.Count; r++)
                if (y >= rowTops[r] && y < rowTops[r + 1]) { row = r; return true; }
            return false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            dragStart = e.Location;
            dragScroll = vbar.Value;
            dragging = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || !TouchScrolling || !vOn) return;
            if (!dragging && Math.Abs(e.Y - dragStart.Y) < 8) return;
            dragging = true;
            SetScroll(vbar, dragScroll - (e.Y - dragStart.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging || e.Button != MouseButtons.Left) return;
            int row, column;
            if (!HitTest(e.Location, out row, out column)) return;
            if (row == -1)
            {
                if (HeaderClick != null) HeaderClick(this, new CellEventArgs(new Cell(new Row(null, true), Columns[column], -1, false, Styles[Columns[column].HeaderStyle])));
                return;
            }
            activeColumn = column;
            ActiveRowIndex = row;
            Invalidate();
            if (CellClick != null) CellClick(this, new CellEventArgs(new Cell(rowList[row], Columns[column], row, true, Styles[Columns[column].Style])));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!vOn) return;
            SetScroll(vbar, vbar.Value - e.Delta / 120 * 3 * (Font.Height + 6));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Down && activeRow < rowList.Count - 1) ActiveRowIndex = activeRow + 1;
            else if (e.KeyCode == Keys.Up && activeRow > 0) ActiveRowIndex = activeRow - 1;
        }

        protected override void OnResize(EventArgs e)
        {
            dirty = true;
            base.OnResize(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            dirty = true;
            base.OnFontChanged(e);
        }
    }
}

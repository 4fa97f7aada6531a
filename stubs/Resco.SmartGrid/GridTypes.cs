// Stand-in for the Resco.Controls.SmartGrid types (Resco MobileForms Toolkit) that the grid's
// callers use: columns, styles, rows, cells, event arguments and enums.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Resco.Controls.SmartGrid
{
    public enum Alignment { TopLeft, TopCenter, MiddleLeft, MiddleCenter, MiddleRight, Near, Center, Far, Left }

    public enum AutoSizeColumnMode { None, NoAdjustment, Resize, Uniform, Multiline, Header, HeaderText, ColumnHeader, DataFill, DisplayedCells, AllCells, Auto, FitToContents, Both, Fill, Total, Percent }

    public enum AutoSizeRowsMode { None, AllCells, AllCellsExceptHeader }

    public enum AutoSizeColumnsMode { None, AllCellsExceptHeader }

    public enum CellEditType { None, CheckBox }

    public delegate void CellClickHandler(object sender, CellEventArgs e);

    public delegate void CustomizeCellHandler(object sender, CustomizeCellEventArgs e);

    public class Style
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public string FormatString { get; set; }
    }

    public class Column
    {
        private int width = 50;
        private AutoSizeColumnMode autoSize;
        internal SmartGrid Grid;

        public string Name { get; set; }
        public string DataMember { get; set; }
        public string HeaderText { get; set; }
        public Alignment Alignment { get; set; }
        public string Style { get; set; }
        public string AlternatingStyle { get; set; }
        public string SelectionStyle { get; set; }
        public string HeaderStyle { get; set; }
        public CellEditType CellEdit { get; set; }
        public bool CustomizeCells { get; set; }
        public int MinimumWidth { get; set; }

        public int Width
        {
            get { return width; }
            set { width = value; if (Grid != null) Grid.Changed(); }
        }

        public AutoSizeColumnMode AutoSizeColumnMode
        {
            get { return autoSize; }
            set { autoSize = value; if (Grid != null) Grid.Changed(); }
        }

        // Position in the grid's Columns, -1 when the column is not in a grid.
        public int Index { get { return Grid == null ? -1 : Grid.Columns.IndexOf(this); } }
    }

    public class Row
    {
        internal Row(object data, bool isHeader)
        {
            Data = data;
            IsHeader = isHeader;
        }

        public object Data { get; private set; }
        public bool IsHeader { get; private set; }
    }

    public class Cell
    {
        internal Cell(Row row, Column column, int rowIndex, bool selected, Style style)
        {
            Row = row;
            Column = column;
            RowIndex = rowIndex;
            Selected = selected;
            Style = style;
        }

        public Row Row { get; private set; }
        public Column Column { get; private set; }
        public int RowIndex { get; private set; }
        public bool Header { get { return Row.IsHeader; } }
        public bool Selected { get; private set; }
        public Style Style { get; set; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; private set; }
    }

    public class CustomizeCellEventArgs : EventArgs
    {
        public CustomizeCellEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; private set; }
    }

    public class ColumnCollection : Collection<Column>
    {
        private readonly SmartGrid grid;

        internal ColumnCollection(SmartGrid grid) { this.grid = grid; }

        protected override void InsertItem(int index, Column item)
        {
            base.InsertItem(index, item);
            item.Grid = grid;
            grid.Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Grid = null;
            base.RemoveItem(index);
            grid.Changed();
        }

        protected override void SetItem(int index, Column item)
        {
            this[index].Grid = null;
            base.SetItem(index, item);
            item.Grid = grid;
            grid.Changed();
        }

        protected override void ClearItems()
        {
            foreach (Column c in this) c.Grid = null;
            base.ClearItems();
            grid.Changed();
        }
    }

    public class StyleCollection : Collection<Style>
    {
        public Style this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name)) return null;
                foreach (Style s in this)
                    if (s.Name == name) return s;
                return null;
            }
        }
    }

    public class RowCollection : ReadOnlyCollection<Row>
    {
        private readonly SmartGrid grid;

        internal RowCollection(SmartGrid grid, System.Collections.Generic.IList<Row> rows) : base(rows) { this.grid = grid; }

        // Takes the row out of the grid only; the data source is left as it is.
        public void RemoveAt(int index)
        {
            Items.RemoveAt(index);
            grid.Changed();
        }
    }
}

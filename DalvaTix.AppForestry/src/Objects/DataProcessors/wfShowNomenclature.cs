/*
 * Shows a list of timber items in a read-only grid, with a footer giving the count and total
 * volume of items that are not sawn. The constructor works out both totals and numbers the rows in
 * tag-number order before it binds the grid. While the grid paints, a per-cell hook picks the row
 * style from each item's status. A header tap switches that column between two auto-size modes,
 * and the back button closes the form.
 */
namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DalvaTix.AppForestry.DataObjects.Documents;
    using DalvaTix.AppForestry.Systems;
    using DalvaTix.AppForestry.wfResco;
    using System.Linq;
    using DalvaTix.AppForestry.Objects.Enumerations;
    using OpenNETCF.ORM;
    using Resco.UIElements;
    using Resco.UIElements.Controls;
    using Resco.Controls.SmartGrid;

    /// <summary>
    /// Read-only form that lists timber items; the caller passes the array to the constructor and
    /// the form binds the grid to a sorted copy of that array.
    /// </summary>
    public class wfShowNomenclature : Form
    {
        private System.Windows.Forms.Label label1;
        private SmartGrid smartGrid1;
        private UIElementPanelControl uiElementPanelControl1;
        private wfUIButton btnCancel;
        private UIGridPanel uiGridPanel1;
        private UILabel uiLabel1;
        private UILabel uiLabel2;
        private UILabel l_Count;
        private UILabel l_Volume;
        private Column column1;
        private Column column2;
        private Column column3;
        private Column column4;
        private Column column5;
        private Column column6;
        private Column column7;
        private Column column8;
        private Column column9;
        private Column column10;
        private Column column11;
        private Column column12;
        private Column column13;
        /// <summary>
        /// Named style for the volume column; column5 refers to it by the name "styleV" for normal,
        /// alternating and selected cells, and the constructor sets its number format.
        /// </summary>
        private Resco.Controls.SmartGrid.Style styleV;
        /// <summary>
        /// Row style for items in Violation status, set cell by cell in smartGrid1_CustomizeCell
        /// rather than through any column.
        /// </summary>
        private Resco.Controls.SmartGrid.Style violationStyle;
        private Resco.Controls.SmartGrid.Style deletedStyle;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The array must not be null, because the LINQ Count call throws on null.
        /// </summary>
        public wfShowNomenclature(wfNomenclature[] nomenclature)
        {
            // Must run first: it creates styleV, the labels and the grid that the following lines
            // use.
            InitializeComponent();
            // Gives the volume column four decimals, the same as the footer total, so the rows and
            // the total look alike.
            this.styleV.FormatString = "{0:0.0000}";
            
            // Sawn items are left out of both footer values; an empty array shows 0 and 0.0000.
            l_Count.Text=
                nomenclature.Count(n => n.status != wfProductionStatus.Saw).ToString();
            
            // Example: items of volume 1.2 (normal), 0.5 (Saw) and 0.3 (Violation) give a count of
            // 2 and a volume of 1.5000.
            l_Volume.Text =
                nomenclature.Where(n => n.status != wfProductionStatus.Saw).Sum(n => n.volume).ToString("0.0000");
            
            // OrderBy is stable, so items with the same number keep the order they came in;
            // line_no is set from 1 to n so column1 shows each row's place after sorting.
            wfNomenclature[] orderedNomenclature = nomenclature.OrderBy(n => n.number).ToArray();
            for (int i = 0; i < orderedNomenclature.Length; i++)
                orderedNomenclature[i].line_no = i + 1;
            // Binding happens after line_no is set, so the grid reads the numbers on its first
            // paint.
            this.smartGrid1.DataSource = orderedNomenclature;
        }

        /// <summary>
        /// Closes the form without touching the items, whose line_no values stay as the constructor
        /// set them.
        /// </summary>
        private void btnCancel_Click(object sender, UIMouseEventArgs e)
        {
            this.btnCancel.BackColor = Color.DarkGray;
            // Lets the darker button colour paint before the form closes.
            Application.DoEvents();
          
            this.Close();
        }

        /// <summary>
        /// Runs on every header tap, so repeated taps on one column keep switching it between Total
        /// and Auto.
        /// </summary>
        private void smartGrid1_HeaderClick(object sender, CellEventArgs e)
        {
            Column column = e.Cell.Column;
            // Any mode other than Total becomes Total, so column2, which starts as Total, changes
            // to Auto on its first tap.
            if (column.AutoSizeColumnMode == AutoSizeColumnMode.Total)
                column.AutoSizeColumnMode = AutoSizeColumnMode.Auto;
            else
                column.AutoSizeColumnMode = AutoSizeColumnMode.Total;
        }

        /// <summary>
        /// Chooses the style of one cell at a time, so a style set here applies only to the cell
        /// being drawn.
        /// </summary>
        private void smartGrid1_CustomizeCell(object sender, CustomizeCellEventArgs e)
        {
            // The hook runs for every cell because every column has CustomizeCells set; header
            // rows and rows of other types keep their usual style.
            if(!e.Cell.Row.IsHeader
                && e.Cell.Row.Data is wfNomenclature)
            {
                // The is check just above guarantees that this as cast does not give null.
                wfProductionStatus status = (e.Cell.Row.Data as wfNomenclature).status;
                // Only one status applies, so at most one of these styles is set: violations get a
                // coloured background, sawn items get struck-out text.
                if (status == wfProductionStatus.Violation) e.Cell.Style = this.violationStyle;
                // Because this test comes after the Violation test, the strike-out style would win
                // if both matched; with a single status that can't happen.
                if (status == wfProductionStatus.Saw) e.Cell.Style = this.deletedStyle; 
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column's DataMember names a property read from the bound items, and CustomizeCells
        /// is true on all thirteen columns. Styles must be added to smartGrid1.Styles, or column5
        /// can't find "styleV" by name. Suspend and Resume around the setup let the layout be
        /// worked out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.smartGrid1 = new SmartGrid();
            this.column1 = new Column();
            this.column2 = new Column();
            this.column3 = new Column();
            this.column4 = new Column();
            this.column5 = new Column();
            this.column6 = new Column();
            this.column7 = new Column();
            this.column8 = new Column();
            this.column9 = new Column();
            this.column10 = new Column();
            this.column11 = new Column();
            this.column12 = new Column();
            this.column13 = new Column();
            this.styleV = new Resco.Controls.SmartGrid.Style();
            this.uiElementPanelControl1 = new UIElementPanelControl();
            this.btnCancel = new wfUIButton();
            this.uiGridPanel1 = new UIGridPanel();
            this.uiLabel1 = new UILabel();
            this.uiLabel2 = new UILabel();
            this.l_Count = new UILabel();
            this.l_Volume = new UILabel();
            this.violationStyle = new Resco.Controls.SmartGrid.Style();
            this.deletedStyle = new Resco.Controls.SmartGrid.Style();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.BackColor = Color.Black;
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(240, 20);
            this.label1.Text = "ПЕРЕГЛЯД";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // smartGrid1
            // 
            this.smartGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.smartGrid1.Columns.Add(this.column1);
            this.smartGrid1.Columns.Add(this.column2);
            this.smartGrid1.Columns.Add(this.column3);
            this.smartGrid1.Columns.Add(this.column4);
            this.smartGrid1.Columns.Add(this.column5);
            this.smartGrid1.Columns.Add(this.column6);
            this.smartGrid1.Columns.Add(this.column7);
            this.smartGrid1.Columns.Add(this.column8);
            this.smartGrid1.Columns.Add(this.column9);
            this.smartGrid1.Columns.Add(this.column10);
            this.smartGrid1.Columns.Add(this.column11);
            this.smartGrid1.Columns.Add(this.column12);
            this.smartGrid1.Columns.Add(this.column13);
            this.smartGrid1.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.smartGrid1.FullRowSelect = true;
            this.smartGrid1.HeaderFont = new Font("Tahoma", 10F, FontStyle.Bold);
            this.smartGrid1.Location = new Point(0, 23);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.SelectionBackColor = Color.DarkGray;
            this.smartGrid1.Size = new Size(240, 190);
            this.smartGrid1.Styles.Add(this.styleV);
            this.smartGrid1.Styles.Add(this.violationStyle);
            this.smartGrid1.Styles.Add(this.deletedStyle);
            this.smartGrid1.TabIndex = 1;
            this.smartGrid1.Text = "smartGrid1";
            this.smartGrid1.CustomizeCell += new CustomizeCellHandler(this.smartGrid1_CustomizeCell);
            this.smartGrid1.HeaderClick += new CellClickHandler(this.smartGrid1_HeaderClick);
            // 
            // column1
            // 
            this.column1.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column1.CustomizeCells = true;
            this.column1.DataMember = "line_no";
            this.column1.HeaderText = "№";
            this.column1.Name = "column1";
            this.column1.Width = 20;
            // 
            // column2
            // 
            this.column2.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column2.AutoSizeColumnMode = AutoSizeColumnMode.Total;
            this.column2.CustomizeCells = true;
            this.column2.DataMember = "str_number";
            this.column2.HeaderText = "Бирка";
            this.column2.Name = "column2";
            this.column2.Width = 55;
            // 
            // column3
            // 
            this.column3.CustomizeCells = true;
            this.column3.DataMember = "production";
            this.column3.HeaderText = "Сортимент";
            this.column3.Name = "column3";
            this.column3.Width = 80;
            // 
            // column4
            // 
            this.column4.CustomizeCells = true;
            this.column4.DataMember = "breed";
            this.column4.HeaderText = "Порода";
            this.column4.Name = "column4";
            this.column4.Width = 60;
            // 
            // column5
            // 
            this.column5.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column5.AlternatingStyle = "styleV";
            this.column5.CustomizeCells = true;
            this.column5.DataMember = "volume";
            this.column5.HeaderText = "V, м3";
            this.column5.Name = "column5";
            this.column5.SelectionStyle = "styleV";
            this.column5.Style = "styleV";
            this.column5.Width = 40;
            // 
            // column6
            // 
            this.column6.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.column6.CustomizeCells = true;
            this.column6.DataMember = "sort";
            this.column6.HeaderText = "Кл.Як.";
            this.column6.Name = "column6";
            this.column6.Width = 40;
            // 
            // column7
            // 
            this.column7.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column7.CustomizeCells = true;
            this.column7.DataMember = "diameter";
            this.column7.HeaderText = "D, см";
            this.column7.Name = "column7";
            this.column7.Width = 40;
            // 
            // column8
            // 
            this.column8.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.column8.CustomizeCells = true;
            this.column8.DataMember = "diameter_group";
            this.column8.HeaderText = "Група D";
            this.column8.Name = "column8";
            this.column8.Width = 60;
            // 
            // column9
            // 
            this.column9.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column9.CustomizeCells = true;
            this.column9.DataMember = "length";
            this.column9.HeaderText = "L, м";
            this.column9.Name = "column9";
            this.column9.Width = 30;
            // 
            // column10
            // 
            this.column10.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.column10.CustomizeCells = true;
            this.column10.DataMember = "height_class";
            this.column10.HeaderText = "Розряд";
            this.column10.Name = "column10";
            this.column10.Width = 55;
            // 
            // column11
            // 
            this.column11.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column11.CustomizeCells = true;
            this.column11.DataMember = "height";
            this.column11.HeaderText = "H, м";
            this.column11.Name = "column11";
            this.column11.Width = 35;
            // 
            // column12
            // 
            this.column12.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column12.CustomizeCells = true;
            this.column12.DataMember = "width";
            this.column12.HeaderText = "W, м";
            this.column12.Name = "column12";
            this.column12.Width = 40;
            // 
            // column13
            // 
            this.column13.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.column13.CustomizeCells = true;
            this.column13.DataMember = "koef";
            this.column13.HeaderText = "Коеф.";
            this.column13.Name = "column13";
            this.column13.Width = 50;
            // 
            // styleV
            // 
            this.styleV.Name = "styleV";
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.uiElementPanelControl1.Children.Add(this.btnCancel);
            this.uiElementPanelControl1.Children.Add(this.uiGridPanel1);
            this.uiElementPanelControl1.Location = new Point(0, 210);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new Size(240, 83);
            this.uiElementPanelControl1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Black;
            this.btnCancel.Image = (Image)wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new UIMouseEventHandler(this.btnCancel_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Thickness(0, 1, 0, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add(this.l_Count, 1, 0);
            this.uiGridPanel1.Children.Add(this.l_Volume, 1, 1);
            this.uiGridPanel1.Columns.Add(new GridLinePosition(60D, GridLineValueType.Percent, true));
            this.uiGridPanel1.Columns.Add(new GridLinePosition(40D, GridLineValueType.Percent, true));
            this.uiGridPanel1.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.uiGridPanel1.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 240, 44);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new GridLinePosition(100D, GridLineValueType.Percent, true));
            this.uiGridPanel1.TabIndex = 1;
            // 
            // uiLabel1
            // 
            this.uiLabel1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 140, 17);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "Загальна к-сть., шт:";
            // 
            // uiLabel2
            // 
            this.uiLabel2.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 122, 17);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.Text = "Заг. Об'єм, куб.м:";
            // 
            // l_Count
            // 
            this.l_Count.AutoSize = false;
            this.l_Count.BackColor = Color.Black;
            this.l_Count.ForeColor = Color.White;
            this.l_Count.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 96, 20);
            this.l_Count.Name = "l_Count";
            this.l_Count.TabIndex = 2;
            this.l_Count.Text = "uiLabel3";
            this.l_Count.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // l_Volume
            // 
            this.l_Volume.AutoSize = false;
            this.l_Volume.BackColor = Color.Black;
            this.l_Volume.ForeColor = Color.White;
            this.l_Volume.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 96, 20);
            this.l_Volume.Name = "l_Volume";
            this.l_Volume.TabIndex = 3;
            this.l_Volume.Text = "uiLabel3";
            this.l_Volume.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // violationStyle
            // 
            this.violationStyle.BackColor = Color.Tomato;
            this.violationStyle.Name = "violationStyle";
            // 
            // deletedStyle
            // 
            this.deletedStyle.Font = new Font("Tahoma", 10F, FontStyle.Strikeout);
            this.deletedStyle.Name = "deletedStyle";
            // 
            // wfShowNomenclature
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.label1);
            this.Name = "wfShowNomenclature";
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}

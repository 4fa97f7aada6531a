/*
 * Builds the sawing list of an acceptance document from tag numbers that are scanned or typed.
 * Both input paths parse the tag and pass it to ProcessLabel. ProcessLabel looks up the label,
 * checks it against the document and its plot, and then appends a line with status Saw. Every
 * change replaces theDoc's nomenclature array or plot id, and MyRefresh then rebinds the grid and
 * totals. Cancel clears the lines and the plot, OK closes only when Saw lines exist, and the
 * scanner event is handled only while the form is active.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;


using Resco.Controls.MessageBox;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using Resco.UIElements.Controls;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public class wfSawAcceptForm : Form
    {
    	private UIElementPanelControl panelTop;
    	/// <summary>
    	/// Shows the last scanned or typed tag, and both input paths parse their number from its
    	/// text.
    	/// </summary>
    	private wfUITextBox tb_Scan;
    	private UIElementPanelControl uiElementPanelControl1;
    	private wfUIButton btnCancel;
    	private wfUIButton btnDel;
    	private UILabel l_Count;
    	private UILabel l_Volume;
    	/// <summary>
    	/// Its rows carry the line objects themselves, which the delete button and ProcessLabel
    	/// read back through Row.Data.
    	/// </summary>
    	private SmartGrid smartGrid1;
    	private wfUIButton btnOK;
        private UILabel l_Field;
        private wfAcceptNomenclature[] GetList()
        {
            // Returns only lines marked Saw; an absent or empty list gives an empty array, never
            // null.
            if (theDoc.nomenclature == null) return new wfAcceptNomenclature[0];
            if (theDoc.nomenclature.Length == 0) return new wfAcceptNomenclature[0];

            // Each call builds a new array, but its elements are the same line objects held in
            // theDoc.nomenclature, so grid rows can be matched to them by reference.
            return theDoc.nomenclature.Where((n) => n.status == wfProductionStatus.Saw).ToArray();
        }
        
        /// <summary>
        /// This is the object the caller passed in, so every edit made here stays visible through
        /// the caller's reference.
        /// </summary>
        private wfAccept theDoc = null;
        private bool sorting = false;
        private void MyRefresh()
        {
            wfAcceptNomenclature[] list = GetList();
            // The sorting flag starts false, so the newest tag numbers show first; clicking the
            // tag column header toggles the order.
            smartGrid1.DataSource = sorting ? list.OrderBy((a) => a.number).ToArray() : list.OrderByDescending((a) => a.number).ToArray();
            l_Count.Text = list.Length.ToString();
            // The total is formatted to four decimals, for example 0.125 plus 0.2 shows as 0.3250.
            l_Volume.Text = list.Sum((n) => n.volume).ToString("0.0000");
            l_Field.Text = theDoc.field == null ? "" : theDoc.field.name;
            // Lets the grid and labels repaint before a message box or the next scan blocks the UI
            // thread.
            Application.DoEvents();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The document must be non-null and set before MyRefresh reads it. InitializeComponent
        /// must run first because MyRefresh writes to the grid and labels it creates.
        /// </summary>
        public wfSawAcceptForm(wfAccept doc)
        {
            theDoc = doc;
            InitializeComponent();
            MyRefresh();
        }

        /// <summary>
        /// One handler serves all three buttons and branches on the Name set in
        /// InitializeComponent, so renaming a button there makes its case unreachable.
        /// </summary>
        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnCancel":
                    // Cancel empties every line and unbinds the plot before closing, so the caller
                    // gets a blank document.
                    theDoc.nomenclature = new wfAcceptNomenclature[0];
                    theDoc.field_id = -1;
                    // DialogResult lets a caller of ShowDialog tell Cancel from OK after the form
                    // closes.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
                case "btnOK":
                    // OK is refused while no Saw lines exist.
                    if (GetList().Length > 0)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else MessageBoxEx.Show("Заповнiть документ, будь ласка.");
                    break;
                case "btnDel":
                    // An index of -1 means no row is selected. Header rows and rows without a line
                    // object are ignored.
                    if (smartGrid1.ActiveRowIndex > -1)
                    {
                        Row current_row = smartGrid1.Rows[smartGrid1.ActiveRowIndex];

                        if (!current_row.IsHeader && (current_row.Data is wfAcceptNomenclature))
                        {
                            wfAcceptNomenclature doc_line = (wfAcceptNomenclature)current_row.Data;
                            // Deletion is by tag number, not by line, so every line of the
                            // document with this number is removed, including lines whose status
                            // is not Saw.
                            theDoc.nomenclature = theDoc.nomenclature.Where((n) => n.number != doc_line.number ).ToArray();
                            // The selection is cleared before MyRefresh rebinds the grid, so no
                            // row stays selected after the deletion.
                            smartGrid1.ActiveRowIndex = -1;

                            // Once no Saw lines remain, the plot binding is released so the next
                            // scanned tag can set a new plot.
                            if (GetList().Length == 0) theDoc.field_id = -1;

                            MyRefresh();
                        }
                    }
                    break;
            }
        }

        private void smartGrid1_HeaderClick(object sender, CellEventArgs e)
        {
            // Among this grid's columns only column2, bound to str_number, passes the test below.
            // The sort still uses the numeric number property, so tags 12 and 100 come out as 12
            // first in ascending order.
            Column column = e.Cell.Column;
            // The number column toggles sort order; any other header switches that column between
            // DataFill and Fill widths.
            if (column.DataMember.EndsWith("number"))
            {
                sorting = !sorting;
                this.MyRefresh();
            }
            else
            {
                if (column.AutoSizeColumnMode == AutoSizeColumnMode.DataFill)
                    column.AutoSizeColumnMode = AutoSizeColumnMode.Fill;
                else column.AutoSizeColumnMode = AutoSizeColumnMode.DataFill;
            }
        }

        /// <summary>
        /// Runs from the scanner manager's event. The scan goes into tb_Scan before parsing, so the
        /// box shows it even when it is rejected, and the vibration happens before any check.
        /// </summary>
        public void BarcodeEventHandler()
        {
            tb_Scan.Text = wfScannerManager.LastBarcode;

            wfDeviceManager.Vibrate(500);
            long l_id = 0;
            try
            {
                // A scan that is not a whole number is dropped silently after the vibration.
                l_id = long.Parse(tb_Scan.Text);
            }
            catch
            {
                return;
            }

            ProcessLabel(l_id);
        }
        /// <summary>
        /// A new tag must pass, in order, the registry lookup, the Package check on its last
        /// not-removed child, the document's CheckLabel and the plot match. Each rejection returns
        /// before this method changes the document.
        /// </summary>
        private void ProcessLabel(long label_id)
        {
            // A tag already in the list is not added twice; the loop below only moves the
            // selection to its row.
            wfAcceptNomenclature an = GetList().FirstOrDefault((n) => n.number == label_id);
            if (an == null)
            {
                bool fetchRequested;
                wfLabelRegistry label = wfLabelRegistry.FindLabel(label_id, out fetchRequested);
                if (label == null || label.labels.Length == 0)
                {
                    // The message is shown only when FindLabel sets fetchRequested; otherwise the tag is
                    // ignored without a notice.
                    if (fetchRequested) MessageBoxEx.Show("Бирку за № " + label_id.ToString("D9") + " не знайдено в базi даних КПК.");
                    return;
                }
                if (label.GetLastNotRemovedChild().AccountingTypeEnum == wfTypeProduction.Package)
                {
                    MessageBoxEx.Show("Операція не підтримується для партії");
                    return;
                }

                string message;
                // An empty or null message means the label is rejected without a notice.
                if (!theDoc.CheckLabel(label, out message))
                {
                    if (message != null && message != "") MessageBoxEx.Show(message);
                    return;
                }
                // The first accepted tag fixes the document's plot; a negative field_id means no
                // plot is bound yet.
                if (theDoc.field_id < 0) theDoc.field_id = label.field_id;
                else if (label.field_id != theDoc.field_id)
                {
                    // D9 pads the tag to nine digits, so 12345 is shown as 000012345.
                    MessageBoxEx.Show("Неможливо додати! Бирка № " + label_id.ToString("D9") + " з іншої ділянки.");
                    return;
                }

                // With line_no values 1, 2 and 5 the new line gets 6, and with an empty array it
                // gets 1.
                int ln = 1;
                // Line numbers continue from the highest existing line_no across all lines, not
                // only Saw lines, so numbers never repeat even after deletions leave gaps.
                if (theDoc.nomenclature.Length > 0) ln = theDoc.nomenclature.Max((n) => n.line_no) + 1;

                // The newest registry record of the label is used for the line's data.
                an = new wfAcceptNomenclature(theDoc.id, ln, label.labels.OrderByDescending((lrc) => lrc.reg_datetime).FirstOrDefault());
                // Without the Saw status GetList would filter the new line out, and it would not
                // appear in the grid, the count or the volume.
                an.status = wfProductionStatus.Saw;

                // Arrays have a fixed length, so the lines are copied to a list, extended and
                // stored back as a new array.
                List<wfAcceptNomenclature> ds = theDoc.nomenclature.ToList<wfAcceptNomenclature>();
                ds.Add(an);
                theDoc.nomenclature = ds.ToArray();


                MyRefresh();
            }

            // Rows are matched by reference, so this works only because MyRefresh rebinds the grid
            // to the same objects returned by GetList.
            for (int i = 0; i < smartGrid1.Rows.Count; i++)
            {
                if (System.Object.ReferenceEquals(smartGrid1.Rows[i].Data, an))
                {
                    smartGrid1.ActiveRowIndex = i;
                    break;
                }
            }

        }

        /// <summary>
        /// Selecting the whole text lets the next typed number replace the previous tag.
        /// </summary>
        private void tb_Scan_Click(object sender, UIMouseEventArgs e)
        {
            tb_Scan.SelectionStart = 0;
            tb_Scan.SelectionLength = tb_Scan.Text.Length;
        }

        private void tb_Scan_KeyDown(object sender, KeyEventArgs e)
        {
            // Both operands test the same key, so only Enter triggers processing.
            if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Enter))
            {
                // Uses the same parse-or-drop rule as the scanner path, without the vibration.
                long l_id = 0;
                try
                {
                    l_id = long.Parse(tb_Scan.Text);
                }
                catch
                { return; }
                ProcessLabel(l_id);
            }
        }

        private void Form_Activated(object sender, EventArgs e)
        {
            // The handler is attached on every activation and detached on deactivation, so it is
            // subscribed only while this form is active.
            wfScannerManager.Init.Invoke();
            wfScannerManager.OnGotBarcodeEvent += new Action(this.BarcodeEventHandler);
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            // Removing with a new delegate works because delegates for the same method and target
            // compare equal.
            wfScannerManager.OnGotBarcodeEvent -= new Action(this.BarcodeEventHandler);
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240-pixel-wide screen. panelTop holds the title, the tag box and the plot
        /// label, and the grid sits below it. The bottom panel holds the count and volume totals
        /// and the three buttons. Grid columns bind by property name to members of
        /// wfAcceptNomenclature, and the Name given to each button is the key btn_Click switches
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
        	this.l_Count = new Resco.UIElements.UILabel();
        	this.l_Volume = new Resco.UIElements.UILabel();
        	this.panelTop = new Resco.UIElements.Controls.UIElementPanelControl();
        	this.tb_Scan = new DalvaTix.AppForestry.wfResco.wfUITextBox();
        	this.l_Field = new Resco.UIElements.UILabel();
        	this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
        	this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
        	this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
        	this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
        	this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
        	Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
        	Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
        	Resco.UIElements.UIGridPanel uiGridPanel1 = new Resco.UIElements.UIGridPanel();
        	Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
        	Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
        	Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column5 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column6 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column7 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column8 = new Resco.Controls.SmartGrid.Column();
        	Resco.Controls.SmartGrid.Column column10 = new Resco.Controls.SmartGrid.Column();
        	this.panelTop.SuspendElementLayout();
        	this.uiElementPanelControl1.SuspendElementLayout();
        	this.SuspendLayout();
        	// 
        	// uiLabel1
        	// 
        	uiLabel1.AutoSize = false;
        	uiLabel1.BackColor = System.Drawing.Color.Black;
        	uiLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        	uiLabel1.ForeColor = System.Drawing.Color.White;
        	uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 15);
        	uiLabel1.Name = "uiLabel1";
        	uiLabel1.Text = "РОЗКРЯЖУВАННЯ";
        	uiLabel1.TextAlignment = Resco.Drawing.Alignment.Middle;
        	// 
        	// uiLabel4
        	// 
        	uiLabel4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        	uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 4, 19, 0, 0, 57, 20);
        	uiLabel4.Name = "uiLabel4";
        	uiLabel4.TabIndex = 5;
        	uiLabel4.Text = "Бирка:";
        	// 
        	// uiGridPanel1
        	// 
        	uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(1, 1, 1, 1);
        	uiGridPanel1.Children.Add(uiLabel5, 0, 0);
        	uiGridPanel1.Children.Add(uiLabel6, 0, 1);
        	uiGridPanel1.Children.Add(this.l_Count, 1, 0);
        	uiGridPanel1.Children.Add(this.l_Volume, 1, 1);
        	uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(60, Resco.UIElements.GridLineValueType.Relative, true));
        	uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(40, Resco.UIElements.GridLineValueType.Relative, true));
        	uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 48, 240, 46);
        	uiGridPanel1.Name = "uiGridPanel1";
        	uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Relative, true));
        	uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Relative, true));
        	uiGridPanel1.TabIndex = 2;
        	// 
        	// uiLabel5
        	// 
        	uiLabel5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        	uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 140, 17);
        	uiLabel5.Name = "uiLabel5";
        	uiLabel5.Text = "Загальна к-сть, шт.:";
        	// 
        	// uiLabel6
        	// 
        	uiLabel6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        	uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 120, 17);
        	uiLabel6.Name = "uiLabel6";
        	uiLabel6.TabIndex = 1;
        	uiLabel6.Text = "Заг. об\'єм, куб.м:";
        	// 
        	// l_Count
        	// 
        	this.l_Count.AutoSize = false;
        	this.l_Count.BackColor = System.Drawing.Color.Black;
        	this.l_Count.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        	this.l_Count.ForeColor = System.Drawing.Color.White;
        	this.l_Count.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 94, 21);
        	this.l_Count.Name = "l_Count";
        	this.l_Count.TabIndex = 2;
        	this.l_Count.TextAlignment = Resco.Drawing.Alignment.Middle;
        	// 
        	// l_Volume
        	// 
        	this.l_Volume.AutoSize = false;
        	this.l_Volume.BackColor = System.Drawing.Color.Black;
        	this.l_Volume.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        	this.l_Volume.ForeColor = System.Drawing.Color.White;
        	this.l_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 94, 21);
        	this.l_Volume.Name = "l_Volume";
        	this.l_Volume.TabIndex = 3;
        	this.l_Volume.TextAlignment = Resco.Drawing.Alignment.Middle;
        	// 
        	// column1
        	// 
        	column1.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column1.DataMember = "line_no";
        	column1.HeaderText = "№";
        	column1.Name = "column1";
        	column1.Width = 25;
        	// 
        	// column2
        	// 
        	column2.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DataFill;
        	column2.DataMember = "str_number";
        	column2.HeaderText = "Бирка";
        	column2.MinimumWidth = 50;
        	column2.Name = "column2";
        	column2.Width = 50;
        	// 
        	// column3
        	// 
        	column3.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DataFill;
        	column3.DataMember = "production";
        	column3.HeaderText = "Сортим.";
        	column3.MinimumWidth = 60;
        	column3.Name = "column3";
        	column3.Width = 60;
        	// 
        	// column4
        	// 
        	column4.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column4.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DataFill;
        	column4.DataMember = "breed";
        	column4.HeaderText = "Порода";
        	column4.MinimumWidth = 60;
        	column4.Name = "column4";
        	column4.Width = 60;
        	// 
        	// column5
        	// 
        	column5.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column5.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
        	column5.DataMember = "diameter";
        	column5.HeaderText = "D, см";
        	column5.MinimumWidth = 40;
        	column5.Name = "column5";
        	column5.Width = 40;
        	// 
        	// column6
        	// 
        	column6.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column6.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
        	column6.DataMember = "length";
        	column6.HeaderText = "L, м";
        	column6.MinimumWidth = 32;
        	column6.Name = "column6";
        	column6.Width = 32;
        	// 
        	// column7
        	// 
        	column7.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column7.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
        	column7.DataMember = "height";
        	column7.HeaderText = "H, м";
        	column7.MinimumWidth = 32;
        	column7.Name = "column7";
        	column7.Width = 34;
        	// 
        	// column8
        	// 
        	column8.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column8.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
        	column8.DataMember = "width";
        	column8.HeaderText = "W, м";
        	column8.MinimumWidth = 32;
        	column8.Name = "column8";
        	column8.Width = 37;
        	// 
        	// column10
        	// 
        	column10.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
        	column10.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
        	column10.DataMember = "volume";
        	column10.HeaderText = "V, м3";
        	column10.MinimumWidth = 40;
        	column10.Name = "column10";
        	column10.Width = 40;
        	// 
        	// panelTop
        	// 
        	this.panelTop.Children.Add(uiLabel1);
        	this.panelTop.Children.Add(uiLabel4);
        	this.panelTop.Children.Add(this.tb_Scan);
        	this.panelTop.Children.Add(this.l_Field);
        	this.panelTop.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        	this.panelTop.Name = "panelTop";
        	this.panelTop.Size = new System.Drawing.Size(240, 63);
        	this.panelTop.TabIndex = 3;
        	// 
        	// tb_Scan
        	// 
        	this.tb_Scan.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Disabled;
        	this.tb_Scan.BackColor = System.Drawing.Color.Black;
        	this.tb_Scan.CaretColor = System.Drawing.Color.White;
        	this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
        	this.tb_Scan.ForeColor = System.Drawing.Color.White;
        	this.tb_Scan.IsNumeric = true;
        	this.tb_Scan.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 18, 4, 0, 174, 25);
        	this.tb_Scan.Name = "tb_Scan";
        	this.tb_Scan.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
        	this.tb_Scan.TabIndex = 6;
        	this.tb_Scan.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Scan_Click);
        	this.tb_Scan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Scan_KeyDown);
        	// 
        	// l_Field
        	// 
        	this.l_Field.AutoSize = false;
        	this.l_Field.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 240, 20);
        	this.l_Field.Name = "l_Field";
        	this.l_Field.Padding = new Resco.UIElements.Thickness(5, 0, 0, 0);
        	this.l_Field.TabIndex = 7;
        	this.l_Field.TextFormat = "Ділянка: {0}";
        	// 
        	// uiElementPanelControl1
        	// 
        	this.uiElementPanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        	this.uiElementPanelControl1.Children.Add(this.btnCancel);
        	this.uiElementPanelControl1.Children.Add(this.btnDel);
        	this.uiElementPanelControl1.Children.Add(uiGridPanel1);
        	this.uiElementPanelControl1.Children.Add(this.btnOK);
        	this.uiElementPanelControl1.Location = new System.Drawing.Point(0, 203);
        	this.uiElementPanelControl1.Name = "uiElementPanelControl1";
        	this.uiElementPanelControl1.Size = new System.Drawing.Size(240, 90);
        	this.uiElementPanelControl1.TabIndex = 1;
        	// 
        	// btnCancel
        	// 
        	this.btnCancel.BackColor = System.Drawing.Color.Black;
        	this.btnCancel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
        	this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
        	this.btnCancel.Name = "btnCancel";
        	this.btnCancel.TabIndex = 3;
        	this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
        	// 
        	// btnDel
        	// 
        	this.btnDel.BackColor = System.Drawing.Color.Black;
        	this.btnDel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        	this.btnDel.ForeColor = System.Drawing.Color.White;
        	this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 0, 53, 0, 100, 40);
        	this.btnDel.Name = "btnDel";
        	this.btnDel.TabIndex = 1;
        	this.btnDel.Text = "Видалити";
        	this.btnDel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
        	// 
        	// btnOK
        	// 
        	this.btnOK.BackColor = System.Drawing.Color.Black;
        	this.btnOK.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
        	this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 192, 61, 0, 0, 60, 40);
        	this.btnOK.Name = "btnOK";
        	this.btnOK.TabIndex = 4;
        	this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
        	// 
        	// smartGrid1
        	// 
        	this.smartGrid1.Columns.Add(column1);
        	this.smartGrid1.Columns.Add(column2);
        	this.smartGrid1.Columns.Add(column3);
        	this.smartGrid1.Columns.Add(column4);
        	this.smartGrid1.Columns.Add(column5);
        	this.smartGrid1.Columns.Add(column6);
        	this.smartGrid1.Columns.Add(column7);
        	this.smartGrid1.Columns.Add(column8);
        	this.smartGrid1.Columns.Add(column10);
        	this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
        	this.smartGrid1.ForeColor = System.Drawing.Color.Black;
        	this.smartGrid1.FullRowSelect = true;
        	this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        	this.smartGrid1.Location = new System.Drawing.Point(0, 65);
        	this.smartGrid1.Name = "smartGrid1";
        	this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
        	this.smartGrid1.SelectionForeColor = System.Drawing.Color.White;
        	this.smartGrid1.Size = new System.Drawing.Size(240, 140);
        	this.smartGrid1.TabIndex = 2;
        	this.smartGrid1.Text = "smartGrid1";
        	this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_HeaderClick);
        	// 
        	// wfSawAcceptForm
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        	this.AutoScroll = true;
        	this.ClientSize = new System.Drawing.Size(240, 294);
        	this.Controls.Add(this.smartGrid1);
        	this.Controls.Add(this.uiElementPanelControl1);
        	this.Controls.Add(this.panelTop);
        	this.Name = "wfSawAcceptForm";
        	this.Activated += new System.EventHandler(this.Form_Activated);
        	this.Deactivate += new System.EventHandler(this.Form_Deactivate);
        	this.panelTop.ResumeElementLayout(false);
        	this.uiElementPanelControl1.ResumeElementLayout(false);
        	this.ResumeLayout(false);

        }
    }
}

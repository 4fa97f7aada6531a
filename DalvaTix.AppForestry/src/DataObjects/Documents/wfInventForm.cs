/*
 * Edits one wfInvent document on a small form: its lines, held in _theDoc.nomenclature, are listed
 * in a grid and totalled, and new lines come from tag numbers typed into tb_Scan or read by the
 * scanner. Both input paths parse the text to a long and pass it to ProcessLabel. ProcessLabel
 * either selects a line already present or looks the tag up in the registry, checks it against the
 * document, and then adds one line or fills the whole document. A grid cell click opens a line
 * editor. Its result marks the line changed and saves it, or, for QualityChange, restores the line
 * from the registry. Every change ends in MyRefresh, which rebuilds the grid from the array and
 * recomputes the totals, and scanner events reach the form only between Activated and Deactivate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.Objects.Enumerations;
using Resco.Controls.MessageBox;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// The caller reads DialogResult: OK is set only after the follow-on wfInventPeopleForm
    /// confirms, and Cancel is set by the back button.
    /// </summary>
    public class wfInventForm : Form
    {
        private Resco.UIElements.Controls.UIElementPanelControl pnlTop;
        private Resco.UIElements.Controls.UIElementPanelControl pnlBottom;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnDel;
        private Resco.UIElements.UILabel l_Volume;
        private Resco.UIElements.UILabel l_Count;
        private DalvaTix.AppForestry.wfResco.wfUITextBox tb_Scan;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid;
        /// <summary>
        /// Gray-background, white-text style that smartGrid1_CustomizeCell gives to changed rows;
        /// it is registered in smartGrid.Styles so the grid can use it.
        /// </summary>
        private Resco.Controls.SmartGrid.Style changedStyle;
        private Resco.UIElements.UILabel l_Caption;
        private Resco.UIElements.UILabel l_Date;
        private Resco.UIElements.UILabel l_BaseDoc;
        private Resco.UIElements.UILabel uiLabel2;
        private Resco.Controls.SmartGrid.Column columnR;
        private Resco.Controls.SmartGrid.Column columnH;
        private Resco.Controls.SmartGrid.Column columnW;
        private Resco.Controls.SmartGrid.Column columnK;
        private Resco.Controls.SmartGrid.Column columnPriceGroup;

        private IContainer components = null;
        /// <summary>
        /// The document being edited. Its nomenclature array is the single source for the grid, the
        /// totals and tag lookups, and a delete replaces the array rather than resizing it.
        /// </summary>
        private readonly wfInvent _theDoc;
        /// <summary>
        /// Flipped by a click on the tag or line-number header and read only by MyRefresh.
        /// </summary>
        private bool _sorting;
        /// <summary>
        /// Starts true, so the first accepted scan asks how to add the tag. It is set false for
        /// good once the user picks the third choice, and nothing in this form sets it back.
        /// </summary>
        private bool _askUser = true;

        /// <summary>
        /// Frees the designer container when disposing, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_Caption = new Resco.UIElements.UILabel();
            this.columnH = new Resco.Controls.SmartGrid.Column();
            this.columnW = new Resco.Controls.SmartGrid.Column();
            this.columnK = new Resco.Controls.SmartGrid.Column();
            this.columnR = new Resco.Controls.SmartGrid.Column();
            this.pnlTop = new Resco.UIElements.Controls.UIElementPanelControl();
            this.tb_Scan = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.l_Date = new Resco.UIElements.UILabel();
            this.l_BaseDoc = new Resco.UIElements.UILabel();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.pnlBottom = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.l_Volume = new Resco.UIElements.UILabel();
            this.l_Count = new Resco.UIElements.UILabel();
            this.smartGrid = new Resco.Controls.SmartGrid.SmartGrid();
            this.changedStyle = new Resco.Controls.SmartGrid.Style();
            this.columnPriceGroup = new Resco.Controls.SmartGrid.Column();
            Resco.UIElements.UILabel uiLabel3;
            Resco.UIElements.UILabel uiLabel4;
            Resco.UIElements.UILabel uiLabel5;
            Resco.Controls.SmartGrid.Column columnLineNo;
            Resco.Controls.SmartGrid.Column columnBarcode;
            Resco.Controls.SmartGrid.Column columnProduction;
            Resco.Controls.SmartGrid.Column columnNomenclature;
            Resco.Controls.SmartGrid.Column columnSort;
            Resco.Controls.SmartGrid.Column columnDiameter;
            Resco.Controls.SmartGrid.Column columnLength;
            Resco.Controls.SmartGrid.Column columnVolume;
            Resco.UIElements.UILabel uiLabel1;
            uiLabel3 = new Resco.UIElements.UILabel();
            uiLabel4 = new Resco.UIElements.UILabel();
            uiLabel5 = new Resco.UIElements.UILabel();
            columnLineNo = new Resco.Controls.SmartGrid.Column();
            columnBarcode = new Resco.Controls.SmartGrid.Column();
            columnProduction = new Resco.Controls.SmartGrid.Column();
            columnNomenclature = new Resco.Controls.SmartGrid.Column();
            columnSort = new Resco.Controls.SmartGrid.Column();
            columnDiameter = new Resco.Controls.SmartGrid.Column();
            columnLength = new Resco.Controls.SmartGrid.Column();
            columnVolume = new Resco.Controls.SmartGrid.Column();
            uiLabel1 = new Resco.UIElements.UILabel();
            this.pnlTop.SuspendElementLayout();
            this.pnlBottom.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 25, 0, 0, 43, 120, 17);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.TabIndex = 3;
            uiLabel3.Text = "Заг. об'єм, куб.м:";
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 5, 0, 0, 61, 140, 17);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 4;
            uiLabel4.Text = "Загальна к-сть, шт.:";
            // 
            // uiLabel5
            // 
            uiLabel5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 18, 26, 0, 0, 51, 20);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.TabIndex = 4;
            uiLabel5.Text = "Бирка";
            // 
            // columnLineNo
            // 
            columnLineNo.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnLineNo.CustomizeCells = true;
            columnLineNo.DataMember = "line_no";
            columnLineNo.HeaderText = "№";
            columnLineNo.Name = "column1";
            columnLineNo.Width = 25;
            // 
            // columnBarcode
            // 
            columnBarcode.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnBarcode.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            columnBarcode.CustomizeCells = true;
            columnBarcode.DataMember = "str_number";
            columnBarcode.HeaderText = "Бирка";
            columnBarcode.MinimumWidth = 50;
            columnBarcode.Name = "column2";
            columnBarcode.Width = 50;
            // 
            // columnProduction
            // 
            columnProduction.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnProduction.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            columnProduction.CustomizeCells = true;
            columnProduction.DataMember = "production";
            columnProduction.HeaderText = "Сортим.";
            columnProduction.MinimumWidth = 60;
            columnProduction.Name = "column3";
            columnProduction.Width = 60;
            // 
            // columnNomenclature
            // 
            columnNomenclature.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnNomenclature.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            columnNomenclature.CustomizeCells = true;
            columnNomenclature.DataMember = "breed";
            columnNomenclature.HeaderText = "Порода";
            columnNomenclature.MinimumWidth = 60;
            columnNomenclature.Name = "column4";
            columnNomenclature.Width = 60;
            // 
            // columnSort
            // 
            columnSort.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnSort.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            columnSort.CustomizeCells = true;
            columnSort.DataMember = "sort";
            columnSort.HeaderText = "Кл.як.";
            columnSort.MinimumWidth = 38;
            columnSort.Name = "columnS";
            columnSort.Width = 38;
            // 
            // columnDiameter
            // 
            columnDiameter.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnDiameter.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            columnDiameter.CustomizeCells = true;
            columnDiameter.DataMember = "diameter";
            columnDiameter.HeaderText = "D, см";
            columnDiameter.MinimumWidth = 40;
            columnDiameter.Name = "columnD";
            columnDiameter.Width = 40;
            // 
            // columnLength
            // 
            columnLength.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnLength.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            columnLength.CustomizeCells = true;
            columnLength.DataMember = "length";
            columnLength.HeaderText = "L, м";
            columnLength.MinimumWidth = 32;
            columnLength.Name = "columnL";
            columnLength.Width = 32;
            // 
            // columnVolume
            // 
            columnVolume.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            columnVolume.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            columnVolume.CustomizeCells = true;
            columnVolume.DataMember = "volume";
            columnVolume.HeaderText = "V, м3";
            columnVolume.MinimumWidth = 40;
            columnVolume.Name = "columnV";
            columnVolume.Width = 40;
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 5, 0, 0, 0, 20, 30);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 7;
            uiLabel1.Text = "СП\r\n№:";
            // 
            // l_Caption
            // 
            this.l_Caption.AutoSize = false;
            this.l_Caption.BackColor = System.Drawing.Color.Black;
            this.l_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l_Caption.ForeColor = System.Drawing.Color.White;
            this.l_Caption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
            this.l_Caption.Name = "l_Caption";
            this.l_Caption.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // columnH
            // 
            this.columnH.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            this.columnH.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            this.columnH.CustomizeCells = true;
            this.columnH.DataMember = "height";
            this.columnH.HeaderText = "H, м";
            this.columnH.MinimumWidth = 34;
            this.columnH.Name = "columnH";
            this.columnH.Width = 34;
            // 
            // columnW
            // 
            this.columnW.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            this.columnW.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            this.columnW.CustomizeCells = true;
            this.columnW.DataMember = "width";
            this.columnW.HeaderText = "W, м";
            this.columnW.MinimumWidth = 37;
            this.columnW.Name = "columnW";
            this.columnW.Width = 37;
            // 
            // columnK
            // 
            this.columnK.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            this.columnK.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            this.columnK.CustomizeCells = true;
            this.columnK.DataMember = "koef";
            this.columnK.HeaderText = "K";
            this.columnK.MinimumWidth = 20;
            this.columnK.Name = "columnK";
            this.columnK.Width = 20;
            // 
            // columnR
            // 
            this.columnR.Alignment = Resco.Controls.SmartGrid.Alignment.Center;
            this.columnR.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            this.columnR.CustomizeCells = true;
            this.columnR.DataMember = "height_class";
            this.columnR.HeaderText = "Розряд";
            this.columnR.MinimumWidth = 55;
            this.columnR.Name = "columnR";
            this.columnR.Width = 55;
            // 
            // pnlTop
            // 
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTop.Children.Add(this.l_Caption);
            this.pnlTop.Children.Add(uiLabel5);
            this.pnlTop.Children.Add(this.tb_Scan);
            this.pnlTop.Children.Add(this.l_Date);
            this.pnlTop.Children.Add(this.l_BaseDoc);
            this.pnlTop.Children.Add(uiLabel1);
            this.pnlTop.Children.Add(this.uiLabel2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(240, 78);
            this.pnlTop.TabIndex = 2;
            // 
            // tb_Scan
            // 
            this.tb_Scan.BackColor = System.Drawing.Color.Black;
            this.tb_Scan.CaretColor = System.Drawing.Color.White;
            this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.tb_Scan.ForeColor = System.Drawing.Color.White;
            this.tb_Scan.IsNumeric = true;
            this.tb_Scan.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 74, 23, 0, 0, 147, 25);
            this.tb_Scan.Name = "tb_Scan";
            this.tb_Scan.TabIndex = 2;
            this.tb_Scan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Scan_KeyDown);
            this.tb_Scan.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Scan_Click);
            // 
            // l_Date
            // 
            this.l_Date.AutoSize = false;
            this.l_Date.BackColor = System.Drawing.Color.Black;
            this.l_Date.Font = new System.Drawing.Font("Tahoma", 9F);
            this.l_Date.ForeColor = System.Drawing.Color.White;
            this.l_Date.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 5, 7, 69, 15);
            this.l_Date.Name = "l_Date";
            this.l_Date.TabIndex = 5;
            this.l_Date.Tag = "";
            this.l_Date.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // l_BaseDoc
            // 
            this.l_BaseDoc.AutoSize = false;
            this.l_BaseDoc.BackColor = System.Drawing.Color.Black;
            this.l_BaseDoc.Font = new System.Drawing.Font("Tahoma", 9F);
            this.l_BaseDoc.ForeColor = System.Drawing.Color.White;
            this.l_BaseDoc.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 27, 0, 0, 7, 112, 15);
            this.l_BaseDoc.Name = "l_BaseDoc";
            this.l_BaseDoc.TabIndex = 6;
            this.l_BaseDoc.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel2
            // 
            this.uiLabel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 77, 7, 19, 15);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 8;
            this.uiLabel2.Text = "вiд";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBottom.Children.Add(this.btnCancel);
            this.pnlBottom.Children.Add(this.btnOK);
            this.pnlBottom.Children.Add(this.btnDel);
            this.pnlBottom.Children.Add(uiLabel3);
            this.pnlBottom.Children.Add(uiLabel4);
            this.pnlBottom.Children.Add(this.l_Volume);
            this.pnlBottom.Children.Add(this.l_Count);
            this.pnlBottom.Location = new System.Drawing.Point(0, 211);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(240, 82);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Black;
            this.btnDel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 70, 2, 70, 2, 100, 40);
            this.btnDel.Name = "btnDel";
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "Видалити";
            this.btnDel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // l_Volume
            // 
            this.l_Volume.AutoSize = false;
            this.l_Volume.BackColor = System.Drawing.Color.Black;
            this.l_Volume.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l_Volume.ForeColor = System.Drawing.Color.White;
            this.l_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 173, 0, 5, 43, 90, 17);
            this.l_Volume.Name = "l_Volume";
            this.l_Volume.TabIndex = 5;
            this.l_Volume.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // l_Count
            // 
            this.l_Count.AutoSize = false;
            this.l_Count.BackColor = System.Drawing.Color.Black;
            this.l_Count.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l_Count.ForeColor = System.Drawing.Color.White;
            this.l_Count.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 162, 0, 5, 62, 90, 17);
            this.l_Count.Name = "l_Count";
            this.l_Count.TabIndex = 6;
            this.l_Count.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // smartGrid
            // 
            this.smartGrid.Columns.Add(columnLineNo);
            this.smartGrid.Columns.Add(columnBarcode);
            this.smartGrid.Columns.Add(columnProduction);
            this.smartGrid.Columns.Add(columnNomenclature);
            this.smartGrid.Columns.Add(columnSort);
            this.smartGrid.Columns.Add(columnDiameter);
            this.smartGrid.Columns.Add(this.columnPriceGroup);
            this.smartGrid.Columns.Add(columnLength);
            this.smartGrid.Columns.Add(this.columnR);
            this.smartGrid.Columns.Add(this.columnH);
            this.smartGrid.Columns.Add(this.columnW);
            this.smartGrid.Columns.Add(this.columnK);
            this.smartGrid.Columns.Add(columnVolume);
            this.smartGrid.Font = new System.Drawing.Font("Tahoma", 10F);
            this.smartGrid.ForeColor = System.Drawing.Color.Black;
            this.smartGrid.FullRowSelect = true;
            this.smartGrid.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.smartGrid.Location = new System.Drawing.Point(0, 79);
            this.smartGrid.Name = "smartGrid";
            this.smartGrid.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid.SelectionForeColor = System.Drawing.Color.White;
            this.smartGrid.Size = new System.Drawing.Size(240, 136);
            this.smartGrid.Styles.Add(this.changedStyle);
            this.smartGrid.TabIndex = 3;
            this.smartGrid.Text = "smartGrid";
            this.smartGrid.CustomizeCell += new Resco.Controls.SmartGrid.CustomizeCellHandler(this.smartGrid1_CustomizeCell);
            this.smartGrid.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_HeaderClick);
            this.smartGrid.CellClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid_CellClick);
            // 
            // changedStyle
            // 
            this.changedStyle.BackColor = System.Drawing.Color.Gray;
            this.changedStyle.Font = new System.Drawing.Font("Tahoma", 10F);
            this.changedStyle.ForeColor = System.Drawing.Color.White;
            this.changedStyle.Name = "changedStyle";
            // 
            // columnPriceGroup
            // 
            this.columnPriceGroup.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.DisplayedCells;
            this.columnPriceGroup.DataMember = "PriceGroup";
            this.columnPriceGroup.HeaderText = "Гр.Діам.";
            this.columnPriceGroup.MinimumWidth = 45;
            this.columnPriceGroup.Name = "columnPriceGroup";
            this.columnPriceGroup.Width = 70;
            // 
            // wfInventForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.smartGrid);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "wfInventForm";
            this.Deactivate += new System.EventHandler(this.wfInventForm_Deactivate);
            this.Activated += new System.EventHandler(this.wfInventForm_Activated);
            this.pnlTop.ResumeElementLayout(false);
            this.pnlBottom.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The order matters: MyRefresh needs both _theDoc and the grid built by
        /// InitializeComponent, and passing true also fills the base document number and date
        /// labels.
        /// </summary>
        public wfInventForm(wfInvent doc)
        {
            _theDoc = doc;
            InitializeComponent();
            MyRefresh(true);
        }

        /// <summary>
        /// All three buttons share this handler and are told apart by control Name, so a button
        /// whose Name matches no case falls to the default branch and its click does nothing.
        /// </summary>
        void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            switch ((sender as wfUIButton).Name)
            {
                case "btnCancel":
                    // A document left with no lines is deleted on cancel.
                    if (_theDoc.nomenclature.Length == 0)
                        _theDoc.Delete();
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                case "btnDel":
                    if (smartGrid.ActiveRowIndex > -1)
                    {
                        Row row = smartGrid.Rows[smartGrid.ActiveRowIndex];
                        // Header rows and rows whose Data is not a document line are left alone,
                        // so only a real line can be deleted.
                        if (!(row.IsHeader || !(row.Data is wfInventNomenclature)))
                        {
                            var docLine = (wfInventNomenclature)row.Data;
                            // The line leaves the in-memory array before the stored row is
                            // deleted, so the refresh below no longer lists it. ActiveRowIndex is
                            // reset first so MyRefresh does not try to restore a removed line.
                            _theDoc.nomenclature = _theDoc.nomenclature.Where(n => n.number != docLine.number).ToArray();
                            docLine.Delete();
                            smartGrid.ActiveRowIndex = -1;
                            MyRefresh(false);
                        }
                    }
                    break;
                case "btnOK":
                    // Close with OK only if the next form confirms. Otherwise this form stays open
                    // with its data unchanged.
                    var frm = new wfInventPeopleForm(_theDoc);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    // Disposed in both outcomes, since a form shown with ShowDialog is not
                    // disposed by closing it.
                    frm.Dispose();
                    break;
                default:
                    return;
            }
        }

        void smartGrid1_HeaderClick(object sender, CellEventArgs e)
        {
            Column column = e.Cell.Column;

            // Clicking the tag or line-number header flips the sort order. Any other header
            // toggles that column between Fill and Header widths.
            if (column.DataMember == "str_number" ||
                column.DataMember == "line_no")
            {
                _sorting = !_sorting;
                MyRefresh(false);
            }
            else
            {
                // Only the column's width behaviour changes here. Row order is untouched, so no
                // refresh is needed.
                column.AutoSizeColumnMode = column.AutoSizeColumnMode == Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill ?
                    AutoSizeColumnMode.Header : AutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// Rebuilds the grid and the bottom totals from _theDoc.nomenclature. updateBaseDocInfo is
        /// true only from the constructor and after a tag is added, so deletes, sort changes and
        /// line edits leave the base-document labels alone.
        /// </summary>
        void MyRefresh(bool updateBaseDocInfo)
        {
            // The active line is remembered by its number, not its row index. Rebuilding
            // DataSource reorders the rows, so the same line is found again after the refresh. If
            // it was removed, nothing is selected.
            long number = -1;
            if (smartGrid.ActiveRowIndex > -1)
                number = ((wfInventNomenclature)smartGrid.Rows[smartGrid.ActiveRowIndex].Data).number;

            // _sorting true lists lines by number ascending; the default false lists them
            // descending.
            smartGrid.DataSource = _sorting ?
                _theDoc.nomenclature.OrderBy(r => r.number).ToArray() :
                _theDoc.nomenclature.OrderByDescending(r => r.number).ToArray();

            if (number > -1)
            {
                int i = 0;
                while (i < smartGrid.Rows.Count && ((wfInventNomenclature)smartGrid.Rows[i].Data).number != number)
                    i++;
                if (i < smartGrid.Rows.Count)
                    smartGrid.ActiveRowIndex = i;
            }

            // Redraws the grid with the new data source and selection.
            smartGrid.Refresh();

            // Выводим общую информацию

            wfInventNomenclature[] nomes = new wfInventNomenclature[0];
            // The totals count only changed items. For LabelExchange these are lines whose number
            // differs from old_label; for QualityChange, lines flagged changed. Other types show 0
            // and 0.0000.
            switch (_theDoc.type)
            {
                case wfTypeInvent.LabelExchange:
                    nomes = _theDoc.nomenclature.Where(n => n.number != n.old_label).ToArray();
                    break;
                case wfTypeInvent.QualityChange:
                    nomes = _theDoc.nomenclature.Where(n => n.changed).ToArray();
                    break;
            }

            l_Count.Text = nomes.Length.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Volume is shown with four decimals, e.g. 1.23456 shows as 1.2346.
            l_Volume.Text = nomes.Sum(n => n.volume).ToString("0.0000");
            // The base document fields are filled only when the document has lines, so an empty
            // document leaves them as they are.
            if (_theDoc.nomenclature.Length > 0 && updateBaseDocInfo)
            {
                l_BaseDoc.Text = _theDoc.base_doc_num;
                // base_doc may be null while base_doc_num is set, in which case the date label is
                // blanked.
                l_Date.Text = _theDoc.base_doc != null ? DateTimeHelper.DateTimeFormat(_theDoc.base_doc.docdate) : "";
            }
        }

        /// <summary>
        /// Runs for each cell as the grid customizes it. Only cells of real line rows can be
        /// restyled; header cells and other rows keep the grid's own style.
        /// </summary>
        void smartGrid1_CustomizeCell(object sender, CustomizeCellEventArgs e)
        {
            if (!e.Cell.Row.IsHeader && e.Cell.Row.Data is wfInventNomenclature)
            {
                wfInventNomenclature l = (wfInventNomenclature)e.Cell.Row.Data;
                // Rows shown in changedStyle are those flagged changed or whose tag differs from
                // old_label, whatever the document type.
                if (l.changed || l.old_label != l.number)
                    e.Cell.Style = changedStyle;
            }
        }

        private void wfInventForm_Activated(object sender, EventArgs e)
        {
            // The barcode handler is attached on every activation and detached on deactivation.
            // This keeps scans going only to the active form and avoids a second subscription.
            wfScannerManager.Init();
            wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
        }

        /// <summary>
        /// A modal child form such as the line editor or the people form deactivates this one, so
        /// scans made while those dialogs are open do not reach ProcessLabel here.
        /// </summary>
        private void wfInventForm_Deactivate(object sender, EventArgs e)
        {
            wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        /// <summary>
        /// Selects the whole text on tap, so the next typed number replaces the previous one
        /// instead of being appended to it.
        /// </summary>
        private void tb_Scan_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            tb_Scan.SelectionStart = 0;
            tb_Scan.SelectionLength = tb_Scan.Text.Length;
        }

        /// <summary>
        /// Manual entry path: Enter or Return submits the typed tag, and any other key only edits
        /// the box.
        /// </summary>
        private void tb_Scan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                long labelId;
                try
                {
                    // Text that does not parse as a whole number is ignored without a message.
                    labelId = Int64.Parse(tb_Scan.Text);
                }
                catch
                {
                    return;
                }
                ProcessLabel(labelId);
            }
        }

        /// <summary>
        /// Central handler for a tag number from either input path. A tag already in the document
        /// only moves the selection to its row. An unknown tag is looked up in the registry, which
        /// leads to a message, a refusal for packages, or new lines.
        /// </summary>
        private void ProcessLabel(long labelId)
        {
            bool fetchRequested;

            // Ищем сначала по номенклатуре

            var nome = _theDoc.nomenclature.FirstOrDefault(n => n.number == labelId);
            if (nome == null)
            {
                // FindLabel also returns fetchRequested, which is used only when no record, or a
                // record with no labels, comes back.
                wfLabelRegistry labelBD = wfLabelRegistry.FindLabel(labelId, out fetchRequested);
                if (labelBD == null || labelBD.labels.Length == 0)
                {
                    // With no registry record, the message is shown only when FindLabel reports
                    // the tag as allowed. Otherwise the scan is dropped without a word.
                    if (fetchRequested)
                    {
                        MessageBoxEx.Show(String.Format("Бирку за № {0:D9} не знайдено в базi даних КПК", labelId));
                    }
                    return;
                }
                else if (labelBD.GetLastNotRemovedChild().AccountingTypeEnum == wfTypeProduction.Package)
                {
                    MessageBoxEx.Show(String.Format("Операція не підтримується для партії", labelId));
                    return;
                }
                else
                {
                    string strError;
                    // CheckLabel decides whether the tag may join this document. On false,
                    // strError carries the reason, and an empty reason means the scan is refused
                    // with no message.
                    if (_theDoc.CheckLabel(labelBD, out strError))
                    {
                        int result = 1;
                        // ShowList returns the chosen item's index: 0 adds only the scanned tag, 1
                        // loads the whole document, and 2 does the same as 1 and stops the
                        // question for the life of this form. While _askUser is false, result
                        // stays 1 and every later scan tries FillDoc.
                        if (_askUser)
                        {
                            result = wfMessageBoxEx.ShowList("?", new[] { "Додати ОДНУ бирку", "Завантажити весь документ", "Більше не запитувати" }, 30);
                            _askUser = result != 2;
                        }

                        // Price data is refreshed on every document type except QualityChange.
                        bool updateIdPrices = _theDoc.type != wfTypeInvent.QualityChange;
                        // The single tag is added when the user picked 0, or when FillDoc returns
                        // false. The tag's newest registry record, by reg_datetime, becomes the
                        // new line.
                        if (result == 0 || !_theDoc.FillDoc(labelBD, updateIdPrices))
                        {
                            // For example, if the tag has registry records with reg_datetime t1
                            // earlier than t2, the new line is built from the t2 record.
                            _theDoc.AddNewRow(labelBD.labels.OrderByDescending(lrc => lrc.reg_datetime).FirstOrDefault());
                        }
                        MyRefresh(true);
                        // Scrolls back to the leftmost column so the refreshed grid starts at its
                        // first columns.
                        smartGrid.ScrollHPos = 0;
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(strError))
                            MessageBoxEx.Show(strError);
                    }
                }
            }
            else
            {
                // The row is found by reference because the grid's Data objects are the same
                // instances held in the nomenclature array. The array index cannot be used,
                // because row order depends on _sorting.
                for (int i = 0; i < smartGrid.Rows.Count; i++)
                {
                    if (ReferenceEquals(smartGrid.Rows[i].Data, nome))
                    {
                        smartGrid.ActiveRowIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the line editor for the clicked row. Afterwards it sets and saves the line's
        /// changed flag, or, for a cancelled QualityChange edit, puts back a line rebuilt from the
        /// registry.
        /// </summary>
        private void smartGrid_CellClick(object sender, CellEventArgs e)
        {
            // Header clicks are handled by smartGrid1_HeaderClick. This handler goes on only for
            // data rows, and casts their Data straight to wfInventNomenclature.
            if (e.Cell.Header)
                return;

            var currRow = (wfInventNomenclature)e.Cell.Row.Data;
            wfLabelRegistryChild lrc;
            // A LabelExchange line takes its registry record from old_label, the tag it replaced.
            // Other types look it up by the line's own number.
            if (_theDoc.type == wfTypeInvent.LabelExchange)
            {
                var labels = wfSqlManager.DataStore.Select<wfLabelRegistry>(currRow.old_label).labels;
                lrc = labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
            }
            else
            {
                var labels = wfSqlManager.DataStore.Select<wfLabelRegistry>(currRow.number).labels;
                lrc = labels.OrderByDescending(l => l.reg_datetime).FirstOrDefault();
            }

            // lrc is read before the dialog opens, so it is the baseline for both branches below:
            // the field comparison and the QualityChange rollback.
            var frm = new wfInventLabelForm(_theDoc, currRow);
            if(frm.ShowDialog() == DialogResult.OK)
            {
                // Пересчитываем сортимент, диаметральную группу, измененность
                currRow.SetSort();
                currRow.SetDiameterGroup();
                // For LabelExchange a line always counts as changed once its dialog is confirmed.
                // For other types it counts only if some field differs from the newest registry
                // record lrc. The SetSort and SetDiameterGroup calls come first so that sort_id
                // and diameter_group_id are up to date before they are compared.
                currRow.changed = _theDoc.type == wfTypeInvent.LabelExchange ||
                        currRow.breed_id != lrc.breed_id ||
                        currRow.diameter != lrc.diameter ||
                        currRow.diameter_group_id != lrc.diameter_group_id ||
                        currRow.height != lrc.height ||
                        currRow.height_class_id != lrc.height_class_id ||
                        currRow.koef != lrc.koef ||
                        currRow.length != lrc.length ||
                        currRow.production_id != lrc.production_id ||
                        currRow.sort_id != lrc.sort_id ||
                        currRow.stack_volume != lrc.stack_volume ||
                        currRow.volume != lrc.volume ||
                        currRow.width != lrc.width;

                // For LabelExchange, stored rows with this parent_id and old_label are deleted
                // before the Save below. The Save then writes the edited line back.
                if (_theDoc.type == wfTypeInvent.LabelExchange)
                {
                    // Удаляем данные по обмену для этой бирки
                    wfSqlManager.DataStore.Delete(currRow.GetType(), 
                        new[]
                        {
                            new OpenNETCF.ORM.FilterCondition("parent_id", _theDoc.id),
                            new OpenNETCF.ORM.FilterCondition("old_label", currRow.old_label)
                        });
                }

                // Save runs after changed is set, so the stored row carries the new flag.
                currRow.Save();
            }
            else
            {
                if (_theDoc.type == wfTypeInvent.QualityChange)
                {
                    // Возвращаем назад
                    int i = 0;
                    // The line is found by number in the document array, not by grid row index,
                    // because grid order and array order differ.
                    while (i < _theDoc.nomenclature.Length && _theDoc.nomenclature[i].number != currRow.number)
                        i++;
                    if (i < _theDoc.nomenclature.Length)
                    {
                        // The array slot gets a new line built from lrc with the same parent_id
                        // and line_no, which is saved at once. For example, line_no 4 stays 4 but
                        // takes the registry record's values in place of the edited ones.
                        _theDoc.nomenclature[i] = new wfInventNomenclature(currRow.parent_id, currRow.line_no, lrc);
                        _theDoc.nomenclature[i].Save();
                    }
                }
            }

            // Runs after either branch so the grid shows the replaced object or the new changed
            // style. Passing false keeps the base-document labels as they are.
            MyRefresh(false);
        }

        #region Считывание через сканер штрихкодов

        /// <summary>
        /// Called by the scanner manager while this form is subscribed. It reads the code from
        /// wfScannerManager.LastBarcode, not from an event argument.
        /// </summary>
        public void BarcodeEventHandler()
        {
            // The scanned code is put into the text box first so the user sees what was read, even
            // if it then fails to parse.
            tb_Scan.Text = wfScannerManager.LastBarcode;
            // Vibrates on every read, before parsing, so even a code that is then ignored gives
            // feedback.
            wfDeviceManager.Vibrate(500);

            long labelId;
            try
            {
                // Same parse-and-ignore rule as manual entry: a code with letters, an empty code,
                // or a number too large for a long ends here with no message.
                labelId = long.Parse(tb_Scan.Text);
            }
            catch
            {
                return;
            }
            ProcessLabel(labelId);
        }

        #endregion
    }
}

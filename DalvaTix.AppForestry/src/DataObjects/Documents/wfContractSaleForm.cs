/*
 * Runs the sale document screen on a handheld. The grid shows the document's lines for one
 * accounting type. Lines are added from a scanned or typed label number, priced one by one or per
 * diameter group, deleted, and stack dimensions are edited in a pop-up panel. The Filter setter
 * rebuilds the optional columns and calls MyRefresh, which is the one place that reloads the grid
 * data source and Totals. One ContractProductionService is built in the constructor and shared by
 * the form, the document and the pricing and stack dialogs. The scanner handler is attached only
 * while the form is active. The form closes with OK only from the OK button when every line has a
 * price, or after a batch has been priced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using Resco.Controls.SmartGrid;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Systems.Forms;
using DalvaTix.AppForestry.Systems.Scanner;
using DalvaTix.AppForestry.wfResco;
using Command = Resco.UIElements.UIMouseEventArgs;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// The form works directly on the wfSale passed to the constructor. Line deletes and price
    /// changes are saved as soon as they happen, not when the form closes.
    /// </summary>
    public sealed class wfContractSaleForm : Form
    {
        #region Designer

        /// <summary>
        /// Disposed in Dispose together with the form when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Resco.UIElements.Controls.UIElementPanelControl panelTop;
        private wfUITextBox tb_Scan;
        private Resco.UIElements.Controls.UIElementPanelControl panelBottom;
        private wfUIButton btnType;
        private wfUIButton btnDel;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid;
        private wfUIButton btnOK;
        private Resco.Controls.SmartGrid.Column columnD;
        private Resco.Controls.SmartGrid.Column columnH;
        private Resco.Controls.SmartGrid.Column columnW;
        private Resco.Controls.SmartGrid.Column columnK;
        private Resco.UIElements.UILabel l_Caption;
        private Resco.UIElements.UILabel l_Partner;
        private wfUIButton btnPrice;
        private Resco.Controls.SmartGrid.Column columnPrice;
        private Resco.Controls.SmartGrid.Column columnL;
        private Resco.Controls.SmartGrid.Column columnS;
        private wfTotals Totals;
        private wfStackPanel2 wfStackPanel21;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private Resco.Controls.SmartGrid.Column columnPriceGroup;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.columnL = new Resco.Controls.SmartGrid.Column();
            this.columnS = new Resco.Controls.SmartGrid.Column();
            this.columnPrice = new Resco.Controls.SmartGrid.Column();
            this.l_Caption = new Resco.UIElements.UILabel();
            this.panelTop = new Resco.UIElements.Controls.UIElementPanelControl();
            this.tb_Scan = new wfUITextBox();
            this.l_Partner = new Resco.UIElements.UILabel();
            this.btnPrice = new wfUIButton();
            this.panelBottom = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnType = new wfUIButton();
            this.btnDel = new wfUIButton();
            this.btnOK = new wfUIButton();
            this.Totals = new wfTotals();
            this.smartGrid = new Resco.Controls.SmartGrid.SmartGrid();
            this.columnPriceGroup = new Resco.Controls.SmartGrid.Column();
            this.columnD = new Resco.Controls.SmartGrid.Column();
            this.columnH = new Resco.Controls.SmartGrid.Column();
            this.columnW = new Resco.Controls.SmartGrid.Column();
            this.columnK = new Resco.Controls.SmartGrid.Column();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.wfStackPanel21 = new wfStackPanel2();
            Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
            Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column columnV = new Resco.Controls.SmartGrid.Column();
            this.panelTop.SuspendElementLayout();
            this.panelBottom.SuspendElementLayout();
            this.Totals.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 20, 0, 0, 57, 20);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 5;
            uiLabel4.Text = "Бирка:";
            // 
            // column1
            // 
            column1.Alignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            column1.DataMember = "line_no";
            column1.HeaderText = "№";
            column1.Name = "column1";
            column1.Width = 25;
            // 
            // column2
            // 
            column2.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            column2.DataMember = "str_number";
            column2.HeaderText = "Бирка";
            column2.MinimumWidth = 50;
            column2.Name = "column2";
            column2.Width = 50;
            // 
            // column3
            // 
            column3.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Uniform;
            column3.DataMember = "production";
            column3.HeaderText = "Сортим.";
            column3.MinimumWidth = 60;
            column3.Name = "column3";
            column3.Width = 60;
            // 
            // column4
            // 
            column4.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            column4.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Uniform;
            column4.DataMember = "breed";
            column4.HeaderText = "Порода";
            column4.MinimumWidth = 60;
            column4.Name = "column4";
            column4.Width = 60;
            // 
            // columnV
            // 
            columnV.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            columnV.DataMember = "volume";
            columnV.HeaderText = "V, м3";
            columnV.MinimumWidth = 50;
            columnV.Name = "columnV";
            columnV.Width = 50;
            // 
            // columnL
            // 
            this.columnL.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnL.DataMember = "length";
            this.columnL.HeaderText = "L, м";
            this.columnL.MinimumWidth = 32;
            this.columnL.Name = "columnL";
            this.columnL.Width = 32;
            // 
            // columnS
            // 
            this.columnS.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnS.DataMember = "sort";
            this.columnS.HeaderText = "Кл.Як.";
            this.columnS.MinimumWidth = 38;
            this.columnS.Name = "columnS";
            this.columnS.Width = 38;
            // 
            // columnPrice
            // 
            this.columnPrice.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnPrice.DataMember = "price";
            this.columnPrice.HeaderText = "Цiна";
            this.columnPrice.MinimumWidth = 50;
            this.columnPrice.Name = "columnPrice";
            this.columnPrice.Width = 50;
            // 
            // l_Caption
            // 
            this.l_Caption.AutoSize = false;
            this.l_Caption.BackColor = System.Drawing.Color.Black;
            this.l_Caption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.l_Caption.ForeColor = System.Drawing.Color.White;
            this.l_Caption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 15);
            this.l_Caption.Name = "l_Caption";
            this.l_Caption.Text = "РЕАЛІЗАЦІЯ";
            this.l_Caption.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // panelTop
            // 
            this.panelTop.Children.Add(this.l_Caption);
            this.panelTop.Children.Add(uiLabel4);
            this.panelTop.Children.Add(this.tb_Scan);
            this.panelTop.Children.Add(this.l_Partner);
            this.panelTop.Children.Add(this.btnPrice);
            this.panelTop.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(240, 80);
            this.panelTop.TabIndex = 3;
            // 
            // tb_Scan
            // 
            this.tb_Scan.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.tb_Scan.BackColor = System.Drawing.Color.Black;
            this.tb_Scan.CaretColor = System.Drawing.Color.White;
            this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.tb_Scan.ForeColor = System.Drawing.Color.White;
            this.tb_Scan.IsNumeric = true;
            this.tb_Scan.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 59, 18, 5, 0, 170, 25);
            this.tb_Scan.Name = "tb_Scan";
            this.tb_Scan.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.tb_Scan.TabIndex = 6;
            this.tb_Scan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Scan_KeyDown);
            this.tb_Scan.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Scan_Click);
            // 
            // l_Partner
            // 
            this.l_Partner.AutoSize = false;
            this.l_Partner.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.l_Partner.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 5, 68, 0, 0, 160, 35);
            this.l_Partner.Name = "l_Partner";
            this.l_Partner.TabIndex = 7;
            this.l_Partner.Text = "Покупець: ";
            // 
            // btnPrice
            // 
            this.btnPrice.BackColor = System.Drawing.Color.Black;
            this.btnPrice.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnPrice.ForeColor = System.Drawing.Color.White;
            this.btnPrice.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 144, 73, 5, 0, 65, 35);
            this.btnPrice.Name = "btnPrice";
            this.btnPrice.RoundedCornerRadius = 5;
            this.btnPrice.TabIndex = 8;
            this.btnPrice.Text = "Цiна \r\n/м3";
            this.btnPrice.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.Children.Add(this.btnType);
            this.panelBottom.Children.Add(this.btnDel);
            this.panelBottom.Children.Add(this.btnOK);
            this.panelBottom.Children.Add(this.Totals);
            this.panelBottom.Location = new System.Drawing.Point(0, 180);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(240, 111);
            this.panelBottom.TabIndex = 1;
            // 
            // btnType
            // 
            this.btnType.BackColor = System.Drawing.Color.Black;
            this.btnType.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnType.ForeColor = System.Drawing.Color.White;
            this.btnType.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnType.Name = "btnType";
            this.btnType.TabIndex = 3;
            this.btnType.Text = "Вибip\r\nоблiку";
            this.btnType.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Black;
            this.btnDel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 90, 40);
            this.btnDel.Name = "btnDel";
            this.btnDel.TabIndex = 1;
            this.btnDel.Text = "Видалити";
            this.btnDel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 192, 61, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 4;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // Totals
            // 
            this.Totals.hideWhip = true;
            this.Totals.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 40, 240, 70);
            this.Totals.Name = "Totals";
            this.Totals.TabIndex = 5;
            // 
            // smartGrid
            // 
            this.smartGrid.Columns.Add(column1);
            this.smartGrid.Columns.Add(column2);
            this.smartGrid.Columns.Add(column3);
            this.smartGrid.Columns.Add(column4);
            this.smartGrid.Columns.Add(this.columnPrice);
            this.smartGrid.Columns.Add(columnV);
            this.smartGrid.Columns.Add(this.columnS);
            this.smartGrid.Columns.Add(this.columnL);
            this.smartGrid.Columns.Add(this.columnPriceGroup);
            this.smartGrid.Columns.Add(this.columnD);
            this.smartGrid.Columns.Add(this.columnH);
            this.smartGrid.Columns.Add(this.columnW);
            this.smartGrid.Columns.Add(this.columnK);
            this.smartGrid.ContextMenu = this.contextMenu1;
            this.smartGrid.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.smartGrid.ForeColor = System.Drawing.Color.Black;
            this.smartGrid.FullRowSelect = true;
            this.smartGrid.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.smartGrid.Location = new System.Drawing.Point(0, 83);
            this.smartGrid.Name = "smartGrid";
            this.smartGrid.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid.SelectionForeColor = System.Drawing.Color.White;
            this.smartGrid.Size = new System.Drawing.Size(240, 100);
            this.smartGrid.TabIndex = 2;
            this.smartGrid.Text = "smartGrid";
            this.smartGrid.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_HeaderClick);
            this.smartGrid.DoubleClick += new System.EventHandler(this.smartGrid_DoubleClick);
            // 
            // columnPriceGroup
            // 
            this.columnPriceGroup.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnPriceGroup.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.AllCells;
            this.columnPriceGroup.DataMember = "PriceGroup";
            this.columnPriceGroup.HeaderText = "Гр.Діам.";
            this.columnPriceGroup.MinimumWidth = 40;
            this.columnPriceGroup.Name = "columnPriceGroup";
            this.columnPriceGroup.Width = 58;
            // 
            // columnD
            // 
            this.columnD.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnD.DataMember = "diameter";
            this.columnD.HeaderText = "D, см";
            this.columnD.MinimumWidth = 40;
            this.columnD.Name = "columnD";
            this.columnD.Width = 40;
            // 
            // columnH
            // 
            this.columnH.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnH.DataMember = "height";
            this.columnH.HeaderText = "H, м";
            this.columnH.MinimumWidth = 34;
            this.columnH.Name = "columnH";
            this.columnH.Width = 34;
            // 
            // columnW
            // 
            this.columnW.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnW.DataMember = "width";
            this.columnW.HeaderText = "W, м";
            this.columnW.MinimumWidth = 37;
            this.columnW.Name = "columnW";
            this.columnW.Width = 37;
            // 
            // columnK
            // 
            this.columnK.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.columnK.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
            this.columnK.DataMember = "koef";
            this.columnK.HeaderText = "K";
            this.columnK.MinimumWidth = 20;
            this.columnK.Name = "columnK";
            this.columnK.Width = 20;
            // 
            // contextMenu1
            // 
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // wfStackPanel21
            // 
            this.wfStackPanel21.Location = new System.Drawing.Point(10, 60);
            this.wfStackPanel21.Name = "wfStackPanel21";
            this.wfStackPanel21.Size = new System.Drawing.Size(220, 150);
            this.wfStackPanel21.TabIndex = 4;
            this.wfStackPanel21.Visible = false;
            // 
            // wfContractSaleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartGrid);
            this.Controls.Add(this.wfStackPanel21);
            this.Name = "wfContractSaleForm";
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.panelTop.ResumeElementLayout(false);
            this.panelBottom.ResumeElementLayout(false);
            this.Totals.ResumeLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        /// <summary>
        /// The document being edited. Its nomenclature array is the source for both the grid and
        /// Totals, and btnDel replaces that array.
        /// </summary>
        private readonly wfSale _theDoc;
        /// <summary>
        /// Built once in the constructor and given to the document, wfSaleStackPartForm and
        /// wfPriceBatchForm, so they all see the same sold sublots.
        /// </summary>
        private readonly ContractProductionService _contractProductionService;
        private readonly BreedService _breedService;
        private readonly wfContract _contract;
        /// <summary>
        /// False sorts lines by number descending. Each click on a header whose data member ends in
        /// "number" flips it.
        /// </summary>
        private bool _sorting;
        /// <summary>
        /// Cleared when the user picks the "do not ask again" answer in ProcessLabel. After that,
        /// every new label is added as a single line.
        /// </summary>
        private bool _askUser = true;
        /// <summary>
        /// Holds "doctype № docnum" names that have already been prompted, so the same base
        /// document is not asked about twice.
        /// </summary>
        private readonly List<string> _baseDocList = new List<string>();

        /// <summary>
        /// Read once from the first wfPDA record. It is passed to the contract production service
        /// and to wfPriceBatchForm.
        /// </summary>
        private bool isStrictContract;

        #endregion

        #region private Properties

        /// <summary>
        /// Stays at the enum default until Filter is first assigned, either in Form_Load, after the
        /// type wizard, or by a scan.
        /// </summary>
        private wfTypeProduction _filter;

        /// <summary>
        /// Setting the filter rebuilds the grid for that accounting type: the optional columns are
        /// removed first, then only the ones for the type are put back, and the data is reloaded
        /// through MyRefresh.
        /// </summary>
        private wfTypeProduction Filter
        {
            get => _filter;
            set
            {
                // The field is set before the columns are rebuilt, so the MyRefresh call at the
                // end filters by the new value.
                _filter = value;

                // Index is -1 when the column is not in the grid, so removal is attempted only for
                // columns currently shown.
                if (columnD.Index > -1) smartGrid.Columns.Remove(columnD);
                if (columnPriceGroup.Index > -1) smartGrid.Columns.Remove(columnPriceGroup);
                if (columnL.Index > -1) smartGrid.Columns.Remove(columnL);
                if (columnS.Index > -1) smartGrid.Columns.Remove(columnS);
                if (columnH.Index > -1) smartGrid.Columns.Remove(columnH);
                if (columnW.Index > -1) smartGrid.Columns.Remove(columnW);
                if (columnK.Index > -1) smartGrid.Columns.Remove(columnK);

                // Any other type only removes the optional columns and leaves the caption text
                // unchanged.
                switch (_filter)
                {
                    // Position 4 is right after the four local columns, which Filter never
                    // removes. After the removals the grid holds №, Бирка, Сортим., Порода, Price,
                    // V, so the inserted columns always land before Price.
                    case wfTypeProduction.Package:
                        // Every insert goes to position 4 and pushes the previous one right, so
                        // the final order is the reverse of the calls: S, PriceGroup, L, D,
                        // followed by Price.
                        smartGrid.Columns.Insert(4, columnD);
                        smartGrid.Columns.Insert(4, columnL);
                        smartGrid.Columns.Insert(4, columnPriceGroup);
                        smartGrid.Columns.Insert(4, columnS);

                        l_Caption.Text = "ПАРТІЇ";
                        break;
                    // Assortments get the same columns and order as Package. Only the caption
                    // differs.
                    case wfTypeProduction.Assortment:
                        smartGrid.Columns.Insert(4, columnD);
                        smartGrid.Columns.Insert(4, columnL);
                        smartGrid.Columns.Insert(4, columnPriceGroup);
                        smartGrid.Columns.Insert(4, columnS);

                        l_Caption.Text = "СОРТИМЕНТИ";
                        break;
                    case wfTypeProduction.Stack:
                        // For stacks the resulting order from position 4 is S, K, W, L, H,
                        // followed by Price.
                        smartGrid.Columns.Insert(4, columnH);
                        smartGrid.Columns.Insert(4, columnL);
                        smartGrid.Columns.Insert(4, columnW);
                        smartGrid.Columns.Insert(4, columnK);
                        smartGrid.Columns.Insert(4, columnS);

                        l_Caption.Text = "ШТАБЕЛЬ";
                        break;
                }

                // A new data source is needed because the lines shown depend on _filter.
                MyRefresh();
            }
        }

        /// <summary>
        /// The grid shows only lines of the current type, but Totals always gets every line of the
        /// document.
        /// </summary>
        private void MyRefresh()
        {
            // Filtering compares each line's production type with _filter. A line whose production
            // is null would throw here.
            var tmpArr = _theDoc.nomenclature.Where(n => n.production.type == _filter).ToArray();

            // Lines are ordered by number, descending by default and ascending once a number
            // header has been clicked.
            smartGrid.DataSource = !_sorting ? tmpArr.OrderByDescending(_ => _.number).ToArray() : tmpArr.OrderBy(_ => _.number).ToArray();
            // Refresh repaints with the new data source.
            smartGrid.Refresh();
            // Totals receives a copy of the array, so it includes lines hidden by the current
            // filter.
            Totals.content = _theDoc.nomenclature.ToArray();
        }

        #endregion

        /// <summary>
        /// The contract production service built here is also given to the document, so the form
        /// and the document work with the same instance.
        /// </summary>
        public wfContractSaleForm(wfSale doc)
        {
            _theDoc = doc;

            // Writes the document, its line count and its closed flag to the error log before the
            // controls exist.
            wfErrLog.Write($"Реализация {_theDoc} - КОНСТРУКТОР формы. К-во строк - {_theDoc.nomenclature.Length}. Проведен = {_theDoc.closed}");

            InitializeComponent();
            // Totals starts empty. The first MyRefresh, run through Filter, fills it.
            Totals.content = null;

            // The designer caption is extended with the partner name and the contract display
            // name, separated by " - ".
            l_Partner.Text += doc.partner.name + " - " + doc.contract.display_name;
            try
            {
                // If reading the currency name throws, the button falls back to a hryvnia caption.
                btnPrice.Text = "Цiна\r\n" + doc.currency.name + "/м3";
            }
            catch
            {
                btnPrice.Text = "Цiна\r\nгрн/м3";
            }

            // Created before the contract production service, which takes it as its last argument.
            _breedService = new BreedService();

            _contract = doc.contract;

            // Contract control is read from the first wfPDA record.
            isStrictContract = wfSqlManager.DataStore.Select<wfPDA>().FirstOrDefault().UseContractControl;


            // The service is scoped to the document's contract and its contract subject number.
            var subjectNumber = doc.ContractSubjectNum;
            _contractProductionService = new ContractProductionService(isStrictContract, _contract, subjectNumber, _breedService);
            // The document gets the same instance, so checks made through the document and through
            // this form share state.
            _theDoc.contractProductionService = _contractProductionService;

            // Attached once here, while the panel stays on the form for its whole life. EditStack
            // only changes the panel's Context.
            wfStackPanel21.uiButton1.Click += uiButton1_Click;
        }

        #region Events

        /// <summary>
        /// Saves the stack being edited in the panel and repaints the grid so the new dimensions
        /// show.
        /// </summary>
        private void uiButton1_Click(object sender, Command e)
        {
            // The panel's Context is the sale line chosen in EditStack, so the save writes that
            // line.
            wfStackPanel21.Context.Save();
            smartGrid.Refresh();
        }

        /// <summary>
        /// Every button's Click is wired to this handler. The action is chosen by the sender's
        /// control Name, so renaming a button in the designer breaks its case.
        /// </summary>
        private void btn_Click(object sender, Command e)
        {
            switch (((wfUIButton)sender).Name)
            {
                case "btnType":
                    // A document that contains a batch cannot take another accounting type.
                    if (_theDoc.nomenclature.Any(_ => _.IsBatch))
                    {
                        MessageBoxEx.Show("В документі вже є партія");
                        return;
                    }

                    // Assortment is the value used if the loop ends without any assignment. A
                    // completed step 1 always overwrites it.
                    var tAccType = wfTypeProduction.Assortment;

                    // The dialogs form a wizard. i is the step: 1 picks the type, 2 asks about a
                    // partial stack, 3 picks the stack parts. OK moves forward or jumps to 4
                    // (done), Cancel steps back, and cancelling step 1 leaves i at 0.
                    var i = 1;
                    // The loop runs until i reaches 4 (finished) or 0 (cancelled at step 1).
                    // Cancelling step 2 returns to step 1.
                    for (; i > 0 && i < 4; )
                    {
                        switch (i)
                        {
                            case 1:
                                // The dialog is given the wfSale type.
                                using (var f = new wfProductionTypeChoice(typeof(wfSale)))
                                {
                                    if (f.ShowDialog() == DialogResult.OK)
                                    {
                                        tAccType = f.Result;
                                        // Only the stack type goes on to the partial-stack
                                        // questions. Every other type finishes right away.
                                        if (tAccType == wfTypeProduction.Stack)
                                            i++;
                                        else
                                            i = 4;

                                    }
                                    else
                                        i--;
                                }
                                break;
                            case 2:
                                using (var f = new wfStackPartForm())
                                {
                                    if (f.ShowDialog() == DialogResult.OK)
                                    {
                                        // Step 3 is reached only when the user asks for a partial
                                        // stack.
                                        if (f.partFalg)
                                            i++;
                                        else
                                            i = 4;

                                    }
                                    else
                                        i--;
                                }
                                break;

                            case 3:
                                // This dialog gets the document and the shared service. Its result
                                // is ignored, so closing it in any way ends the wizard.
                                using (var f = new wfSaleStackPartForm(_theDoc, _contractProductionService))
                                {
                                    f.ShowDialog();
                                }
                                i = 4;
                                break;
                            default:
                                break;
                        }
                    }


                    // i is 4 when the wizard finishes and 0 when it is cancelled from the first
                    // step.
                    if (i > 0)
                        Filter = tAccType;
                    else
                    {
                        // Cancelling the type choice on a document with no lines deletes the
                        // document and closes the form.
                        if (_theDoc.nomenclature.Length == 0)
                        {
                            // DialogResult is set to Cancel before the document is deleted and the
                            // form is closed, so the caller sees a cancelled form.
                            DialogResult = DialogResult.Cancel;
                            _theDoc.Delete();
                            Close();
                        }
                    }

                    break;
                case "btnOK":
                    // The form closes with OK only when no line has a zero price.
                    if (_theDoc.nomenclature.Count(_ => _.price == 0) == 0)
                    {
                        // Setting DialogResult on a modally shown form closes it. Otherwise the
                        // message leaves the form open.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBoxEx.Show("Не у всіх рядках документа вказано ціну!");
                    }

                    break;
                case "btnDel":
                    // ActiveRowIndex is -1 when no row is selected. In that case the button does
                    // nothing.
                    if (smartGrid.ActiveRowIndex > -1)
                    {
                        var row = smartGrid.Rows[smartGrid.ActiveRowIndex];
                        // Header rows and rows whose data is not a sale line are skipped.
                        if (!row.IsHeader && row.Data is wfSaleNomenclature)
                        {
                            var docLine = (wfSaleNomenclature)row.Data;
                            if (docLine != null)
                            {
                                // Lines tied to a contract production sublot are first released
                                // from the sold list in the service.
                                if (docLine.ContractProductionSublot != null)
                                {
                                    // The service is keyed by the line number, which is the label
                                    // number that ProcessLabel matches on.
                                    _contractProductionService.RemoveFromSold(docLine.number);
                                }
                            }
                            // Batch items are stored separately under the line's registry_id, so
                            // they are deleted together with the line.
                            wfSqlManager.DataStore.Delete<batchItem>("parent_id",docLine.registry_id);
                            docLine.Delete();
                            // The in-memory array is rebuilt without the deleted number so the
                            // grid and totals drop the line.
                            _theDoc.nomenclature = _theDoc.nomenclature.Where(_ => _.number != docLine.number).ToArray();
                            // The selection is cleared because the selected row no longer exists
                            // in the rebuilt data source.
                            smartGrid.ActiveRowIndex = -1;
                            MyRefresh();
                        }
                    }
                    break;
                case "btnPrice":
                    // Without a selected row, the user is shown the instruction message at the end
                    // of this case.
                    if (smartGrid.ActiveRowIndex > -1)
                    {
                        var row = smartGrid.Rows[smartGrid.ActiveRowIndex];
                        if (!row.IsHeader && row.Data is wfSaleNomenclature)
                        {
                            var docLine = (wfSaleNomenclature)row.Data;

                            // Focus goes back to the grid before a pricing dialog opens.
                            smartGrid.Focus();

                            // Package lines are priced per diameter group through
                            // wfPriceBatchForm. Every other type gets one price per line from
                            // wfPriceForm.
                            if (_filter == wfTypeProduction.Package)
                            {
                                // The strict contract flag and the shared service go to the batch
                                // dialog along with the contract and the line.
                                using (var frmBatch = new wfPriceBatchForm(_theDoc.contract, docLine, isStrictContract, _contractProductionService))
                                {
                                    if (frmBatch.ShowDialog() == DialogResult.OK)
                                    {
                                        var result = frmBatch.Result;

                                        // If any diameter group price is zero or negative, nothing
                                        // is saved.
                                        if (!result.All(x => decimal.Parse(x.Price) > 0))
                                        {
                                            return;
                                        }

                                        // The line price is the volume-weighted average of the
                                        // group prices. For example, a cost of 1500 over 12.5 m3
                                        // gives 120.00.
                                        var totalVol = docLine.batch.Sum(_ => _.TotalVolume);
                                        // The volume comes from the line's batch items, while the
                                        // cost comes from the dialog's group results.
                                        var totalCost = result.Sum(_ => _.TotalCost);

                                        docLine.price = wfMath.Round(totalCost/totalVol, 2);
                                        // The stored cost is passed to wfMath.Round with 2
                                        // decimals, the same precision as the price.
                                        docLine.total_cost = wfMath.Round(totalCost, 2);

                                        // The batch list is kept before its stored rows are
                                        // deleted. Each item is then reinserted as a clone
                                        // carrying the price of its diameter group.
                                        var lstBatch = docLine.batch;
                                        // The deletion uses the same parent_id key as btnDel, so
                                        // all of this line's stored batch items are removed before
                                        // reinsertion.
                                        wfSqlManager.DataStore.Delete<batchItem>("parent_id",docLine.registry_id);
                                        foreach (var item in lstBatch)
                                        {
                                            var newBatch = item.CloneBatchItem();
                                            // The group price is taken from the first result with
                                            // the same DiameterGroupID. First throws when a batch
                                            // item's group has no entry in the result.
                                            newBatch.Price = decimal.Parse(result.First(_ => _.DiameterGroupID == newBatch.DiameterGroupId).Price);
                                            // Item cost is volume times group price. For example,
                                            // 2.4 m3 at 95 gives 228.
                                            newBatch.TotalCost = newBatch.TotalVolume * newBatch.Price;
                                            // The clone is linked to the line through parent_id,
                                            // which is the key used by every delete of batch
                                            // items.
                                            newBatch.parent_id = docLine.registry_id;
                                            wfSqlManager.DataStore.Insert(newBatch);
                                        }

                                        docLine.Save();
                                        // Setting DialogResult closes the form with OK after a
                                        // batch has been priced.
                                        DialogResult = DialogResult.OK;
                                    }
                                }
                            }
                            else
                            {
                                using (var frmSetPrice = new wfPriceForm(_theDoc.contract, docLine))
                                {
                                    if (frmSetPrice.ShowDialog() == DialogResult.OK)
                                    {
                                        // A zero or negative price from the dialog saves nothing
                                        // and leaves the grid as it was.
                                        if (frmSetPrice.Result > 0)
                                        {
                                            // For assortments, one price goes to every line with
                                            // the same breed, product, sort and length, and either
                                            // the same non-zero diameter group or the same
                                            // diameter.
                                            if (_filter == wfTypeProduction.Assortment)
                                            {
                                                // The diameter test stands alone. For example, a
                                                // line with group 0 and diameter 24 matches a
                                                // selected line of diameter 24 even if that line has
                                                // a group, and the selected line always matches
                                                // itself.
                                                var arrFilter = _theDoc.nomenclature.Where(n =>
                                                    n.breed_id == docLine.breed_id &&
                                                    n.production_id == docLine.production_id &&
                                                    n.sort_id == docLine.sort_id &&
                                                    n.length == docLine.length &&
                                                    ((n.diameter_group_id > 0 && n.diameter_group_id == docLine.diameter_group_id) || n.diameter == docLine.diameter)
                                                ).ToArray();
                                                foreach (var item in arrFilter)
                                                {
                                                    item.price = frmSetPrice.Result;
                                                    // Cost is price times volume. For example, 850 for
                                                    // 0.42 m3 gives 357.
                                                    item.total_cost = item.price * item.volume;
                                                    item.Save();
                                                }
                                            }
                                            else
                                            {
                                                docLine.price = frmSetPrice.Result;
                                                // For example, a stack line of 3.2 m3 at 900 gets a
                                                // cost of 2880.
                                                docLine.total_cost = docLine.price * docLine.volume;
                                                docLine.Save();
                                            }

                                            // A repaint is enough here because the grid rows hold
                                            // the same line objects that were just changed.
                                            smartGrid.Refresh();
                                            // Scrolls the grid to the right; ProcessLabel scrolls
                                            // it back to 0.
                                            smartGrid.ScrollHPos = 300;
                                        }
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("Для зазначення ціни виберіть відповідну строку та вкажіть ціну на продукцію згідно прейскуранту цін вашого підприємства !!!");
                    }
                    break;

            }
        }

        /// <summary>
        /// Clicking a header whose data member ends in "number" reverses the sort. Clicking any
        /// other header switches that column between Fill and Uniform sizing.
        /// </summary>
        private void smartGrid1_HeaderClick(object sender, CellEventArgs e)
        {
            // The sender is a grid cell, and its column is cast to a SmartGrid Column.
            var tmpCol = e.Cell.Column as Column;

            // Column2 is bound to "str_number", so clicking the Бирка header flips the sort. The №
            // column is bound to "line_no" and only switches sizing.
            if (tmpCol.DataMember.EndsWith("number"))
            {
                _sorting = !_sorting;
                MyRefresh();
            }
            else
            {
                // This only changes the width behaviour of that column. The data is not reloaded.
                tmpCol.AutoSizeColumnMode = tmpCol.AutoSizeColumnMode == AutoSizeColumnMode.Fill ? AutoSizeColumnMode.Uniform : AutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// The device vibrates for every scan, even one that cannot be parsed. A non-numeric
        /// barcode is ignored without a message.
        /// </summary>
        private void BarcodeEventHandler()
        {
            // The text box shows the barcode, so Enter in tb_Scan can reprocess the same value.
            tb_Scan.Text = wfScannerManager.LastBarcode;
            wfDeviceManager.Vibrate(500);
            long labelId;
            try
            {
                // A barcode that is not a valid long, including one that is empty or too large,
                // makes long.Parse throw, and the scan is dropped.
                labelId = long.Parse(tb_Scan.Text);
            }
            catch
            {
                return;
            }

            ProcessLabel(labelId);
        }

        /// <summary>
        /// A label is looked up in order: first as a line number in this document, then as the
        /// parent label of a line (a stack already being sold in parts), and only then in the label
        /// registry.
        /// </summary>
        private void ProcessLabel(long labelId)
        {
            // A label already in the document matches by line number. The line is only selected
            // again, and nothing is added.
            wfNomenclature docRow = _theDoc.nomenclature.FirstOrDefault(n => n.number == labelId);
            if (docRow == null)
            {
                // If the label matches a line's parent_label, a message says the stack is already
                // being sold in parts, and that line is then selected.
                docRow = _theDoc.nomenclature.FirstOrDefault(n => n.parent_label == labelId);
                if (docRow == null)
                {
                    // If nothing is found, the message appears only when fetchRequested is set.
                    // Otherwise the scan is dropped silently.
                    var lr = wfLabelRegistry.FindLabel(labelId, out var fetchRequested);

                    if (lr == null || lr.labels.Length == 0)
                    {
                        if (fetchRequested)
                            MessageBoxEx.Show($"Бирку за № {labelId:D9} не знайдено в базi даних КПК");
                        // A missing registry entry or an entry with no labels always ends
                        // processing here.
                        return;
                    }

                    // A document that contains a batch accepts no further labels.
                    if (_theDoc.nomenclature.Any(e => e.IsBatch))
                    {
                        MessageBoxEx.Show("В документі вже є партія");
                        return;
                    }

                    // A batch can only start an empty document.
                    if (lr.GetLastNotRemovedChild().AccountingTypeEnum == wfTypeProduction.Package && _theDoc.nomenclature.Any())
                    {
                        MessageBoxEx.Show("В документі вже є бирки з іншим типом обліку");
                        return;
                    }

                    // When CheckLabel returns false with an empty errText, the label is refused
                    // without a message.
                    if (_theDoc.CheckLabel(lr, out var errText))
                    {
                        // The prompt appears once per base document name. Answer 2 turns off all
                        // later prompts, and answer 1 loads the whole base document and selects
                        // its last line.
                        if (_askUser)
                        {
                            // The newest history entry, by reg_datetime, is taken as the base
                            // document. With no history, no prompt is shown.
                            var baseDocument = lr.history.OrderByDescending(_ => _.reg_datetime).FirstOrDefault();
                            if (baseDocument != null)
                            {
                                var baseDocNamevDoc = $"{baseDocument.doctype} № {baseDocument.docnum}";
                                if (!_baseDocList.Contains(baseDocNamevDoc))
                                {
                                    // Answer 0 adds one label, 1 loads the whole base document,
                                    // and 2 adds one label and stops all later prompts.
                                    var userAns = wfMessageBoxEx.ShowList("?", new[] { "Додати ОДНУ бирку", "Завантажити весь документ", "Більше не запитувати", }, 30);
                                    _askUser = !(userAns == 2);
                                    if (userAns == 1)
                                    {
                                        // When FillDoc returns false, docRow stays null and the
                                        // single newest label is added instead.
                                        if (_theDoc.FillDoc(lr))
                                            docRow = _theDoc.nomenclature[_theDoc.nomenclature.Length - 1];
                                    }
                                    // The name is recorded whatever the answer, so a label from
                                    // the same base document never prompts again.
                                    _baseDocList.Add(baseDocNamevDoc);
                                }
                            }
                        }

                        // If the whole document was not loaded, only the label with the newest
                        // registration time is added.
                        if (docRow == null)
                        {
                            // lr.labels was checked above to be non-empty, so a label is always
                            // passed here.
                            docRow = _theDoc.AddNewRow(lr.labels.OrderByDescending(_ => _.reg_datetime).FirstOrDefault());
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(errText))
                            MessageBoxEx.Show(errText);
                        return;
                    }
                }
                else
                    MessageBoxEx.Show($"Штабель за № {labelId} вже продається частинами");
            }

            // The grid switches to the scanned line's type so that its row is visible before being
            // selected.
            if (Filter != docRow.production.type)
                Filter = docRow.production.type;//MyRefresh в сете делается
            else
                MyRefresh();

            // If no row holds docRow, the previous selection is kept.
            for (var i = 0; i < smartGrid.Rows.Count; i++)
            {
                // Rows are matched by reference, because the data source holds the same line
                // objects.
                if (ReferenceEquals(smartGrid.Rows[i].Data, docRow))
                {
                    smartGrid.ActiveRowIndex = i;
                    break;
                }
            }
            // Scrolling to the left edge brings the number and breed columns into view after
            // pricing has scrolled the grid right.
            smartGrid.ScrollHPos = 0;
        }

        /// <summary>
        /// Clicking the box selects its whole text, so the next typed number replaces it.
        /// </summary>
        private void tb_Scan_Click(object sender, Command e)
        {
            tb_Scan.SelectionStart = 0;
            tb_Scan.SelectionLength = tb_Scan.Text.Length;
        }

        private void tb_Scan_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return have the same value, so both tests match the same key.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                long labelId;
                try
                {
                    // Typed input goes through the same parse and ProcessLabel path as a scan.
                    // Text that does not parse is ignored silently.
                    labelId = long.Parse(tb_Scan.Text);
                }
                catch
                {
                    return;
                }

                ProcessLabel(labelId);
            }
        }

        /// <summary>
        /// The scanner handler is attached on every activation and removed on every deactivation,
        /// so only the active form receives barcodes and the handler is never attached twice.
        /// </summary>
        private void Form_Activated(object sender, EventArgs e)
        {
            // The scanner is initialised again on every activation, before the handler is
            // attached.
            wfScannerManager.Init();
            wfScannerManager.OnGotBarcodeEvent += BarcodeEventHandler;
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            // Without this removal, a hidden form would still process barcodes meant for the form
            // in front.
            wfScannerManager.OnGotBarcodeEvent -= BarcodeEventHandler;
        }

        /// <summary>
        /// An existing document opens on the type of its first line. A new document shows no type
        /// until the user picks one or scans a label.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // The type comes from the first line of the array, which the form treats as the type
            // of the whole document.
            if (_theDoc.nomenclature.Length > 0)
                Filter = _theDoc.nomenclature[0].production.type;
        }

        /// <summary>
        /// Only stack lines with a positive width and coefficient, and with allow_edit equal to 1,
        /// open the dimension panel.
        /// </summary>
        private void EditStack()
        {
            if (smartGrid.ActiveRowIndex > -1)
            {
                var row = smartGrid.Rows[smartGrid.ActiveRowIndex];
                if (!row.IsHeader && row.Data is wfSaleNomenclature)
                {
                    var item = (wfSaleNomenclature)row.Data;
                    if (item.production.type == wfTypeProduction.Stack
                        && item.width > 0
                        && item.koef > 0
                        && item.allow_edit == 1)
                    {
                        // Setting the line as the panel's Context lets uiButton1_Click save that
                        // same object.
                        wfStackPanel21.Context = item;
                        wfStackPanel21.Visible = true;
                        // BringToFront places the panel over the grid and the bottom panel, which
                        // are added to the form before it.
                        wfStackPanel21.BringToFront();

                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a row opens the stack editor when the row qualifies.
        /// </summary>
        private void smartGrid_DoubleClick(object sender, EventArgs e)
        {
            EditStack();
        }

        /// <summary>
        /// Opening the grid's context menu runs the same check as a double-click.
        /// </summary>
        private void contextMenu1_Popup(object sender, EventArgs e)
        {
            EditStack();
        }
        #endregion
    }
}

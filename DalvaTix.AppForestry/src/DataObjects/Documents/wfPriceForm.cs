/*
 * Shows the contract and one sale line read-only, and lets the user enter that line's price. The
 * constructor binds the contract and line to two grids and copies the line's price into the box.
 * It also hides one dimension row depending on production type. The OK button, or Enter, parses
 * the box and closes with DialogResult.OK only for a positive decimal, left in Result. Cancel
 * closes with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Resco.UIElements;
using Resco;
using Resco.Controls.MessageBox;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.DataObjects.Catalogs;


namespace DalvaTix.AppForestry.DataObjects.Documents
{
    /// <summary>
    /// Price entry dialog built on wfBaseForm, whose uiMainPanelControl, uiCaption and uiPanel host
    /// the elements created in InitializeComponent.
    /// </summary>
    public class wfPriceForm : wfBaseForm
    {
        #region - Designer -

        private wfUIButton btnCancel;
        private wfUIButton btnOK;
        private wfUITextBox tbPrice;
        /// <summary>
        /// Three-row, four-column grid of line dimensions bound to the sale line; the constructor
        /// may hide row 0 or row 1.
        /// </summary>
        private UIGridPanel docLineGrid;
        private UILabel l_Sort;
        private UILabel l_Diameter;
        private UILabel l_Height;
        private UILabel l_Width;
        private UILabel l_Length;
        private UILabel l_Volume;
        /// <summary>
        /// Five-row grid of buyer and contract details bound to the contract; its production and
        /// breed rows are filled by hand instead.
        /// </summary>
        private UIGridPanel contractGrid;
        private UILabel l_Partner;
        private UILabel l_Contract;
        private UILabel l_OKPO;
        private UILabel l_Production;
        private UILabel l_Breed;
        private UILabel lbPriceCurrency;

        #endregion - Designer

        /// <summary>
        /// Holds the parsed price; it is set before validation, so a rejected entry can leave a
        /// non-positive value here. Read it only when the dialog returns OK.
        /// </summary>
        public decimal Result = 0;

        private System.ComponentModel.IContainer components = null;

        #region - Events -

        void tbPrice_Click(object sender, UIMouseEventArgs e)
        {
            // Selecting the whole text on a tap means the next keystrokes replace the price rather
            // than append to it.
            tbPrice.SelectionStart = 0; tbPrice.SelectionLength = tbPrice.Text.Length;
        }

        void tbPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same validation as the OK button.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) btnOK.PerformClick();
        }

        /// <summary>
        /// Setting DialogResult before closing lets the caller tell confirm from cancel.
        /// </summary>
        private void Close(DialogResult dialogResult)
        {
            DialogResult = dialogResult; Close();
        }

        private void btnCancel_Click(object sender, UIMouseEventArgs e)
        {
            Close(DialogResult.Cancel);
        }

        private void btnOK_Click(object sender, UIMouseEventArgs e)
        {
            Boolean Err = false;

            try
            {
                // Decimal.Parse throws on empty text, on text that is not a number and on values
                // beyond the decimal range; each case ends in the catch and marks the entry
                // invalid.
                Result = Decimal.Parse(tbPrice.Text);
            }
            catch
            {
                Err = true;
            }

            // A price that parses but is zero or negative is rejected like unparseable text; the
            // form stays open until a positive value is entered or the user cancels.
            Err = Err || (Result <= 0);

            // On an error the message is shown and the form stays open.
            if (Err)
                MessageBoxEx.Show(
                    "Вкажіть ціну на продукцію згідно прейскуранту цін вашого підприємства!");
            else
                Close(DialogResult.OK);
        }

        #endregion - Events -

        #region - Constructor / Destructor -

        public wfPriceForm(wfContract contract, wfSaleNomenclature docLine)
        {
            // Must run first, since every grid and label used below is created there.
            InitializeComponent();

            // The bound labels in each grid read their property names from these data contexts.
            contractGrid.DataContext = contract; docLineGrid.DataContext = docLine;
            // Production and breed names are copied once rather than bound, so docLine, its
            // production and its breed must all be non-null here.
            l_Production.Text = docLine.production.name;
            l_Breed.Text = docLine.breed.name;
            // The initial text uses the current culture, as the OK handler's parse and the box's
            // separator key do, so the prefilled price is accepted unchanged.
            tbPrice.Text = docLine.price.ToString(); tbPrice.Select(0, tbPrice.Text.Length);
            tbPrice.Focus();

            // The label binds the currency's name and formats it with the suffix ",м3".
            lbPriceCurrency.DataContext = contract.currency;

            // Assortment lines hide grid row 1 and stack lines hide row 0; any other production
            // type keeps all three rows visible.
            switch (docLine.production.type)
            {
                case wfTypeProduction.Assortment :
                    docLineGrid.ShowRow(1, false); break;
                case wfTypeProduction.Stack :
                    docLineGrid.ShowRow(0, false); break;
            }
        }

        /// <summary>
        /// Disposes the components container only when called with disposing true, then always
        /// hands over to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion - Constructor / Destructor -

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.tbPrice = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.docLineGrid = new Resco.UIElements.UIGridPanel();
            this.l_Sort = new Resco.UIElements.UILabel();
            this.l_Diameter = new Resco.UIElements.UILabel();
            this.l_Height = new Resco.UIElements.UILabel();
            this.l_Width = new Resco.UIElements.UILabel();
            this.l_Length = new Resco.UIElements.UILabel();
            this.l_Volume = new Resco.UIElements.UILabel();
            this.contractGrid = new Resco.UIElements.UIGridPanel();
            this.l_Partner = new Resco.UIElements.UILabel();
            this.l_Contract = new Resco.UIElements.UILabel();
            this.l_OKPO = new Resco.UIElements.UILabel();
            this.l_Production = new Resco.UIElements.UILabel();
            this.l_Breed = new Resco.UIElements.UILabel();
            this.lbPriceCurrency = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_SortCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_DiameterCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_HeightCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_WidthCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_LengthCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_VolumeCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_PartnerCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_ContractCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_OKPOCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_ProductionCaption = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel l_BreedCaption = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ВВЕДЕННЯ ЦIНИ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.tbPrice);
            this.uiPanel.Children.Add(this.docLineGrid);
            this.uiPanel.Children.Add(this.contractGrid);
            this.uiPanel.Children.Add(this.lbPriceCurrency);
            this.uiPanel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            // 
            // l_SortCaption
            // 
            l_SortCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 48, 17);
            l_SortCaption.Name = "uiLabel2";
            l_SortCaption.Text = "Кл.як.:";
            // 
            // l_DiameterCaption
            // 
            l_DiameterCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 31, 17);
            l_DiameterCaption.Name = "uiLabel3";
            l_DiameterCaption.TabIndex = 1;
            l_DiameterCaption.Text = "L, м:";
            // 
            // l_HeightCaption
            // 
            l_HeightCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 41, 17);
            l_HeightCaption.Name = "uiLabel4";
            l_HeightCaption.TabIndex = 2;
            l_HeightCaption.Text = "D, см:";
            // 
            // l_WidthCaption
            // 
            l_WidthCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 41, 17);
            l_WidthCaption.Name = "uiLabel5";
            l_WidthCaption.TabIndex = 3;
            l_WidthCaption.Text = "V, м3:";
            // 
            // l_LengthCaption
            // 
            l_LengthCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 34, 17);
            l_LengthCaption.Name = "uiLabel6";
            l_LengthCaption.TabIndex = 4;
            l_LengthCaption.Text = "H, м:";
            // 
            // l_VolumeCaption
            // 
            l_VolumeCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 37, 17);
            l_VolumeCaption.Name = "uiLabel7";
            l_VolumeCaption.TabIndex = 5;
            l_VolumeCaption.Text = "W, м:";
            // 
            // l_PartnerCaption
            // 
            l_PartnerCaption.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            l_PartnerCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 80, 18);
            l_PartnerCaption.Name = "uiLabel8";
            l_PartnerCaption.Text = "Покупець:";
            // 
            // l_ContractCaption
            // 
            l_ContractCaption.AutoSize = false;
            l_ContractCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 82, 32);
            l_ContractCaption.Name = "uiLabel9";
            l_ContractCaption.TabIndex = 1;
            l_ContractCaption.Text = "Договiр:";
            l_ContractCaption.TextAlignment = ((Resco.Drawing.Alignment)((Resco.Drawing.Alignment.HCenter | Resco.Drawing.Alignment.Top)));
            // 
            // l_OKPOCaption
            // 
            l_OKPOCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 63, 17);
            l_OKPOCaption.Name = "uiLabel10";
            l_OKPOCaption.TabIndex = 2;
            l_OKPOCaption.Text = "ЄДРПОУ:";
            // 
            // l_ProductionCaption
            // 
            l_ProductionCaption.AutoSize = false;
            l_ProductionCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 82, 32);
            l_ProductionCaption.Name = "uiLabel11";
            l_ProductionCaption.TabIndex = 6;
            l_ProductionCaption.Text = "Сортимент:";
            l_ProductionCaption.TextAlignment = ((Resco.Drawing.Alignment)((Resco.Drawing.Alignment.HCenter | Resco.Drawing.Alignment.Top)));
            // 
            // l_BreedCaption
            // 
            l_BreedCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 57, 17);
            l_BreedCaption.Name = "uiLabel12";
            l_BreedCaption.TabIndex = 7;
            l_BreedCaption.Text = "Порода:";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 203, 280, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btnOK_Click);
            // 
            // tbPrice
            // 
            this.tbPrice.BackColor = System.Drawing.Color.Black;
            this.tbPrice.CaretColor = System.Drawing.Color.White;
            this.tbPrice.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.tbPrice.ForeColor = System.Drawing.Color.White;
            this.tbPrice.IsNumeric = true;
            this.tbPrice.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 10, 0, 0, 10, 125, 40);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.NumScale = 2;
            this.tbPrice.Text = "1234,56";
            this.tbPrice.TextAlignment = Resco.Drawing.Alignment.Left;
            this.tbPrice.Click += new Resco.UIElements.UIMouseEventHandler(this.tbPrice_Click);
            this.tbPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPrice_KeyDown);
            // 
            // docLineGrid
            // 
            this.docLineGrid.CellPadding = new Resco.UIElements.Thickness(2, 0, 2, 0);
            this.docLineGrid.Children.Add(l_SortCaption, 0, 0);
            this.docLineGrid.Children.Add(l_DiameterCaption, 0, 2);
            this.docLineGrid.Children.Add(l_HeightCaption, 2, 0);
            this.docLineGrid.Children.Add(l_WidthCaption, 2, 2);
            this.docLineGrid.Children.Add(l_LengthCaption, 0, 1);
            this.docLineGrid.Children.Add(l_VolumeCaption, 2, 1);
            this.docLineGrid.Children.Add(this.l_Sort, 1, 0);
            this.docLineGrid.Children.Add(this.l_Diameter, 3, 0);
            this.docLineGrid.Children.Add(this.l_Height, 1, 1);
            this.docLineGrid.Children.Add(this.l_Width, 3, 1);
            this.docLineGrid.Children.Add(this.l_Length, 1, 2);
            this.docLineGrid.Children.Add(this.l_Volume, 3, 2);
            this.docLineGrid.Columns.Add(new Resco.UIElements.GridLinePosition(45D, Resco.UIElements.GridLineValueType.Pixels, true));
            this.docLineGrid.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.docLineGrid.Columns.Add(new Resco.UIElements.GridLinePosition(45D, Resco.UIElements.GridLineValueType.Pixels, true));
            this.docLineGrid.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.docLineGrid.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 68, 240, 39);
            this.docLineGrid.Name = "docLineGrid";
            this.docLineGrid.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.docLineGrid.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.docLineGrid.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.docLineGrid.TabIndex = 2;
            // 
            // l_Sort
            // 
            this.l_Sort.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "sort", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Sort.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Sort.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 33, 17);
            this.l_Sort.Name = "l_Sort";
            this.l_Sort.TabIndex = 6;
            // 
            // l_Diameter
            // 
            this.l_Diameter.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "PriceGroup", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Diameter.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Diameter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 75, 17);
            this.l_Diameter.Name = "l_Diameter";
            this.l_Diameter.TabIndex = 7;
            // 
            // l_Height
            // 
            this.l_Height.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "height", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Height.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Height.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 47, 17);
            this.l_Height.Name = "l_Height";
            this.l_Height.TabIndex = 8;
            // 
            // l_Width
            // 
            this.l_Width.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "width", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Width.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Width.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 43, 17);
            this.l_Width.Name = "l_Width";
            this.l_Width.TabIndex = 9;
            // 
            // l_Length
            // 
            this.l_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Length.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 47, 17);
            this.l_Length.Name = "l_Length";
            this.l_Length.TabIndex = 10;
            // 
            // l_Volume
            // 
            this.l_Volume.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "volume", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Volume.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 53, 17);
            this.l_Volume.Name = "l_Volume";
            this.l_Volume.TabIndex = 11;
            // 
            // contractGrid
            // 
            this.contractGrid.CellPadding = new Resco.UIElements.Thickness(2, 0, 0, 0);
            this.contractGrid.Children.Add(l_PartnerCaption, 0, 0);
            this.contractGrid.Children.Add(l_ContractCaption, 0, 1);
            this.contractGrid.Children.Add(l_OKPOCaption, 0, 2);
            this.contractGrid.Children.Add(this.l_Partner, 1, 0);
            this.contractGrid.Children.Add(this.l_Contract, 1, 1);
            this.contractGrid.Children.Add(this.l_OKPO, 1, 2);
            this.contractGrid.Children.Add(l_ProductionCaption, 0, 3);
            this.contractGrid.Children.Add(l_BreedCaption, 0, 4);
            this.contractGrid.Children.Add(this.l_Production, 1, 3);
            this.contractGrid.Children.Add(this.l_Breed, 1, 4);
            this.contractGrid.Columns.Add(new Resco.UIElements.GridLinePosition(35D, Resco.UIElements.GridLineValueType.Percent, true));
            this.contractGrid.Columns.Add(new Resco.UIElements.GridLinePosition(65D, Resco.UIElements.GridLineValueType.Percent, true));
            this.contractGrid.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 240, 121);
            this.contractGrid.Name = "contractGrid";
            this.contractGrid.Rows.Add(new Resco.UIElements.GridLinePosition(18D, Resco.UIElements.GridLineValueType.Percent, true));
            this.contractGrid.Rows.Add(new Resco.UIElements.GridLinePosition(27D, Resco.UIElements.GridLineValueType.Percent, true));
            this.contractGrid.Rows.Add(new Resco.UIElements.GridLinePosition(14D, Resco.UIElements.GridLineValueType.Percent, true));
            this.contractGrid.Rows.Add(new Resco.UIElements.GridLinePosition(27D, Resco.UIElements.GridLineValueType.Percent, true));
            this.contractGrid.Rows.Add(new Resco.UIElements.GridLinePosition(14D, Resco.UIElements.GridLineValueType.Percent, true));
            this.contractGrid.TabIndex = 5;
            // 
            // l_Partner
            // 
            this.l_Partner.AutoSize = false;
            this.l_Partner.BackColor = System.Drawing.Color.Black;
            this.l_Partner.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "owner", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Partner.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.l_Partner.ForeColor = System.Drawing.Color.White;
            this.l_Partner.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 3, 0, 151, 21);
            this.l_Partner.Name = "l_Partner";
            this.l_Partner.TabIndex = 3;
            this.l_Partner.TextAlignment = Resco.Drawing.Alignment.Bottom;
            // 
            // l_Contract
            // 
            this.l_Contract.AutoSize = false;
            this.l_Contract.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "display_name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Contract.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 32);
            this.l_Contract.Name = "l_Contract";
            this.l_Contract.TabIndex = 4;
            // 
            // l_OKPO
            // 
            this.l_OKPO.AutoSize = false;
            this.l_OKPO.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "owner_okpo", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_OKPO.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 16);
            this.l_OKPO.Name = "l_OKPO";
            this.l_OKPO.TabIndex = 5;
            this.l_OKPO.TextAlignment = Resco.Drawing.Alignment.Bottom;
            // 
            // l_Production
            // 
            this.l_Production.AutoSize = false;
            this.l_Production.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Production.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 32);
            this.l_Production.Name = "l_Production";
            this.l_Production.TabIndex = 8;
            this.l_Production.Text = "docLine.production.name";
            // 
            // l_Breed
            // 
            this.l_Breed.AutoSize = false;
            this.l_Breed.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 16);
            this.l_Breed.Name = "l_Breed";
            this.l_Breed.TabIndex = 9;
            this.l_Breed.Text = "docLine.breed.name";
            this.l_Breed.TextAlignment = Resco.Drawing.Alignment.Bottom;
            // 
            // lbPriceCurrency
            // 
            this.lbPriceCurrency.AutoSize = false;
            this.lbPriceCurrency.BorderThickness = 1;
            this.lbPriceCurrency.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.lbPriceCurrency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lbPriceCurrency.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 140, 0, 0, 10, 92, 40);
            this.lbPriceCurrency.Name = "lbPriceCurrency";
            this.lbPriceCurrency.Padding = new Resco.UIElements.Thickness(5);
            this.lbPriceCurrency.RoundedCornerRadius = 5;
            this.lbPriceCurrency.TabIndex = 6;
            this.lbPriceCurrency.TextAlignment = Resco.Drawing.Alignment.Left;
            this.lbPriceCurrency.TextFormat = "{0},м3";
            // 
            // wfPriceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfPriceForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}

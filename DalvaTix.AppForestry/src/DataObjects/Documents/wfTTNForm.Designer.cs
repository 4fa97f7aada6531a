using Resco.UIElements;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfTTNForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnGPS = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnKeyboard = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnCarrier = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnCarModel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnDriver = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel = new Resco.UIElements.UIGridPanel();
            this.tb_Carrier = new Resco.UIElements.UITextBox();
            this.tb_CarrierOkpo = new Resco.UIElements.UITextBox();
            this.tb_CarBrand = new Resco.UIElements.UITextBox();
            this.tb_CarModel = new Resco.UIElements.UITextBox();
            this.tb_CarNumber = new Resco.UIElements.UITextBox();
            this.tb_TrailerType = new Resco.UIElements.UITextBox();
            this.tb_TrailerNumber = new Resco.UIElements.UITextBox();
            this.tb_Driver = new Resco.UIElements.UITextBox();
            this.tb_License = new Resco.UIElements.UITextBox();
            this.l_Coord = new Resco.UIElements.UILabel();
            this.keyboardPro = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel7 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel8 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel9 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel10 = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnKeyboard);
            this.uiMainPanelControl.Children.Add(this.btnGPS);
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ТТН - ТРАНСПОРТ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel);
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
            this.uiGridPanel.CellPadding = new Resco.UIElements.Thickness(2, 2, 2, 2);
            this.uiGridPanel.Children.Add(uiLabel1, 0, 0);
            this.uiGridPanel.Children.Add(this.tb_Carrier, 1, 0);
            this.uiGridPanel.Children.Add(this.btnCarrier, 2, 0);
            this.uiGridPanel.Children.Add(uiLabel2, 0, 1);
            this.uiGridPanel.Children.Add(this.tb_CarrierOkpo, 1, 1, 2, 1);
            this.uiGridPanel.Children.Add(uiLabel3, 0, 2);
            this.uiGridPanel.Children.Add(this.tb_CarBrand, 1, 2, 2, 1);
            this.uiGridPanel.Children.Add(uiLabel4, 0, 3);
            this.uiGridPanel.Children.Add(this.tb_CarModel, 1, 3);
            this.uiGridPanel.Children.Add(this.btnCarModel, 2, 3);
            this.uiGridPanel.Children.Add(uiLabel5, 0, 4);
            this.uiGridPanel.Children.Add(this.tb_CarNumber, 1, 4, 2, 1);
            this.uiGridPanel.Children.Add(uiLabel6, 0, 5);
            this.uiGridPanel.Children.Add(this.tb_TrailerType, 1, 5, 2, 1);
            this.uiGridPanel.Children.Add(uiLabel7, 0, 6);
            this.uiGridPanel.Children.Add(this.tb_TrailerNumber, 1, 6, 2, 1);
            this.uiGridPanel.Children.Add(uiLabel8, 0, 7);
            this.uiGridPanel.Children.Add(this.tb_Driver, 1, 7);
            this.uiGridPanel.Children.Add(this.btnDriver, 2, 7);
            this.uiGridPanel.Children.Add(uiLabel9, 0, 8);
            this.uiGridPanel.Children.Add(this.tb_License, 1, 8, 2, 1);
            this.uiGridPanel.Children.Add(uiLabel10, 0, 9);
            this.uiGridPanel.Children.Add(this.l_Coord, 1, 9, 2, 1);
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(82D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel.Columns.Add(new Resco.UIElements.GridLinePosition(32D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(21D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(21D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(21D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(21D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(21D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(21D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(26D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(21D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(26D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.Rows.Add(new Resco.UIElements.GridLinePosition(26D, Resco.UIElements.GridLineValueType.AbsoluteValue, true));
            this.uiGridPanel.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 15);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "Перевiзник:";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 15);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Text = "ЄДРПОУ:";
            uiLabel2.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 15);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Text = "Марка авто:";
            uiLabel3.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 15);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Text = "Модель:";
            uiLabel4.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel5
            // 
            uiLabel5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 15);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.Text = "Номер авто:";
            uiLabel5.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel6
            // 
            uiLabel6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 15);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.Text = "Причiп:";
            uiLabel6.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel7
            // 
            uiLabel7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 29);
            uiLabel7.Name = "uiLabel7";
            uiLabel7.Text = "Номер\r\nпричепа:";
            uiLabel7.TextAlignment = Resco.Drawing.Alignment.TopRight;
            // 
            // uiLabel8
            // 
            uiLabel8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 15);
            uiLabel8.Name = "uiLabel8";
            uiLabel8.Text = "Водiй:";
            uiLabel8.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel9
            // 
            uiLabel9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel9.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 29);
            uiLabel9.Name = "uiLabel9";
            uiLabel9.Text = "Посвiдчення\r\nводiя:";
            uiLabel9.TextAlignment = Resco.Drawing.Alignment.TopRight;
            // 
            // uiLabel10
            // 
            uiLabel10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            uiLabel10.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 78, 29);
            uiLabel10.Name = "uiLabel10";
            uiLabel10.Text = "Мiсце\r\nскладання:";
            uiLabel10.TextAlignment = Resco.Drawing.Alignment.TopRight;
            // 
            // tb_Carrier
            // 
            this.tb_Carrier.BackColor = System.Drawing.Color.Black;
            this.tb_Carrier.CaretColor = System.Drawing.Color.White;
            this.tb_Carrier.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_Carrier.ForeColor = System.Drawing.Color.White;
            this.tb_Carrier.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 120, 24);
            this.tb_Carrier.Name = "tb_Carrier";
            this.tb_Carrier.TabIndex = 1;
            this.tb_Carrier.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_Carrier.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_Carrier.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Carrier.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_CarrierOkpo
            // 
            this.tb_CarrierOkpo.BackColor = System.Drawing.Color.Black;
            this.tb_CarrierOkpo.CaretColor = System.Drawing.Color.White;
            this.tb_CarrierOkpo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_CarrierOkpo.ForeColor = System.Drawing.Color.White;
            this.tb_CarrierOkpo.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.tb_CarrierOkpo.Name = "tb_CarrierOkpo";
            this.tb_CarrierOkpo.TabIndex = 2;
            this.tb_CarrierOkpo.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_CarrierOkpo.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_CarrierOkpo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_CarrierOkpo.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_CarBrand
            // 
            this.tb_CarBrand.BackColor = System.Drawing.Color.Black;
            this.tb_CarBrand.CaretColor = System.Drawing.Color.White;
            this.tb_CarBrand.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_CarBrand.ForeColor = System.Drawing.Color.White;
            this.tb_CarBrand.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.tb_CarBrand.Name = "tb_CarBrand";
            this.tb_CarBrand.TabIndex = 3;
            this.tb_CarBrand.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_CarBrand.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_CarBrand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_CarBrand.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_CarModel
            // 
            this.tb_CarModel.BackColor = System.Drawing.Color.Black;
            this.tb_CarModel.CaretColor = System.Drawing.Color.White;
            this.tb_CarModel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_CarModel.ForeColor = System.Drawing.Color.White;
            this.tb_CarModel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 120, 24);
            this.tb_CarModel.Name = "tb_CarModel";
            this.tb_CarModel.TabIndex = 4;
            this.tb_CarModel.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_CarModel.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_CarModel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_CarModel.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_CarNumber
            // 
            this.tb_CarNumber.BackColor = System.Drawing.Color.Black;
            this.tb_CarNumber.CaretColor = System.Drawing.Color.White;
            this.tb_CarNumber.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_CarNumber.ForeColor = System.Drawing.Color.White;
            this.tb_CarNumber.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.tb_CarNumber.Name = "tb_CarNumber";
            this.tb_CarNumber.TabIndex = 5;
            this.tb_CarNumber.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_CarNumber.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_CarNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_CarNumber.LostFocus += new System.EventHandler(this.tb_CarNumber_LostFocus);
            this.tb_CarNumber.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_TrailerType
            // 
            this.tb_TrailerType.BackColor = System.Drawing.Color.Black;
            this.tb_TrailerType.CaretColor = System.Drawing.Color.White;
            this.tb_TrailerType.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_TrailerType.ForeColor = System.Drawing.Color.White;
            this.tb_TrailerType.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.tb_TrailerType.Name = "tb_TrailerType";
            this.tb_TrailerType.ReadOnly = true;
            this.tb_TrailerType.TabIndex = 6;
            this.tb_TrailerType.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_TrailerType.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_TrailerNumber
            // 
            this.tb_TrailerNumber.BackColor = System.Drawing.Color.Black;
            this.tb_TrailerNumber.CaretColor = System.Drawing.Color.White;
            this.tb_TrailerNumber.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_TrailerNumber.ForeColor = System.Drawing.Color.White;
            this.tb_TrailerNumber.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.tb_TrailerNumber.Name = "tb_TrailerNumber";
            this.tb_TrailerNumber.TabIndex = 7;
            this.tb_TrailerNumber.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_TrailerNumber.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_TrailerNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_TrailerNumber.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Driver
            // 
            this.tb_Driver.BackColor = System.Drawing.Color.Black;
            this.tb_Driver.CaretColor = System.Drawing.Color.White;
            this.tb_Driver.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_Driver.ForeColor = System.Drawing.Color.White;
            this.tb_Driver.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 120, 24);
            this.tb_Driver.Name = "tb_Driver";
            this.tb_Driver.TabIndex = 8;
            this.tb_Driver.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_Driver.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_Driver.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Driver.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_License
            // 
            this.tb_License.BackColor = System.Drawing.Color.Black;
            this.tb_License.CaretColor = System.Drawing.Color.White;
            this.tb_License.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tb_License.ForeColor = System.Drawing.Color.White;
            this.tb_License.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.tb_License.Name = "tb_License";
            this.tb_License.TabIndex = 9;
            this.tb_License.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.tb_License.GotFocus += new System.EventHandler(this.tb_GotFocus);
            this.tb_License.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_License.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // l_Coord
            // 
            this.l_Coord.AutoSize = false;
            this.l_Coord.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.l_Coord.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 154, 24);
            this.l_Coord.Name = "l_Coord";
            this.l_Coord.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // btnCarrier
            // 
            this.btnCarrier.BackColor = System.Drawing.Color.Black;
            this.btnCarrier.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCarrier.ForeColor = System.Drawing.Color.White;
            this.btnCarrier.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 28, 24);
            this.btnCarrier.Name = "btnCarrier";
            this.btnCarrier.TabStop = false;
            this.btnCarrier.Text = "...";
            this.btnCarrier.Click += new Resco.UIElements.UIMouseEventHandler(this.btnChoice_Click);
            // 
            // btnCarModel
            // 
            this.btnCarModel.BackColor = System.Drawing.Color.Black;
            this.btnCarModel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCarModel.ForeColor = System.Drawing.Color.White;
            this.btnCarModel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 28, 24);
            this.btnCarModel.Name = "btnCarModel";
            this.btnCarModel.TabStop = false;
            this.btnCarModel.Text = "...";
            this.btnCarModel.Click += new Resco.UIElements.UIMouseEventHandler(this.btnChoice_Click);
            // 
            // btnDriver
            // 
            this.btnDriver.BackColor = System.Drawing.Color.Black;
            this.btnDriver.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnDriver.ForeColor = System.Drawing.Color.White;
            this.btnDriver.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 28, 24);
            this.btnDriver.Name = "btnDriver";
            this.btnDriver.TabStop = false;
            this.btnDriver.Text = "...";
            this.btnDriver.Click += new Resco.UIElements.UIMouseEventHandler(this.btnChoice_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackColor = System.Drawing.Color.Blue;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Gray;
            this.btnKeyboard.BorderThickness = 2;
            this.btnKeyboard.Image = wfImageManager.GetImage("Iconic.keyboard");
            this.btnKeyboard.IsFocusable = false;
            this.btnKeyboard.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 66, 0, 0, 0, 40, 40);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.RoundedCornerRadius = 10;
            this.btnKeyboard.TabIndex = 21;
            this.btnKeyboard.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnGPS
            // 
            this.btnGPS.BackColor = System.Drawing.Color.Black;
            this.btnGPS.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnGPS.ForeColor = System.Drawing.Color.White;
            this.btnGPS.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 112, 0, 0, 0, 60, 40);
            this.btnGPS.Name = "btnGPS";
            this.btnGPS.TabIndex = 22;
            this.btnGPS.Text = "GPS";
            this.btnGPS.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 23;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // keyboardPro
            // 
            this.keyboardPro.Language = "Ukrainian";
            this.keyboardPro.PanelPlacement = Resco.Controls.KeyboardPro.PanelPlacementType.Docked;
            // 
            // wfTTNForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfTTNForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnGPS;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnKeyboard;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCarrier;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCarModel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnDriver;
        private Resco.UIElements.UIGridPanel uiGridPanel;
        private Resco.UIElements.UITextBox tb_Carrier;
        private Resco.UIElements.UITextBox tb_CarrierOkpo;
        private Resco.UIElements.UITextBox tb_CarBrand;
        private Resco.UIElements.UITextBox tb_CarModel;
        private Resco.UIElements.UITextBox tb_CarNumber;
        private Resco.UIElements.UITextBox tb_TrailerType;
        private Resco.UIElements.UITextBox tb_TrailerNumber;
        private Resco.UIElements.UITextBox tb_Driver;
        private Resco.UIElements.UITextBox tb_License;
        private Resco.UIElements.UILabel l_Coord;
        private Resco.Controls.KeyboardPro.KeyboardPro keyboardPro;
    }
}

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	partial class wfMoveOutForm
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.l_Caption = new Resco.UIElements.UILabel();
			this.panelTop = new Resco.UIElements.Controls.UIElementPanelControl();
			this.tb_Scan = new DalvaTix.AppForestry.wfResco.wfUITextBox();
			this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
			this.btnType = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.wfTotals1 = new DalvaTix.AppForestry.Systems.Forms.wfTotals();
			this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
			this.columnV = new Resco.Controls.SmartGrid.Column();
			this.columnD = new Resco.Controls.SmartGrid.Column();
			this.columnPriceGroup = new Resco.Controls.SmartGrid.Column();
			this.columnH = new Resco.Controls.SmartGrid.Column();
			this.columnL = new Resco.Controls.SmartGrid.Column();
			this.columnW = new Resco.Controls.SmartGrid.Column();
			this.columnK = new Resco.Controls.SmartGrid.Column();
			this.columnR = new Resco.Controls.SmartGrid.Column();
			this.columnS = new Resco.Controls.SmartGrid.Column();
			this.violationStyle1 = new Resco.Controls.SmartGrid.Style();
			this.violationStyle2 = new Resco.Controls.SmartGrid.Style();
			this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnViolation = new DalvaTix.AppForestry.wfResco.wfUIButton();
			Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
			Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
			this.panelTop.SuspendElementLayout();
			this.uiElementPanelControl1.SuspendElementLayout();
			this.wfTotals1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiLabel4
			// 
			uiLabel4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 5, 0, 0, 3, 51, 20);
			uiLabel4.Name = "uiLabel4";
			uiLabel4.TabIndex = 5;
			uiLabel4.Text = "Бирка";
			// 
			// column1
			// 

			column1.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			column1.CustomizeCells = true;
			column1.DataMember = "line_no";
			column1.HeaderText = "№";
			column1.Name = "column1";
			column1.Width = 25;
			// 
			// column2
			// 
			column2.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Resize;
			column2.CustomizeCells = true;
			column2.DataMember = "str_number";
			column2.HeaderText = "Бирка";
			column2.MinimumWidth = 50;
			column2.Name = "column2";
			column2.Width = 50;
			// 
			// column3
			// 
			column3.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Percent;
			column3.CustomizeCells = true;
			column3.DataMember = "production";
			column3.HeaderText = "Сортим.";
			column3.MinimumWidth = 60;
			column3.Name = "column3";
			column3.Width = 60;
			// 
			// column4
			// 
			column4.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			column4.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Percent;
			column4.CustomizeCells = true;
			column4.DataMember = "breed";
			column4.HeaderText = "Порода";
			column4.MinimumWidth = 60;
			column4.Name = "column4";
			column4.Width = 60;
			// 
			// l_Caption
			// 
			this.l_Caption.AutoSize = false;
			this.l_Caption.BackColor = System.Drawing.Color.Black;
			this.l_Caption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.l_Caption.ForeColor = System.Drawing.Color.White;
			this.l_Caption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 15);
			this.l_Caption.Name = "l_Caption";
			this.l_Caption.Text = "ВИВЕЗЕННЯ";
			this.l_Caption.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
			// 
			// panelTop
			// 
			this.panelTop.Children.Add(this.l_Caption);
			this.panelTop.Children.Add(uiLabel4);
			this.panelTop.Children.Add(this.tb_Scan);
			this.panelTop.Children.Add(this.btnViolation);
			this.panelTop.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(240, 47);
			this.panelTop.TabIndex = 3;
			// 
			// tb_Scan
			// 
			this.tb_Scan.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Horizontal;
			this.tb_Scan.BackColor = System.Drawing.Color.Black;
			this.tb_Scan.CaretColor = System.Drawing.Color.White;
			this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.tb_Scan.ForeColor = System.Drawing.Color.White;
			this.tb_Scan.IsNumeric = true;
			this.tb_Scan.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 59, 0, 0, 0, 140, 25);
			this.tb_Scan.Name = "tb_Scan";
			this.tb_Scan.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
			this.tb_Scan.TabIndex = 6;
			this.tb_Scan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Scan_KeyDown);
			this.tb_Scan.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Scan_Click);
			// 
			// uiElementPanelControl1
			// 
			this.uiElementPanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uiElementPanelControl1.Children.Add(this.btnType);
			this.uiElementPanelControl1.Children.Add(this.btnDel);
			this.uiElementPanelControl1.Children.Add(this.btnOK);
			this.uiElementPanelControl1.Children.Add(this.wfTotals1);
			this.uiElementPanelControl1.Location = new System.Drawing.Point(0, 181);
			this.uiElementPanelControl1.Name = "uiElementPanelControl1";
			this.uiElementPanelControl1.Size = new System.Drawing.Size(240, 112);
			this.uiElementPanelControl1.TabIndex = 1;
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
			this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 0, 53, 0, 90, 40);
			this.btnDel.Name = "btnDel";
			this.btnDel.TabIndex = 1;
			this.btnDel.Text = "Видалити";
			this.btnDel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// wfTotals1
			// 
			this.wfTotals1.content = null;
			this.wfTotals1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 40, 240, 70);
			this.wfTotals1.Name = "wfTotals1";
			this.wfTotals1.TabIndex = 5;
			// 
			// smartGrid1
			// 

			this.smartGrid1.Columns.Add(column1);
			this.smartGrid1.Columns.Add(column2);
			this.smartGrid1.Columns.Add(column3);
			this.smartGrid1.Columns.Add(column4);
			this.smartGrid1.Columns.Add(this.columnV);
			this.smartGrid1.Columns.Add(this.columnD);
			this.smartGrid1.Columns.Add(this.columnPriceGroup);
			this.smartGrid1.Columns.Add(this.columnH);
			this.smartGrid1.Columns.Add(this.columnL);
			this.smartGrid1.Columns.Add(this.columnW);
			this.smartGrid1.Columns.Add(this.columnK);
			this.smartGrid1.Columns.Add(this.columnR);
			this.smartGrid1.Columns.Add(this.columnS);
			this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.smartGrid1.ForeColor = System.Drawing.Color.Black;
			this.smartGrid1.FullRowSelect = true;
			this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.smartGrid1.Location = new System.Drawing.Point(0, 53);
			this.smartGrid1.Name = "smartGrid1";
			this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
			this.smartGrid1.SelectionForeColor = System.Drawing.Color.White;
			this.smartGrid1.Size = new System.Drawing.Size(240, 131);
			this.smartGrid1.Styles.Add(this.violationStyle1);
			this.smartGrid1.Styles.Add(this.violationStyle2);
			this.smartGrid1.TabIndex = 2;
			this.smartGrid1.Text = "smartGrid1";
			this.smartGrid1.CustomizeCell += new Resco.Controls.SmartGrid.CustomizeCellHandler(this.smartGrid1_CustomizeCell);
			this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid1_HeaderClick);
			// 
			// columnV
			// 
			this.columnV.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnV.CustomizeCells = true;
			this.columnV.DataMember = "volume";
			this.columnV.HeaderText = "V, м3";
			this.columnV.MinimumWidth = 40;
			this.columnV.Name = "columnV";
			this.columnV.Width = 40;
			// 
			// columnD
			// 
			this.columnD.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnD.CustomizeCells = true;
			this.columnD.DataMember = "diameter";
			this.columnD.HeaderText = "D, см";
			this.columnD.MinimumWidth = 40;
			this.columnD.Name = "columnD";
			this.columnD.Width = 40;
			// 
			// columnPriceGroup
			// 
			this.columnPriceGroup.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnPriceGroup.DataMember = "PriceGroup";
			this.columnPriceGroup.HeaderText = "Гр.Діам.";
			this.columnPriceGroup.MinimumWidth = 40;
			this.columnPriceGroup.Name = "columnPriceGroup";
			this.columnPriceGroup.Width = 58;
			// 
			// columnH
			// 
			this.columnH.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnH.CustomizeCells = true;
			this.columnH.DataMember = "height";
			this.columnH.HeaderText = "H, м";
			this.columnH.MinimumWidth = 34;
			this.columnH.Name = "columnH";
			this.columnH.Width = 34;
			// 
			// columnL
			// 
			this.columnL.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnL.CustomizeCells = true;
			this.columnL.DataMember = "length";
			this.columnL.HeaderText = "L, м";
			this.columnL.MinimumWidth = 32;
			this.columnL.Name = "columnL";
			this.columnL.Width = 32;
			// 
			// columnW
			// 
			this.columnW.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnW.CustomizeCells = true;
			this.columnW.DataMember = "width";
			this.columnW.HeaderText = "W, м";
			this.columnW.MinimumWidth = 37;
			this.columnW.Name = "columnW";
			this.columnW.Width = 37;
			// 
			// columnK
			// 
			this.columnK.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnK.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Resize;
			this.columnK.CustomizeCells = true;
			this.columnK.DataMember = "koef";
			this.columnK.HeaderText = "K";
			this.columnK.MinimumWidth = 20;
			this.columnK.Name = "columnK";
			this.columnK.Width = 20;
			// 
			// columnR
			// 
			this.columnR.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnR.CustomizeCells = true;
			this.columnR.DataMember = "height_class";
			this.columnR.HeaderText = "Розряд";
			this.columnR.MinimumWidth = 55;
			this.columnR.Name = "columnR";
			this.columnR.Width = 55;
			// 
			// columnS
			// 
			this.columnS.Alignment = Resco.Controls.SmartGrid.Alignment.Far;
			this.columnS.CustomizeCells = true;
			this.columnS.DataMember = "sort";
			this.columnS.HeaderText = "Кл.як.";
			this.columnS.MinimumWidth = 38;
			this.columnS.Name = "columnS";
			this.columnS.Width = 38;
			// 
			// violationStyle1
			// 
			this.violationStyle1.BackColor = System.Drawing.Color.Tomato;
			this.violationStyle1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.violationStyle1.ForeColor = System.Drawing.Color.White;
			this.violationStyle1.Name = "violationStyle1";
			// 
			// violationStyle2
			// 
			this.violationStyle2.BackColor = System.Drawing.Color.DarkRed;
			this.violationStyle2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.violationStyle2.ForeColor = System.Drawing.Color.White;
			this.violationStyle2.Name = "violationStyle2";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Black;
			this.btnOK.Image = Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
			this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 192, 61, 0, 0, 60, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// btnViolation
			// 
			this.btnViolation.BackColor = System.Drawing.Color.Transparent;
			this.btnViolation.BorderThickness = 0;
			this.btnViolation.Image = Systems.wfImageManager.GetImage("Iconic.Violation");
			this.btnViolation.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 160, 0, 5, 0, 32, 32);
			this.btnViolation.Name = "btnViolation";
			this.btnViolation.TabIndex = 7;
			this.btnViolation.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// wfMoveOutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.smartGrid1);
			this.Controls.Add(this.uiElementPanelControl1);
			this.Controls.Add(this.panelTop);
			this.Name = "wfMoveOutForm";
			this.Deactivate += new System.EventHandler(this.Form_Deactivate);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Activated += new System.EventHandler(this.Form_Activated);
			this.panelTop.ResumeElementLayout(false);
			this.uiElementPanelControl1.ResumeElementLayout(false);
			this.wfTotals1.ResumeLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private Resco.UIElements.UILabel l_Caption;
		private Resco.UIElements.Controls.UIElementPanelControl panelTop;
		private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnType;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnDel;
		private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
		private DalvaTix.AppForestry.wfResco.wfUITextBox tb_Scan;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnViolation;
		private Resco.Controls.SmartGrid.Style violationStyle1;
		private Resco.Controls.SmartGrid.Style violationStyle2;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
		private Resco.Controls.SmartGrid.Column columnPriceGroup;
		private Resco.Controls.SmartGrid.Column columnD;
		private Resco.Controls.SmartGrid.Column columnH;
		private Resco.Controls.SmartGrid.Column columnL;
		private Resco.Controls.SmartGrid.Column columnW;
		private Resco.Controls.SmartGrid.Column columnK;
		private Resco.Controls.SmartGrid.Column columnV;
		private Resco.Controls.SmartGrid.Column columnR;
		private Resco.Controls.SmartGrid.Column columnS;
		private Systems.Forms.wfTotals wfTotals1;
	}
}

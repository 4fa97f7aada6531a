namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    partial class wfContractSubjectsChoice
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new Resco.UIElements.Controls.UIElementPanelControl ();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton ();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton ();
            this.btnLanguage = new DalvaTix.AppForestry.wfResco.wfUIButton ();
            this.btnKeyBoard = new DalvaTix.AppForestry.wfResco.wfUIButton ();
            this.smartGrid = new Resco.Controls.SmartGrid.SmartGrid ();
            this.column1 = new Resco.Controls.SmartGrid.Column ();
            this.column2 = new Resco.Controls.SmartGrid.Column ();
            this.column3 = new Resco.Controls.SmartGrid.Column ();
            this.column4 = new Resco.Controls.SmartGrid.Column ();
            this.column5 = new Resco.Controls.SmartGrid.Column ();
            this.pnlTop = new Resco.UIElements.Controls.UIElementPanelControl ();
            this.l_Caption = new Resco.UIElements.UILabel ();
            this.keyboardPro = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.infoPanel = new Resco.UIElements.Controls.UIElementPanelControl ();
            this.l_Partner = new Resco.UIElements.UILabel ();
            this.l_Contract = new Resco.UIElements.UILabel ();
            this.l_ContractType = new Resco.UIElements.UILabel ();
            this.pnlBottom.SuspendElementLayout ();
            this.pnlTop.SuspendElementLayout ();
            this.infoPanel.SuspendElementLayout ();
            this.SuspendLayout ();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Children.Add (this.btnCancel);
            this.pnlBottom.Children.Add (this.btnOK);
            this.pnlBottom.Children.Add (this.btnLanguage);
            this.pnlBottom.Children.Add (this.btnKeyBoard);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point (0, 254);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size (240, 40);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Middle, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Middle, 0, 0, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.BackColor = System.Drawing.Color.Blue;
            this.btnLanguage.BorderColor = System.Drawing.Color.Gray;
            this.btnLanguage.BorderThickness = 2;
            this.btnLanguage.Font = new System.Drawing.Font ("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnLanguage.ForeColor = System.Drawing.Color.White;
            this.btnLanguage.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 21, 74, 0, 40, 40);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.RoundedCornerRadius = 10;
            this.btnLanguage.TabIndex = 2;
            this.btnLanguage.Text = "Ua";
            this.btnLanguage.Visible = false;
            this.btnLanguage.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.BackColor = System.Drawing.Color.Blue;
            this.btnKeyBoard.BorderColor = System.Drawing.Color.Gray;
            this.btnKeyBoard.BorderThickness = 2;
            this.btnKeyBoard.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.keyboard");
            this.btnKeyBoard.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 76, 19, 0, 0, 40, 40);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.RoundedCornerRadius = 10;
            this.btnKeyBoard.TabIndex = 3;
            this.btnKeyBoard.Visible = false;
            this.btnKeyBoard.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // smartGrid
            // 
            this.smartGrid.AutoSizeRowsMode = Resco.Controls.SmartGrid.AutoSizeRowsMode.AllCells;
            this.smartGrid.ColumnHeaderHeight = 32;
            this.smartGrid.Columns.Add (this.column1);
            this.smartGrid.Columns.Add (this.column2);
            this.smartGrid.Columns.Add (this.column3);
            this.smartGrid.Columns.Add (this.column4);
            this.smartGrid.Columns.Add (this.column5);
            this.smartGrid.FullRowSelect = true;
            this.smartGrid.GridLineColor = System.Drawing.Color.Black;
            this.smartGrid.HeaderBackColor = System.Drawing.Color.White;
            this.smartGrid.Location = new System.Drawing.Point (0, 70);
            this.smartGrid.Name = "smartGrid";
            this.smartGrid.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid.Size = new System.Drawing.Size (240, 180);
            this.smartGrid.TabIndex = 1;
            this.smartGrid.Text = "smartGrid1";
            this.smartGrid.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGrid_HeaderClick);
            // 
            // column1
            // 
            this.column1.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column1.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column1.DataMember = "Id";
            this.column1.HeaderText = "№";
            this.column1.Name = "column1";
            this.column1.Width = 25;
            // 
            // column2
            // 
            this.column2.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column2.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column2.DataMember = "DocNum";
            this.column2.HeaderText = "Предмет \nдоговору";
            this.column2.Name = "column2";
            this.column2.Width = 64;
            // 
            // column3
            // 
            this.column3.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column3.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column3.DataMember = "Volume";
            this.column3.HeaderText = "Об\'єм\n(м³)";
            this.column3.Name = "column3";
            this.column3.Width = 71;
            // 
            // column4
            // 
            this.column4.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column4.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column4.DataMember = "VolumeSold";
            this.column4.HeaderText = "Об\'єм \nреалізований\n(м³)";
            this.column4.Name = "column4";
            this.column4.Width = 116;
            // 
            // column5
            // 
            this.column5.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.column5.AutoSizeColumnMode = Resco.Controls.SmartGrid.AutoSizeColumnMode.Header;
            this.column5.DataMember = "VolumeAvailable";
            this.column5.HeaderText = "Об\'єм \nдоступний\n(м³)";
            this.column5.Name = "column5";
            this.column5.Width = 99;
            // 
            // pnlTop
            // 
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnlTop.Children.Add (this.l_Caption);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size (240, 21);
            this.pnlTop.TabIndex = 2;
            // 
            // l_Caption
            // 
            this.l_Caption.AutoSize = false;
            this.l_Caption.BackColor = System.Drawing.Color.Black;
            this.l_Caption.Font = new System.Drawing.Font ("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l_Caption.ForeColor = System.Drawing.Color.White;
            this.l_Caption.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 20);
            this.l_Caption.Name = "l_Caption";
            this.l_Caption.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // keyboardPro
            // 
            this.keyboardPro.GestureMode = Resco.Controls.KeyboardPro.GestureModeType.OnRelease;
            this.keyboardPro.Language = "Ukrainian";
            this.keyboardPro.PanelPlacement = Resco.Controls.KeyboardPro.PanelPlacementType.Bottom;
            this.keyboardPro.VisibilityChanged += new System.EventHandler(this.keyboardPro_VisibilityChanged);
            // 
            // infoPanel
            // 
            this.infoPanel.Children.Add (this.l_Partner);
            this.infoPanel.Children.Add (this.l_Contract);
            this.infoPanel.Children.Add (this.l_ContractType);
            this.infoPanel.Location = new System.Drawing.Point (0, 19);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size (240, 52);
            this.infoPanel.TabIndex = 4;
            // 
            // l_Partner
            // 
            this.l_Partner.AutoSize = false;
            this.l_Partner.BorderColor = System.Drawing.Color.Black;
            this.l_Partner.BorderThickness = 1;
            this.l_Partner.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.l_Partner.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 18);
            this.l_Partner.Name = "l_Partner";
            this.l_Partner.Text = "Контрагент";
            // 
            // l_Contract
            // 
            this.l_Contract.AutoSize = false;
            this.l_Contract.BorderColor = System.Drawing.Color.Black;
            this.l_Contract.BorderThickness = 1;
            this.l_Contract.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.l_Contract.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 17, 0, 0, 240, 18);
            this.l_Contract.Name = "l_Contract";
            this.l_Contract.TabIndex = 1;
            this.l_Contract.Text = "№";
            // 
            // l_ContractType
            // 
            this.l_ContractType.AutoSize = false;
            this.l_ContractType.BorderColor = System.Drawing.Color.Black;
            this.l_ContractType.BorderThickness = 1;
            this.l_ContractType.Font = new System.Drawing.Font ("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.l_ContractType.Layout = new Resco.UIElements.ElementLayout (Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Middle, 0, 34, 0, 0, 240, 18);
            this.l_ContractType.Name = "l_ContractType";
            this.l_ContractType.TabIndex = 2;
            this.l_ContractType.Text = "Тип";
            // 
            // wfContractSubjectsChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size (240, 294);
            this.Controls.Add (this.infoPanel);
            this.Controls.Add (this.pnlTop);
            this.Controls.Add (this.pnlBottom);
            this.Controls.Add (this.smartGrid);
            this.Name = "wfContractSubjectsChoice";
            this.pnlBottom.ResumeElementLayout (false);
            this.pnlTop.ResumeElementLayout (false);
            this.infoPanel.ResumeElementLayout (false);
            this.ResumeLayout (false);
        }
        
        #endregion

        private Resco.UIElements.Controls.UIElementPanelControl pnlBottom;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid;
        private Resco.Controls.SmartGrid.Column column2;
        private Resco.Controls.SmartGrid.Column column3;
        private Resco.UIElements.Controls.UIElementPanelControl pnlTop;
        private Resco.UIElements.UILabel l_Caption;
        private Resco.Controls.KeyboardPro.KeyboardPro keyboardPro;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnLanguage;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnKeyBoard;
        private Resco.Controls.SmartGrid.Column column1;
        private Resco.Controls.SmartGrid.Column column4;
        private Resco.Controls.SmartGrid.Column column5;
        private Resco.UIElements.Controls.UIElementPanelControl infoPanel;
        private Resco.UIElements.UILabel l_Partner;
        private Resco.UIElements.UILabel l_Contract;
        private Resco.UIElements.UILabel l_ContractType;
    }
}

namespace DalvaTix.AppForestry.Inspector
{
    partial class chkScanerForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_Scan = new System.Windows.Forms.TextBox();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            this.column1 = new Resco.Controls.SmartGrid.Column();
            this.column2 = new Resco.Controls.SmartGrid.Column();
            this.labelStyle = new Resco.Controls.SmartGrid.Style();
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.l_Total = new Resco.UIElements.UILabel();
            this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "СКАНУВАННЯ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(11, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 29);
            this.label2.Text = "Бирка:";
            // 
            // tb_Scan
            // 
            this.tb_Scan.BackColor = System.Drawing.Color.Black;
            this.tb_Scan.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.tb_Scan.ForeColor = System.Drawing.Color.White;
            this.tb_Scan.Location = new System.Drawing.Point(83, 24);
            this.tb_Scan.Name = "tb_Scan";
            this.tb_Scan.Size = new System.Drawing.Size(147, 32);
            this.tb_Scan.TabIndex = 2;
            this.tb_Scan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Scan_KeyDown);
            this.tb_Scan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_Scan_KeyPress);
            // 
            // smartGrid1
            // 
            this.smartGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.smartGrid1.Columns.Add(this.column1);
            this.smartGrid1.Columns.Add(this.column2);
            this.smartGrid1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.smartGrid1.FullRowSelect = true;
            this.smartGrid1.HeaderFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.smartGrid1.Location = new System.Drawing.Point(3, 62);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.ScrollWidth = 30;
            this.smartGrid1.SelectionBackColor = System.Drawing.Color.Black;
            this.smartGrid1.Size = new System.Drawing.Size(234, 157);
            this.smartGrid1.Styles.Add(this.labelStyle);
            this.smartGrid1.TabIndex = 3;
            this.smartGrid1.Text = "smartGrid1";
            // 
            // column1
            // 
            this.column1.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.column1.DataMember = "line_no";
            this.column1.HeaderText = "№ з/п";
            this.column1.Name = "column1";
            this.column1.Width = 60;
            // 
            // column2
            // 
            this.column2.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            this.column2.AlternatingStyle = "labelStyle";
            this.column2.DataMember = "label_id";
            this.column2.HeaderText = "Перелiк бирок";
            this.column2.Name = "column2";
            this.column2.Style = "labelStyle";
            this.column2.Width = 140;
            // 
            // labelStyle
            // 
            this.labelStyle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.labelStyle.FormatString = "{0:D9}";
            this.labelStyle.Name = "labelStyle";
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiElementPanelControl1.Children.Add(this.btnCancel);
            this.uiElementPanelControl1.Children.Add(this.btnOK);
            this.uiElementPanelControl1.Children.Add(this.uiLabel1);
            this.uiElementPanelControl1.Children.Add(this.l_Total);
            this.uiElementPanelControl1.Children.Add(this.btnDel);
            this.uiElementPanelControl1.Location = new System.Drawing.Point(0, 225);
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(240, 69);
            this.uiElementPanelControl1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 75, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "ВИХIД";
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 75, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "ЗАПИТ";
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiLabel1
            // 
            this.uiLabel1.BorderThickness = 1;
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 18, 0, 0, 45, 102, 22);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TabIndex = 2;
            this.uiLabel1.Text = "Всього, шт.:";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // l_Total
            // 
            this.l_Total.AutoSize = false;
            this.l_Total.BackColor = System.Drawing.Color.Black;
            this.l_Total.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.l_Total.ForeColor = System.Drawing.Color.White;
            this.l_Total.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 16, 45, 104, 22);
            this.l_Total.Name = "l_Total";
            this.l_Total.TabIndex = 3;
            this.l_Total.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Black;
            this.btnDel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 114, 41, 0, 0, 80, 40);
            this.btnDel.Name = "btnDel";
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "Видалити";
            this.btnDel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // chkScanerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.uiElementPanelControl1);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.tb_Scan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "chkScanerForm";
            this.Deactivate += new System.EventHandler(this.chkScanerForm_Deactivate);
            this.Activated += new System.EventHandler(this.chkScanerForm_Activated);
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_Scan;
        private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
        private Resco.Controls.SmartGrid.Column column1;
        private Resco.Controls.SmartGrid.Column column2;
        private Resco.Controls.SmartGrid.Style labelStyle;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private wfResco.wfUIButton btnCancel;
        private wfResco.wfUIButton btnOK;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel l_Total;
        private wfResco.wfUIButton btnDel;
    }
}

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	partial class wfInventPeopleForm
	{
		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.uiTextBox1 = new Resco.UIElements.UITextBox();
            this.uiTextBox2 = new Resco.UIElements.UITextBox();
            this.uiTextBox3 = new Resco.UIElements.UITextBox();
            this.keyboardPro1 = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.btnKeyboard = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnLanguage = new  DalvaTix.AppForestry.wfResco.wfUIButton();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
            ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Children.Add(this.btnKeyboard);
            this.uiMainPanelControl.Children.Add(this.btnLanguage);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ВВЕДЕННЯ РЕКВІЗИТІВ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = false;
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 99, 34);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "Відповідальний\r\nза зберігання:";
            uiLabel1.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel2
            // 
            uiLabel2.AutoSize = false;
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 99, 34);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 1;
            uiLabel2.Text = "Голова комісії:";
            uiLabel2.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // uiLabel3
            // 
            uiLabel3.AutoSize = false;
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 99, 34);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.TabIndex = 2;
            uiLabel3.Text = "Керівник\r\nпідрозділу:";
            uiLabel3.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2);
            this.uiGridPanel1.Children.Add(uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add(uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add(uiLabel3, 0, 2);
            this.uiGridPanel1.Children.Add(this.uiTextBox1, 1, 0);
            this.uiGridPanel1.Children.Add(this.uiTextBox2, 1, 1);
            this.uiGridPanel1.Children.Add(this.uiTextBox3, 1, 2);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(43D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(57D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 115);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Star, true));
            // 
            // uiTextBox1
            // 
            this.uiTextBox1.BackColor = System.Drawing.Color.Black;
            this.uiTextBox1.CaretColor = System.Drawing.Color.White;
            this.uiTextBox1.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "person", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox1.ForeColor = System.Drawing.Color.White;
            this.uiTextBox1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 132, 34);
            this.uiTextBox1.Multiline = true;
            this.uiTextBox1.Name = "uiTextBox1";
            this.uiTextBox1.ReadOnly = true;
            this.uiTextBox1.TabIndex = 3;
            this.uiTextBox1.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiTextBox2
            // 
            this.uiTextBox2.BackColor = System.Drawing.Color.Black;
            this.uiTextBox2.CaretColor = System.Drawing.Color.White;
            this.uiTextBox2.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "commission_head", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox2.ForeColor = System.Drawing.Color.White;
            this.uiTextBox2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 132, 34);
            this.uiTextBox2.Multiline = true;
            this.uiTextBox2.Name = "uiTextBox2";
            this.uiTextBox2.TabIndex = 4;
            this.uiTextBox2.GotFocus += new System.EventHandler(this.uiTextBox2_GotFocus);
            this.uiTextBox2.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // uiTextBox3
            // 
            this.uiTextBox3.BackColor = System.Drawing.Color.Black;
            this.uiTextBox3.CaretColor = System.Drawing.Color.White;
            this.uiTextBox3.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "subdivision_chief", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiTextBox3.ForeColor = System.Drawing.Color.White;
            this.uiTextBox3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 132, 34);
            this.uiTextBox3.Multiline = true;
            this.uiTextBox3.Name = "uiTextBox3";
            this.uiTextBox3.ReadOnly = true;
            this.uiTextBox3.TabIndex = 5;
            this.uiTextBox3.Click += new Resco.UIElements.UIMouseEventHandler(this.uiTextBox_Click);
            // 
            // keyboardPro1
            // 
            this.keyboardPro1.Language = "Ukrainian";
            //
            // btnKeyboard
            //
            this.btnKeyboard.BackColor = System.Drawing.Color.Blue;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Gray;
            this.btnKeyboard.BorderThickness = 2;
            this.btnKeyboard.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnKeyboard.ForeColor = System.Drawing.Color.White;
            this.btnKeyboard.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.keyboard");
            this.btnKeyboard.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 76, 276, 0, 0, 40, 40);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.RoundedCornerRadius = 10;
            this.btnKeyboard.TabIndex = 4;
            this.btnKeyboard.Visible = false;
            this.btnKeyboard.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            //
            // btnLanguage
            //
            this.btnLanguage.BackColor = System.Drawing.Color.Blue;
            this.btnLanguage.BorderColor = System.Drawing.Color.Gray;
            this.btnLanguage.BorderThickness = 2;
            this.btnLanguage.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnLanguage.ForeColor = System.Drawing.Color.White;
            this.btnLanguage.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 261, 74, 0, 40, 40);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.RoundedCornerRadius = 10;
            this.btnLanguage.TabIndex = 5;
            this.btnLanguage.Text = "Ua";
            this.btnLanguage.Visible = false;
            this.btnLanguage.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfInventPeopleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfInventPeopleForm";
            ((Resco.UIElements.Controls.UIElementControl)(this.uiMainPanelControl)).ResumeElementLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		private  DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private  DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
		private Resco.UIElements.UITextBox uiTextBox1;
		private Resco.UIElements.UITextBox uiTextBox2;
		private Resco.UIElements.UITextBox uiTextBox3;
        private Resco.Controls.KeyboardPro.KeyboardPro keyboardPro1;
        private  DalvaTix.AppForestry.wfResco.wfUIButton btnKeyboard;
        private  DalvaTix.AppForestry.wfResco.wfUIButton btnLanguage;
    }
}

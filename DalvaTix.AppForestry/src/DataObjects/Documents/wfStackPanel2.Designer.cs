namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfStackPanel2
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiElementPanelControl1 = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.tb_Height = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.uiLabel3 = new Resco.UIElements.UILabel();
            this.tb_Length = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.uiLabel4 = new Resco.UIElements.UILabel();
            this.uiLabel5 = new Resco.UIElements.UILabel();
            this.uiLabel6 = new Resco.UIElements.UILabel();
            this.uiLabel7 = new Resco.UIElements.UILabel();
            this.uiLabel8 = new Resco.UIElements.UILabel();
            this.uiButton1 = new Resco.UIElements.UIButton();
            this.uiElementPanelControl1.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiElementPanelControl1
            // 
            this.uiElementPanelControl1.Children.Add(this.uiGridPanel1);
            this.uiElementPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl1.Name = "uiElementPanelControl1";
            this.uiElementPanelControl1.Size = new System.Drawing.Size(220, 150);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.BackColor = System.Drawing.Color.LightGray;
            this.uiGridPanel1.BorderThickness = 2;
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(1, 0, 1, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel1, 0, 0, 2, 1);
            this.uiGridPanel1.Children.Add(this.tb_Height, 0, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel3, 0, 1);
            this.uiGridPanel1.Children.Add(this.tb_Length, 1, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel4, 1, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel5, 1, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel6, 0, 2);
            this.uiGridPanel1.Children.Add(this.uiLabel7, 1, 2);
            this.uiGridPanel1.Children.Add(this.uiLabel8, 0, 3, 2, 1);
            this.uiGridPanel1.Children.Add(this.uiButton1, 0, 4, 2, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 150);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "str_number", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 214, 29);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // tb_Height
            // 
            this.tb_Height.BackColor = System.Drawing.Color.Black;
            this.tb_Height.CaretColor = System.Drawing.Color.White;
            this.tb_Height.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "height", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Height.ForeColor = System.Drawing.Color.White;
            this.tb_Height.IsNumeric = true;
            this.tb_Height.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 58, 24);
            this.tb_Height.Name = "tb_Height";
            this.tb_Height.NumScale = 2;
            this.tb_Height.TabIndex = 1;
            this.tb_Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Height_KeyDown);
            this.tb_Height.LostFocus += new System.EventHandler(this.tb_Height_LostFocus);
            this.tb_Height.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Height_Click);
            // 
            // uiLabel2
            // 
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 24, 18);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 2;
            this.uiLabel2.Text = "H=";
            this.uiLabel2.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = false;
            this.uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 18);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.TabIndex = 3;
            this.uiLabel3.Text = "м";
            this.uiLabel3.TextAlignment = Resco.Drawing.Alignment.Right;
            // 
            // tb_Length
            // 
            this.tb_Length.BackColor = System.Drawing.Color.Black;
            this.tb_Length.CaretColor = System.Drawing.Color.White;
            this.tb_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Length.ForeColor = System.Drawing.Color.White;
            this.tb_Length.IsNumeric = true;
            this.tb_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 58, 24);
            this.tb_Length.Name = "tb_Length";
            this.tb_Length.NumScale = 2;
            this.tb_Length.TabIndex = 2;
            this.tb_Length.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Length_KeyDown);
            this.tb_Length.LostFocus += new System.EventHandler(this.tb_Length_LostFocus);
            this.tb_Length.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Length_Click);
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = false;
            this.uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 24, 18);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.TabIndex = 4;
            this.uiLabel4.Text = "L=";
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = false;
            this.uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 18, 18);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.TabIndex = 5;
            this.uiLabel5.Text = "м";
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = false;
            this.uiLabel6.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "width", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 106, 29);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.TabIndex = 6;
            this.uiLabel6.TextAlignment = Resco.Drawing.Alignment.Left;
            this.uiLabel6.TextFormat = "W={0:0.00} м";
            // 
            // uiLabel7
            // 
            this.uiLabel7.AutoSize = false;
            this.uiLabel7.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "koef", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.uiLabel7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 106, 29);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.TabIndex = 7;
            this.uiLabel7.TextAlignment = Resco.Drawing.Alignment.Left;
            this.uiLabel7.TextFormat = "K={0:0.00} м";
            // 
            // uiLabel8
            // 
            this.uiLabel8.AutoSize = false;
            this.uiLabel8.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "volume", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 214, 29);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.TabIndex = 8;
            this.uiLabel8.TextAlignment = Resco.Drawing.Alignment.Left;
            this.uiLabel8.TextFormat = "V={0:0.0000} м3";
            // 
            // uiButton1
            // 
            this.uiButton1.BackColor = System.Drawing.Color.Black;
            this.uiButton1.ForeColor = System.Drawing.Color.White;
            this.uiButton1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 50, 29);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.RoundedCornerRadius = 10;
            this.uiButton1.TabIndex = 3;
            this.uiButton1.Text = "OK";
            this.uiButton1.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton1_Click);
            // 
            // wfStackPanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.uiElementPanelControl1);
            this.Name = "wfStackPanel2";
            this.Size = new System.Drawing.Size(220, 150);
            this.uiElementPanelControl1.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl1;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private Resco.UIElements.UILabel uiLabel1;
        private DalvaTix.AppForestry.wfResco.wfUITextBox tb_Height;
        private Resco.UIElements.UILabel uiLabel2;
        private Resco.UIElements.UILabel uiLabel3;
        private DalvaTix.AppForestry.wfResco.wfUITextBox tb_Length;
        private Resco.UIElements.UILabel uiLabel4;
        private Resco.UIElements.UILabel uiLabel5;
        private Resco.UIElements.UILabel uiLabel6;
        private Resco.UIElements.UILabel uiLabel7;
        private Resco.UIElements.UILabel uiLabel8;
        public Resco.UIElements.UIButton uiButton1;
    }
}

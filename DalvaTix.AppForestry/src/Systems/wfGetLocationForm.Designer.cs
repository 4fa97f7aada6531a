namespace DalvaTix.AppForestry.Systems
{
    partial class wfGetLocationForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btnExit = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.uiLabel3 = new Resco.UIElements.UILabel();
            this.uiLabel4 = new Resco.UIElements.UILabel();
            this.uiLabel5 = new Resco.UIElements.UILabel();
            this.uiLabel6 = new Resco.UIElements.UILabel();
            this.l_Status = new Resco.UIElements.UILabel();
            this.uiLabel9 = new Resco.UIElements.UILabel();
            this.uiLabel8 = new Resco.UIElements.UILabel();
            this.uiLabel10 = new Resco.UIElements.UILabel();
            this.uiLabel11 = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnExit);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "GPS";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Black;
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 80, 40);
            this.btnExit.Name = "btnExit";
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Вихiд";
            this.btnExit.Click += new Resco.UIElements.UIMouseEventHandler(this.btnExit_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.Children.Add(this.uiLabel1, 0, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel2, 0, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel3, 0, 2);
            this.uiGridPanel1.Children.Add(this.uiLabel4, 0, 3);
            this.uiGridPanel1.Children.Add(this.uiLabel5, 0, 4);
            this.uiGridPanel1.Children.Add(this.uiLabel6, 0, 5);
            this.uiGridPanel1.Children.Add(this.l_Status, 1, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel9, 1, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel8, 1, 2);
            this.uiGridPanel1.Children.Add(this.uiLabel10, 1, 4);
            this.uiGridPanel1.Children.Add(this.uiLabel11, 1, 5);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(40, default(Resco.UIElements.GridLineValueType), true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(60, default(Resco.UIElements.GridLineValueType), true));
            this.uiGridPanel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, default(Resco.UIElements.GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, default(Resco.UIElements.GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, default(Resco.UIElements.GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, default(Resco.UIElements.GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, default(Resco.UIElements.GridLineValueType), true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, default(Resco.UIElements.GridLineValueType), true));
            // 
            // uiLabel1
            // 
            this.uiLabel1.ForeColor = System.Drawing.Color.Blue;
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 51, 18);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "Статус";
            // 
            // uiLabel2
            // 
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 37, 18);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.Text = "Дата";
            // 
            // uiLabel3
            // 
            this.uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 28, 18);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.TabIndex = 2;
            this.uiLabel3.Text = "Час";
            // 
            // uiLabel4
            // 
            this.uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 93, 18);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.TabIndex = 3;
            this.uiLabel4.Text = "Координати";
            // 
            // uiLabel5
            // 
            this.uiLabel5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 53, 18);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.TabIndex = 4;
            this.uiLabel5.Text = "Широта";
            // 
            // uiLabel6
            // 
            this.uiLabel6.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 55, 18);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.TabIndex = 5;
            this.uiLabel6.Text = "Довгота";
            // 
            // l_Status
            // 
            this.l_Status.ForeColor = System.Drawing.Color.Blue;
            this.l_Status.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 108, 36);
            this.l_Status.Name = "l_Status";
            this.l_Status.TabIndex = 7;
            this.l_Status.Text = "Встановлення\r\nзв'язку";
            // 
            // uiLabel9
            // 
            this.uiLabel9.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "strDate", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiLabel9.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 69, 18);
            this.uiLabel9.Name = "uiLabel9";
            this.uiLabel9.TabIndex = 8;
            // 
            // uiLabel8
            // 
            this.uiLabel8.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "strTime", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 70, 18);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.TabIndex = 9;
            // 
            // uiLabel10
            // 
            this.uiLabel10.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "strLatitude", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiLabel10.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 95, 18);
            this.uiLabel10.Name = "uiLabel10";
            this.uiLabel10.TabIndex = 10;
            // 
            // uiLabel11
            // 
            this.uiLabel11.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "strLongitude", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiLabel11.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 108, 18);
            this.uiLabel11.Name = "uiLabel11";
            this.uiLabel11.TabIndex = 11;
            // 
            // wfGetLocationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfGetLocationForm";
            this.Load += new System.EventHandler(this.wfGetLocationForm_Load);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        private DalvaTix.AppForestry.wfResco.wfUIButton btnExit;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel uiLabel2;
        private Resco.UIElements.UILabel uiLabel3;
        private Resco.UIElements.UILabel uiLabel4;
        private Resco.UIElements.UILabel uiLabel5;
        private Resco.UIElements.UILabel uiLabel6;
        private Resco.UIElements.UILabel l_Status;
        private Resco.UIElements.UILabel uiLabel9;
        private Resco.UIElements.UILabel uiLabel8;
        private Resco.UIElements.UILabel uiLabel10;
        private Resco.UIElements.UILabel uiLabel11;
    }
}

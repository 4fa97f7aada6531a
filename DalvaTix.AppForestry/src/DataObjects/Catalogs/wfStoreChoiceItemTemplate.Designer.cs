namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public class wfStoreChoiceItemTemplate : Resco.UIElements.UIUserPanel
    {
        private System.ComponentModel.IContainer components = null;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel uiLabel2;

        public wfStoreChoiceItemTemplate()
        {
            this.InitializeComponent();
        }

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
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "display_name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.ForeColor = System.Drawing.Color.White;
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 234, 18);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = false;
            this.uiLabel2.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "owner.name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.uiLabel2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiLabel2.ForeColor = System.Drawing.Color.White;
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 234, 18);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // wfStoreChoiceItemTemplate
            // 
            this.AllowedScrollDirection = Resco.UIElements.ScrollDirection.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Black;
            this.Children.Add(this.uiLabel1);
            this.Children.Add(this.uiLabel2);
            this.Padding = new Resco.UIElements.Thickness(3, 3, 3, 3);
            this.RoundedCornerRadius = 10;
            this.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.Size = new System.Drawing.Size(240, 45);
            this.ResumeLayout();

        }
    }
}

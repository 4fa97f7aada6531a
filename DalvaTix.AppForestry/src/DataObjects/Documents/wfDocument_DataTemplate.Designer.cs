namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfDocument_DataTemplate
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
            this.l_Num = new Resco.UIElements.UILabel();
            this.l_Time = new Resco.UIElements.UILabel();
            this.btnDel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnPrint = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiImage1 = new Resco.UIElements.UIImage();
            this.SuspendLayout();
            // 
            // l_Num
            // 
            this.l_Num.AutoSize = false;
            this.l_Num.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "docnum", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.l_Num.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.l_Num.ForeColor = System.Drawing.Color.White;
            this.l_Num.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 26, 0, 0, 0, 174, 20);
            this.l_Num.Name = "l_Num";
            // 
            // l_Time
            // 
            this.l_Time.AutoSize = false;
            this.l_Time.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "time_format", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.l_Time.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.l_Time.ForeColor = System.Drawing.Color.White;
            this.l_Time.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 26, 0, 0, 0, 174, 17);
            this.l_Time.Name = "l_Time";
            this.l_Time.TabIndex = 1;
            this.l_Time.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
            // 
            // btnDel
            // 
            this.btnDel.AutoSize = true;
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BorderThickness = 0;
            this.btnDel.DataBindings.Add(new Resco.UIElements.ElementBinding("Visible", "open", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnDel.FocusedBackground.BorderThickness = 0;
            this.btnDel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.Delete");
            this.btnDel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 208, 0, 0, 0, 32, 32);
            this.btnDel.Name = "btnDel";
            this.btnDel.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.PressedBackground.BorderThickness = 0;
            this.btnDel.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.AutoSize = true;
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BorderThickness = 0;
            this.btnPrint.DataBindings.Add(new Resco.UIElements.ElementBinding("Visible", "closed", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnPrint.FocusedBackground.BorderThickness = 0;
            this.btnPrint.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.Print");
            this.btnPrint.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 32, 32);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.PressedBackground.BorderThickness = 0;
            this.btnPrint.TabIndex = 3;
            // 
            // uiImage1
            // 
            this.uiImage1.DataBindings.Add(new Resco.UIElements.ElementBinding("Visible", "closed", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.uiImage1.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.Check");
            this.uiImage1.ImageSizeMode = Resco.UIElements.ImageSizeMode.ShrinkFit;
            this.uiImage1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Center, 2, 0, 0, 0, 20, 20);
            this.uiImage1.Name = "uiImage1";
            this.uiImage1.TabIndex = 4;
            // 
            // wfDocument_DataTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Black;
            this.Children.Add(this.l_Num);
            this.Children.Add(this.l_Time);
            this.Children.Add(this.btnDel);
            this.Children.Add(this.btnPrint);
            this.Children.Add(this.uiImage1);
            this.EnableScroll = false;
            this.Padding = new Resco.UIElements.Thickness(3);
            this.RoundedCornerRadius = 10;
            this.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            this.Size = new System.Drawing.Size(238, 40);
            this.ResumeLayout();

        }

        #endregion

        private Resco.UIElements.UILabel l_Num;
        private Resco.UIElements.UILabel l_Time;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnDel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnPrint;
        private Resco.UIElements.UIImage uiImage1;
    }
}

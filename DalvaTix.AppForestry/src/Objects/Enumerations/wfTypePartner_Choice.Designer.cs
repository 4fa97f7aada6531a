namespace DalvaTix.AppForestry.Objects.Enumerations
{
    partial class wfTypePartner_Choice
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
            this.btnIndependentContractor = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOwnTeam = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnBack);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ПРИЙМАННЯ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.btnIndependentContractor);
            this.uiPanel.Children.Add(this.btnOwnTeam);
            // 
            // btnIndependentContractor
            // 
            this.btnIndependentContractor.BackColor = System.Drawing.Color.Black;
            this.btnIndependentContractor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnIndependentContractor.ForeColor = System.Drawing.Color.White;
            this.btnIndependentContractor.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 10, 10, 10, 10, 220, 90);
            this.btnIndependentContractor.Name = "btnIndependentContractor";
            this.btnIndependentContractor.RoundedCornerRadius = 15;
            this.btnIndependentContractor.Text = "ВIД НАЙМАНИХ БРИГАД\r\n(ПIДРЯДНИКIВ)";
            this.btnIndependentContractor.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnOwnTeam
            // 
            this.btnOwnTeam.BackColor = System.Drawing.Color.Black;
            this.btnOwnTeam.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnOwnTeam.ForeColor = System.Drawing.Color.White;
            this.btnOwnTeam.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 10, 137, 10, 20, 220, 90);
            this.btnOwnTeam.Name = "btnOwnTeam";
            this.btnOwnTeam.RoundedCornerRadius = 15;
            this.btnOwnTeam.TabIndex = 1;
            this.btnOwnTeam.Text = "ВIД ВЛАСНИХ БРИГАД\r\n(РОБIТНИКIВ)";
            this.btnOwnTeam.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 1, 60, 44);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 2;
            this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Click);
            // 
            // wfTypePartner_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfTypePartner_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }

        private DalvaTix.AppForestry.wfResco.wfUIButton btnIndependentContractor;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOwnTeam;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnBack;
    }
}

namespace DalvaTix.AppForestry.Exchange
{
    partial class InitDataForm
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
            this.uiButton_Exit = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.c_Log = new Resco.UIElements.UITextBox();
            this.bt_InitData = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiProgressBar = new Resco.UIElements.UIProgressBar();
            this.uiPerfomance = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.uiButton_Exit);
            this.uiMainPanelControl.Children.Add(this.bt_InitData);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "Початкова ініціалізація";
            this.uiPanel.Children.Add(this.c_Log);
            this.uiPanel.Children.Add(this.uiProgressBar);
            this.uiPanel.Children.Add(this.uiPerfomance);
            // 
            // uiButton_Exit
            // 
            this.uiButton_Exit.BackColor = System.Drawing.Color.Black;
            this.uiButton_Exit.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.uiButton_Exit.BorderColor = System.Drawing.Color.Black;
            this.uiButton_Exit.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.uiButton_Exit.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.uiButton_Exit.ForeColor = System.Drawing.Color.White;
            this.uiButton_Exit.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 100, 40);
            this.uiButton_Exit.Name = "uiButton_Exit";
            this.uiButton_Exit.TabIndex = 2;
            this.uiButton_Exit.TabStop = false;
            this.uiButton_Exit.Text = "Вихід";
            this.uiButton_Exit.Click += new Resco.UIElements.UIMouseEventHandler(this.uiButton_Exit_Click);
            // 
            // c_Log
            // 
            this.c_Log.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.c_Log.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 40, 240, 188);
            this.c_Log.MaxLength = -1;
            this.c_Log.Multiline = true;
            this.c_Log.Name = "c_Log";
            this.c_Log.ReadOnly = true;
            this.c_Log.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // bt_InitData
            // 
            this.bt_InitData.BackColor = System.Drawing.Color.Black;
            this.bt_InitData.BackgroundImageProperties = new Resco.UIElements.ImageBrushProperties(new System.Drawing.Size(0, 0), new System.Drawing.Point(0, 0));
            this.bt_InitData.BorderColor = System.Drawing.Color.Black;
            this.bt_InitData.FocusedBackground.BorderColor = System.Drawing.Color.DarkGray;
            this.bt_InitData.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.bt_InitData.ForeColor = System.Drawing.Color.White;
            this.bt_InitData.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 2, 2, 2, 2, 120, 40);
            this.bt_InitData.Name = "bt_InitData";
            this.bt_InitData.TabIndex = 2;
            this.bt_InitData.TabStop = false;
            this.bt_InitData.Text = "Виконати";
            this.bt_InitData.Click += new Resco.UIElements.UIMouseEventHandler(this.bt_InitData_Click);
            // 
            // uiProgressBar
            // 
            this.uiProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.uiProgressBar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiProgressBar.ForeColor = System.Drawing.Color.DarkGray;
            this.uiProgressBar.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 240, 19);
            this.uiProgressBar.Name = "uiProgressBar";
            this.uiProgressBar.ProgressFill.BackColor = System.Drawing.Color.Black;
            this.uiProgressBar.TabIndex = 1;
            this.uiProgressBar.TextFormat = "{0:P0}";
            // 
            // uiPerfomance
            // 
            this.uiPerfomance.AutoSize = false;
            this.uiPerfomance.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 19, 240, 19);
            this.uiPerfomance.Name = "uiPerfomance";
            this.uiPerfomance.TabIndex = 2;
            this.uiPerfomance.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            // 
            // InitDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "InitDataForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
        private DalvaTix.AppForestry.wfResco.wfUIButton uiButton_Exit;
        private DalvaTix.AppForestry.wfResco.wfUIButton bt_InitData;
        private Resco.UIElements.UITextBox c_Log;
        private Resco.UIElements.UIProgressBar uiProgressBar;
        private Resco.UIElements.UILabel uiPerfomance;
    }
}

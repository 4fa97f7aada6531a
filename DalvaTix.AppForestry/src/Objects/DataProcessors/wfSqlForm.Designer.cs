namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    partial class wfSqlForm : Systems.wfBaseForm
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
            this.components = new System.ComponentModel.Container();
            this.btnClose = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnRun = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.keyboardPro1 = new Resco.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.btnLanguage = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnKeyboard = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.tbCommand = new Resco.UIElements.UITextBox();
            this.uiTextBoxButton1 = new Resco.UIElements.UITextBoxButton();
            this.l_Result = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.AddRange(new Resco.UIElements.UIElement[] {
            this.btnClose,
            this.btnRun,
            this.btnLanguage,
            this.btnKeyboard});
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "SQL запит";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.AddRange(new Resco.UIElements.UIElement[] {
            this.tbCommand,
            this.l_Result});
            this.uiPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 22, 0, 40, 240, 232);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Black;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Вихід";
            this.btnClose.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnRun
            // 
            this.btnRun.BackColor = System.Drawing.Color.Black;
            this.btnRun.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnRun.ForeColor = System.Drawing.Color.White;
            this.btnRun.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 150, 266, 0, 0, 90, 40);
            this.btnRun.Name = "btnRun";
            this.btnRun.TabIndex = 3;
            this.btnRun.Text = "Виконати";
            this.btnRun.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.BackColor = System.Drawing.Color.Blue;
            this.btnLanguage.BorderColor = System.Drawing.Color.Gray;
            this.btnLanguage.BorderThickness = 2;
            this.btnLanguage.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnLanguage.ForeColor = System.Drawing.Color.White;
            this.btnLanguage.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 0, 0, 93, 0, 40, 40);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.RoundedCornerRadius = 10;
            this.btnLanguage.TabIndex = 13;
            this.btnLanguage.Text = "En";
            this.btnLanguage.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackColor = System.Drawing.Color.Blue;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Gray;
            this.btnKeyboard.BorderThickness = 2;
            this.btnKeyboard.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnKeyboard.ForeColor = System.Drawing.Color.White;
            this.btnKeyboard.Image = Systems.wfImageManager.GetImage("Iconic.keyboard");
            this.btnKeyboard.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 63, 0, 0, 0, 40, 40);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.RoundedCornerRadius = 10;
            this.btnKeyboard.TabIndex = 12;
            this.btnKeyboard.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnKeyboard.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // tbCommand
            // 
            this.tbCommand.Buttons.Add(this.uiTextBoxButton1);
            this.tbCommand.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tbCommand.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 115);
            this.tbCommand.Multiline = true;
            this.tbCommand.Name = "tbCommand";
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Resco.UIElements.TextBoxAction.Clear;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton1.StateIcon = Resco.UIElements.StateIcon.Cross2;
            this.uiTextBoxButton1.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.TextNotEmpty;
            // 
            // l_Result
            // 
            this.l_Result.AutoSize = false;
            this.l_Result.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Italic);
            this.l_Result.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 240, 115);
            this.l_Result.Name = "l_Result";
            this.l_Result.TabIndex = 1;
            // 
            // wfSqlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfSqlForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private wfResco.wfUIButton btnClose;
        private wfResco.wfUIButton btnRun;
        private Resco.Controls.KeyboardPro.KeyboardPro keyboardPro1;
        private wfResco.wfUIButton btnLanguage;
        private wfResco.wfUIButton btnKeyboard;
        private Resco.UIElements.UITextBox tbCommand;
        private Resco.UIElements.UITextBoxButton uiTextBoxButton1;
        private Resco.UIElements.UILabel l_Result;
    }
}

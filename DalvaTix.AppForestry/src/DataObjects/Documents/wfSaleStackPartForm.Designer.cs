#pragma warning disable

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    partial class wfSaleStackPartForm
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

        private void InitializeComponent()
        {
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnSave = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.stackPanel = new DalvaTix.AppForestry.DataObjects.Documents.wfStackPanel();
            this.tbSource = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.uiTextBoxButton1 = new Resco.UIElements.UITextBoxButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.l_Height = new Resco.UIElements.UILabel();
            this.l_Length = new Resco.UIElements.UILabel();
            this.l_Width = new Resco.UIElements.UILabel();
            this.l_Koef = new Resco.UIElements.UILabel();
            this.l_Volume = new Resco.UIElements.UILabel();
            this.l_ResultV = new Resco.UIElements.UILabel();
            this.tbPart = new DalvaTix.AppForestry.wfResco.wfUITextBox();
            this.uiTextBoxButton2 = new Resco.UIElements.UITextBoxButton();
            Resco.UIElements.UILabel uiLabel1 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel2 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel3 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel4 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel5 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel6 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel7 = new Resco.UIElements.UILabel();
            Resco.UIElements.UILabel uiLabel8 = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.stackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnOK);
            this.uiMainPanelControl.Children.Add(this.btnSave);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "ШТАБЕЛЬ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.stackPanel);
            this.uiPanel.Children.Add(uiLabel1);
            this.uiPanel.Children.Add(this.tbSource);
            this.uiPanel.Children.Add(this.uiGridPanel1);
            this.uiPanel.Children.Add(uiLabel2);
            this.uiPanel.Children.Add(this.tbPart);
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 10, 0, 0, 0, 60, 23);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.TabIndex = 1;
            uiLabel1.Text = "Бирка";
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 10, 123, 0, 0, 60, 23);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.TabIndex = 4;
            uiLabel2.Text = "Бирка";
            // 
            // uiLabel3
            // 
            uiLabel3.AutoSize = false;
            uiLabel3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 0, 0, 0, 22, 39);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Text = "H,\r\nм";
            uiLabel3.TextAlignment = Resco.Drawing.Alignment.Center;
            // 
            // uiLabel4
            // 
            uiLabel4.AutoSize = false;
            uiLabel4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 0, 0, 0, 22, 39);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.TabIndex = 1;
            uiLabel4.Text = "L,\r\nм";
            uiLabel4.TextAlignment = Resco.Drawing.Alignment.Center;
            // 
            // uiLabel5
            // 
            uiLabel5.AutoSize = false;
            uiLabel5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 0, 0, 0, 22, 39);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.TabIndex = 2;
            uiLabel5.Text = "W,\r\nм";
            uiLabel5.TextAlignment = Resco.Drawing.Alignment.Center;
            // 
            // uiLabel6
            // 
            uiLabel6.AutoSize = false;
            uiLabel6.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel6.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 0, 0, 0, 22, 39);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.TabIndex = 3;
            uiLabel6.Text = "K";
            uiLabel6.TextAlignment = Resco.Drawing.Alignment.Center;
            // 
            // uiLabel7
            // 
            uiLabel7.AutoSize = false;
            uiLabel7.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            uiLabel7.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 0, 0, 0, 22, 39);
            uiLabel7.Name = "uiLabel7";
            uiLabel7.TabIndex = 4;
            uiLabel7.Text = "V,\r\nм3";
            uiLabel7.TextAlignment = Resco.Drawing.Alignment.Center;
            // 
            // uiLabel8
            // 
            uiLabel8.AutoSize = false;
            uiLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            uiLabel8.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 0, 0, 0, 22, 39);
            uiLabel8.Name = "uiLabel8";
            uiLabel8.TabIndex = 5;
            uiLabel8.Text = "V\r\nОст\r\nм3";
            uiLabel8.TextAlignment = Resco.Drawing.Alignment.Center;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 200, 275, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Black;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 0, 274, 0, 0, 110, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Зберегти";
            this.btnSave.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // stackPanel
            // 
            this.stackPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Bottom, 0, 156, 0, 0, 240, 78);
            this.stackPanel.Name = "stackPanel";
            // 
            // tbSource
            // 
            this.tbSource.BackColor = System.Drawing.Color.Black;
            this.tbSource.Buttons.Add(this.uiTextBoxButton1);
            this.tbSource.CaretColor = System.Drawing.Color.White;
            this.tbSource.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tbSource.ForeColor = System.Drawing.Color.White;
            this.tbSource.IsNumeric = true;
            this.tbSource.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 140, 0, 10, 0, 150, 30);
            this.tbSource.Name = "tbSource";
            this.tbSource.TabIndex = 2;
            this.tbSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tbSource.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            this.tbSource.ButtonClick += new Resco.UIElements.UITextBoxButtonEventHandler(this.tbSource_ButtonClick);
            // 
            // uiTextBoxButton1
            // 
            this.uiTextBoxButton1.Action = Resco.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton1.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.BorderThickness = 0;
            this.uiTextBoxButton1.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton1.Name = "uiTextBoxButton1";
            this.uiTextBoxButton1.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton1.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton1.StateIcon = Resco.UIElements.StateIcon.X;
            this.uiTextBoxButton1.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.WhenFocused;
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(2, 2, 2, 2);
            this.uiGridPanel1.Children.Add(uiLabel3, 0, 0);
            this.uiGridPanel1.Children.Add(uiLabel4, 2, 0);
            this.uiGridPanel1.Children.Add(uiLabel5, 4, 0);
            this.uiGridPanel1.Children.Add(uiLabel6, 0, 1);
            this.uiGridPanel1.Children.Add(uiLabel7, 2, 1);
            this.uiGridPanel1.Children.Add(uiLabel8, 4, 1);
            this.uiGridPanel1.Children.Add(this.l_Height, 1, 0);
            this.uiGridPanel1.Children.Add(this.l_Length, 3, 0);
            this.uiGridPanel1.Children.Add(this.l_Width, 5, 0);
            this.uiGridPanel1.Children.Add(this.l_Koef, 1, 1);
            this.uiGridPanel1.Children.Add(this.l_Volume, 3, 1);
            this.uiGridPanel1.Children.Add(this.l_ResultV, 5, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(22D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(22D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(11D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(23D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Top, 0, 32, 0, 0, 240, 86);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Relative, true));
            this.uiGridPanel1.TabIndex = 3;
            // 
            // l_Height
            // 
            this.l_Height.AutoSize = false;
            this.l_Height.BackColor = System.Drawing.Color.Black;
            this.l_Height.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "height", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Height.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Height.ForeColor = System.Drawing.Color.White;
            this.l_Height.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Unset, 0, 5, 0, 5, 48, 29);
            this.l_Height.Name = "l_Height";
            this.l_Height.TabIndex = 6;
            this.l_Height.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // l_Length
            // 
            this.l_Length.AutoSize = false;
            this.l_Length.BackColor = System.Drawing.Color.Black;
            this.l_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Length.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Length.ForeColor = System.Drawing.Color.White;
            this.l_Length.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 5, 0, 5, 48, 29);
            this.l_Length.Name = "l_Length";
            this.l_Length.TabIndex = 7;
            this.l_Length.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // l_Width
            // 
            this.l_Width.AutoSize = false;
            this.l_Width.BackColor = System.Drawing.Color.Black;
            this.l_Width.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "width", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Width.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Width.ForeColor = System.Drawing.Color.White;
            this.l_Width.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 5, 0, 5, 51, 29);
            this.l_Width.Name = "l_Width";
            this.l_Width.TabIndex = 8;
            this.l_Width.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // l_Koef
            // 
            this.l_Koef.AutoSize = false;
            this.l_Koef.BackColor = System.Drawing.Color.Black;
            this.l_Koef.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "koef", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Koef.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Koef.ForeColor = System.Drawing.Color.White;
            this.l_Koef.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 5, 0, 5, 48, 29);
            this.l_Koef.Name = "l_Koef";
            this.l_Koef.TabIndex = 9;
            this.l_Koef.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // l_Volume
            // 
            this.l_Volume.AutoSize = false;
            this.l_Volume.BackColor = System.Drawing.Color.Black;
            this.l_Volume.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "volume", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.l_Volume.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_Volume.ForeColor = System.Drawing.Color.White;
            this.l_Volume.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 5, 0, 5, 48, 29);
            this.l_Volume.Name = "l_Volume";
            this.l_Volume.TabIndex = 10;
            this.l_Volume.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // l_ResultV
            // 
            this.l_ResultV.AutoSize = false;
            this.l_ResultV.BackColor = System.Drawing.Color.Black;
            this.l_ResultV.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.l_ResultV.ForeColor = System.Drawing.Color.White;
            this.l_ResultV.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Unset, Resco.UIElements.VAlignment.Unset, 0, 5, 0, 5, 51, 29);
            this.l_ResultV.Name = "l_ResultV";
            this.l_ResultV.TabIndex = 11;
            this.l_ResultV.TextAlignment = Resco.Drawing.Alignment.Left;
            // 
            // tbPart
            // 
            this.tbPart.BackColor = System.Drawing.Color.Black;
            this.tbPart.Buttons.Add(this.uiTextBoxButton2);
            this.tbPart.CaretColor = System.Drawing.Color.White;
            this.tbPart.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tbPart.ForeColor = System.Drawing.Color.White;
            this.tbPart.IsNumeric = true;
            this.tbPart.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Top, 0, 119, 10, 0, 150, 30);
            this.tbPart.Name = "tbPart";
            this.tbPart.TabIndex = 5;
            this.tbPart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tbPart.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // uiTextBoxButton2
            // 
            this.uiTextBoxButton2.Action = Resco.UIElements.TextBoxAction.ClearText;
            this.uiTextBoxButton2.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.BorderThickness = 0;
            this.uiTextBoxButton2.HorizontalAlignment = Resco.UIElements.HAlignment.Right;
            this.uiTextBoxButton2.Name = "uiTextBoxButton2";
            this.uiTextBoxButton2.PressedBackground.BackColor = System.Drawing.Color.Transparent;
            this.uiTextBoxButton2.Size = new System.Drawing.Size(18, 18);
            this.uiTextBoxButton2.StateIcon = Resco.UIElements.StateIcon.X;
            this.uiTextBoxButton2.VisibleMode = Resco.UIElements.UITextBoxButtonVisibleMode.WhenFocused;
            // 
            // wfSaleStackPartForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.Name = "wfSaleStackPartForm";
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.stackPanel.ResumeLayout();
            this.ResumeLayout(false);

        }

        // Used controls
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnSave;
        private wfStackPanel stackPanel;
        private DalvaTix.AppForestry.wfResco.wfUITextBox tbSource;
        private Resco.UIElements.UITextBoxButton uiTextBoxButton1;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private DalvaTix.AppForestry.wfResco.wfUITextBox tbPart;
        private Resco.UIElements.UITextBoxButton uiTextBoxButton2;
        private Resco.UIElements.UILabel l_Height;
        private Resco.UIElements.UILabel l_Length;
        private Resco.UIElements.UILabel l_Width;
        private Resco.UIElements.UILabel l_Koef;
        private Resco.UIElements.UILabel l_Volume;
        private Resco.UIElements.UILabel l_ResultV;
    }
}

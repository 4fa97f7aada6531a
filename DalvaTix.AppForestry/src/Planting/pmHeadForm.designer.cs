using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Planting {
    partial class pmHeadForm {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {    // Очистить используемые ресурсы
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
        private DalvaTix.AppForestry.wfResco.wfUIButton btnOK;
        private Resco.UIElements.UILabel uiLabel1;
        private Resco.UIElements.UILabel l_Subdivision;
        private Resco.UIElements.UIGridPanel uiGridPanel1;
        private Resco.UIElements.UITextBox tb_Quarter;
        private Resco.UIElements.UITextBox tb_Section;
        private Resco.UIElements.UITextBox tb_Field;
        private Resco.UIElements.UITextBox tb_Area;
        private Resco.UIElements.UILabel uiLabel2;
        private Resco.UIElements.UILabel uiLabel3;
        private Resco.UIElements.UILabel uiLabel4;
        private Resco.UIElements.UILabel uiLabel5;
        private void InitializeComponent() {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnOK = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiLabel1 = new Resco.UIElements.UILabel();
            this.l_Subdivision = new Resco.UIElements.UILabel();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.tb_Quarter = new Resco.UIElements.UITextBox();
            this.tb_Section = new Resco.UIElements.UITextBox();
            this.tb_Field = new Resco.UIElements.UITextBox();
            this.tb_Area = new Resco.UIElements.UITextBox();
            this.uiLabel2 = new Resco.UIElements.UILabel();
            this.uiLabel3 = new Resco.UIElements.UILabel();
            this.uiLabel4 = new Resco.UIElements.UILabel();
            this.uiLabel5 = new Resco.UIElements.UILabel();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();

            this.uiMainPanelControl.Children.Add(btnCancel);
            this.uiMainPanelControl.Children.Add(btnOK);
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiCaption
            // 
            this.uiCaption.Text = "МIСЦЕ ОБЛIКУ";

            this.uiPanel.Children.Add(uiLabel1);
            this.uiPanel.Children.Add(l_Subdivision);
            this.uiPanel.Children.Add(uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Black;
            this.btnOK.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnOK.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 199, 273, 0, 0, 60, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Click += new Resco.UIElements.UIMouseEventHandler(btn_Click);

            // l_Subdivision
            //
            this.l_Subdivision.AutoSize = false;
            this.l_Subdivision.BackColor = System.Drawing.Color.DimGray;
            this.l_Subdivision.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.l_Subdivision.ForeColor = System.Drawing.Color.White;
            this.l_Subdivision.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 15, 18, 15, 0, 210, 50);
            this.l_Subdivision.Name = "l_Subdivision";
            this.l_Subdivision.Padding = new Resco.UIElements.Thickness(5, 5, 5, 5);
            this.l_Subdivision.RoundedCornerRadius = 10;
            this.l_Subdivision.TabIndex = 1;
            this.l_Subdivision.Text = "uiLabel\r\n2";
            this.l_Subdivision.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = false;
            this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 15);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Text = "Найменування розсаднику:";
            this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.TopLeft;

            //
            // uiGridPanel1
            // 
            this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(10, 10, 10, 10);
            this.uiGridPanel1.Children.Add(this.tb_Quarter, 0, 0);
            this.uiGridPanel1.Children.Add(this.tb_Section, 1, 0);
            this.uiGridPanel1.Children.Add(this.tb_Field, 0, 1);
            this.uiGridPanel1.Children.Add(this.tb_Area, 1, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel2, 0, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel3, 1, 0);
            this.uiGridPanel1.Children.Add(this.uiLabel4, 0, 1);
            this.uiGridPanel1.Children.Add(this.uiLabel5, 1, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 68, 0, 0, 240, 160);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percentage, true));
            this.uiGridPanel1.TabIndex = 2;
            // 
            // tb_Quarter
            // 
            this.tb_Quarter.BackColor = System.Drawing.Color.Black;
            this.tb_Quarter.CaretColor = System.Drawing.Color.White;
            this.tb_Quarter.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "quarter", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Quarter.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tb_Quarter.ForeColor = System.Drawing.Color.White;
            this.tb_Quarter.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 100, 40);
            this.tb_Quarter.Name = "tb_Quarter";
            this.tb_Quarter.Padding = new Resco.UIElements.Thickness(5, 3, 5, 3);
            this.tb_Quarter.RoundedCornerRadius = 10;
            this.tb_Quarter.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            this.tb_Quarter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tb_Quarter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Quarter.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Section
            // 
            this.tb_Section.BackColor = System.Drawing.Color.Black;
            this.tb_Section.CaretColor = System.Drawing.Color.White;
            this.tb_Section.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "section", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Section.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tb_Section.ForeColor = System.Drawing.Color.White;
            this.tb_Section.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 100, 40);
            this.tb_Section.Name = "tb_Section";
            this.tb_Section.Padding = new Resco.UIElements.Thickness(5, 3, 5, 3);
            this.tb_Section.RoundedCornerRadius = 10;
            this.tb_Section.TabIndex = 1;
            this.tb_Section.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            this.tb_Section.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tb_Section.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Section.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Field
            // 
            this.tb_Field.BackColor = System.Drawing.Color.Black;
            this.tb_Field.CaretColor = System.Drawing.Color.White;
            this.tb_Field.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "field", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Field.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tb_Field.ForeColor = System.Drawing.Color.White;
            this.tb_Field.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 100, 40);
            this.tb_Field.Name = "tb_Field";
            this.tb_Field.Padding = new Resco.UIElements.Thickness(5, 3, 5, 3);
            this.tb_Field.RoundedCornerRadius = 10;
            this.tb_Field.TabIndex = 2;
            this.tb_Field.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            this.tb_Field.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tb_Field.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Field.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // tb_Area
            // 
            this.tb_Area.BackColor = System.Drawing.Color.Black;
            this.tb_Area.CaretColor = System.Drawing.Color.White;
            this.tb_Area.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "total_area", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.tb_Area.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tb_Area.ForeColor = System.Drawing.Color.White;
            this.tb_Area.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 100, 40);
            this.tb_Area.Name = "tb_Area";
            this.tb_Area.Padding = new Resco.UIElements.Thickness(5, 3, 5, 3);
            this.tb_Area.RoundedCornerRadius = 10;
            this.tb_Area.TabIndex = 3;
            this.tb_Area.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            this.tb_Area.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tb_Area.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tb_Area.Click += new Resco.UIElements.UIMouseEventHandler(this.tb_Click);
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = false;
            this.uiLabel2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiLabel2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 100, 15);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.TabIndex = 4;
            this.uiLabel2.Text = "Квартал";
            this.uiLabel2.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = false;
            this.uiLabel3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiLabel3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 100, 15);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.TabIndex = 5;
            this.uiLabel3.Text = "Видiл";
            this.uiLabel3.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = false;
            this.uiLabel4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiLabel4.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 100, 15);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.TabIndex = 6;
            this.uiLabel4.Text = "Дiлянка";
            this.uiLabel4.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = false;
            this.uiLabel5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.uiLabel5.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 100, 15);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.TabIndex = 7;
            this.uiLabel5.Text = "Площа, га";
            this.uiLabel5.TextAlignment = Resco.Drawing.Alignment.TopLeft;
            // 
            // pmHeadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "pmHeadForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}

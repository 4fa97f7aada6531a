using System;
using System.ComponentModel;
using System.Web.Services;
using Resco.UIElements;
using DalvaTix.AppForestry;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	
	public partial class wfAssortmentPanel
	{
		private UIGridPanel uiGridPanel1;
		private wfUITextBox tb_Length;
		private wfUITextBox tb_Diameter;
		private UITextBox tb_Sort;
		private UILabel l_Volume;
        private UILabel uiLabel4;

        private void InitializeComponent()
		{
			this.uiGridPanel1 = new UIGridPanel();
			this.tb_Length = new wfUITextBox();
			this.tb_Diameter = new wfUITextBox();
			this.tb_Sort = new UITextBox();
			this.l_Volume = new UILabel();
			this.uiLabel4 = new UILabel();
			UILabel uiLabel = new UILabel();
			UILabel uiLabel2 = new UILabel();
			UILabel uiLabel3 = new UILabel();
			this.SuspendLayout();
			
			uiLabel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			uiLabel.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 0, 0, 0, 0, 29, 18);
			uiLabel.Name = "uiLabel1";
			uiLabel.TabIndex = 1;
			uiLabel.Text = "L, м";
			uiLabel2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			uiLabel2.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 0, 0, 0, 0, 39, 18);
			uiLabel2.Name = "uiLabel2";
			uiLabel2.TabIndex = 3;
			uiLabel2.Text = "D, см";
			uiLabel3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			uiLabel3.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 0, 0, 0, 0, 76, 18);
			uiLabel3.Name = "uiLabel3";
			uiLabel3.TabIndex = 5;
			uiLabel3.Text = "Кл. якості";
			uiGridPanel1.Children.Add(tb_Length ,0, 0);
			uiGridPanel1.Children.Add(uiLabel ,0, 0);
			uiGridPanel1.Children.Add(tb_Diameter ,1, 0);
			uiGridPanel1.Children.Add(uiLabel2 ,1, 0);
			uiGridPanel1.Children.Add(tb_Sort ,1, 1);
			uiGridPanel1.Children.Add(uiLabel3 ,1, 1);
			uiGridPanel1.Children.Add(l_Volume ,0, 1);
			uiGridPanel1.Children.Add(uiLabel4 ,0, 1);
			uiGridPanel1.Columns.Add(new GridLinePosition(100, GridLineValueType.Fraction, true));
			uiGridPanel1.Columns.Add(new GridLinePosition(100, GridLineValueType.Fraction, true));
			uiGridPanel1.Layout = new ElementLayout(HAlignment.Center, VAlignment.Center, 0, 0, 0, 0, 240, 110);
			uiGridPanel1.Name = "uiGridPanel1";
			uiGridPanel1.Rows.Add(new GridLinePosition(100, GridLineValueType.Fraction, true));
			uiGridPanel1.Rows.Add(new GridLinePosition(100, GridLineValueType.Fraction, true));
			this.tb_Length.BackColor = System.Drawing.Color.Black;
			this.tb_Length.CaretColor = System.Drawing.Color.White;
			this.tb_Length.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "length", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.tb_Length.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.tb_Length.ForeColor = System.Drawing.Color.White;
			this.tb_Length.IsNumeric = true;
			this.tb_Length.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 15, 0, 15, 5, 90, 30);
			this.tb_Length.Name = "tb_Length";
			this.tb_Length.NumScale = 2;
			this.tb_Length.TabIndex = 8;
			this.tb_Length.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_Length.TextChanged += new EventHandler(this.tb_TextChanged);
			this.tb_Length.LostFocus += new EventHandler(this.RecalcVolume);
			this.tb_Length.Click += new UIMouseEventHandler(this.tb_Click);
			this.tb_Diameter.BackColor = System.Drawing.Color.Black;
			this.tb_Diameter.CaretColor = System.Drawing.Color.White;
			this.tb_Diameter.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "diameter", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.tb_Diameter.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.tb_Diameter.ForeColor = System.Drawing.Color.White;
			this.tb_Diameter.IsNumeric = true;
			this.tb_Diameter.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 15, 0, 15, 5, 90, 30);
			this.tb_Diameter.Name = "tb_Diameter";
			this.tb_Diameter.TabIndex = 2;
			this.tb_Diameter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_Diameter.TextChanged += new EventHandler(this.tb_TextChanged);
			this.tb_Diameter.LostFocus += new EventHandler(this.RecalcVolume);
			this.tb_Diameter.Click += new UIMouseEventHandler(this.tb_Click);
			this.tb_Sort.BackColor = System.Drawing.Color.Black;
			this.tb_Sort.CaretColor = System.Drawing.Color.White;
			this.tb_Sort.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.tb_Sort.ForeColor = System.Drawing.Color.White;
			this.tb_Sort.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 15, 0, 15, 5, 90, 30);
			this.tb_Sort.Name = "tb_Sort";
			this.tb_Sort.ReadOnly = true;
			this.tb_Sort.TabIndex = 3;
			this.tb_Sort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_Sort.Click += new UIMouseEventHandler(this.tb_Click);
			this.l_Volume.AutoSize = false;
			this.l_Volume.BackColor = System.Drawing.Color.Black;
			this.l_Volume.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.l_Volume.ForeColor = System.Drawing.Color.White;
			this.l_Volume.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 15, 0, 15, 5, 90, 30);
			this.l_Volume.Name = "l_Volume";
			this.l_Volume.Padding = new Thickness(5, 2, 5, 2);
			this.l_Volume.TabIndex = 9;
            this.l_Volume.TextAlignment = Resco.Drawing.Alignment.MiddleRight;
			this.uiLabel4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.uiLabel4.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 0, 0, 0, 0, 61, 18);
			this.uiLabel4.Name = "uiLabel4";
			this.uiLabel4.TabIndex = 7;
            this.uiLabel4.Text = "V, куб.м";
			base.AllowedScrollDirection = ScrollDirection.None;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.Children.Add(uiGridPanel1);
			base.Size = new System.Drawing.Size(240, 110);
			this.ResumeLayout();
		}
	}
}

/*
 * Builds a small black panel with rounded corners that holds one bold white label; the label shows
 * the bound display_name value and updates when that property changes. The constructor lays it out
 * through InitializeComponent, and Dispose releases the components container when one exists.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using Resco.UIElements;
using Resco.DetailView;
using Resco.SmartGrid;
using Resco.Drawing;
using Resco.KeyboardPro;
using Resco.Controls.AdvancedComboBox;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	public class wfGuidCatalog_Template : UIUserPanel
	{
		private System.ComponentModel.IContainer components = null;
		private UILabel ui_name;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ui_name = new Resco.UIElements.UILabel();
			this.SuspendLayout();
			this.ui_name.AutoSize = false;
			this.ui_name.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "display_name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
			this.ui_name.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.ui_name.ForeColor = System.Drawing.Color.White;
			this.ui_name.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 232, 24);
			this.ui_name.Name = "ui_name";
			this.ui_name.TextAlignment = Resco.Drawing.Alignment.TopLeft;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Children.Add(this.ui_name);
			this.Padding = new Resco.UIElements.Thickness(3, 3, 3, 3);
			this.RoundedCornerRadius = 10;
			this.Size = new System.Drawing.Size(238, 30);
			this.ResumeLayout();
		}
		public wfGuidCatalog_Template()
		{
			InitializeComponent();
		}
	}
}

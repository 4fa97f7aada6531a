/*
 * A Resco panel that shows a single label bound to a data item's name and image fields. Whenever
 * the bound text changes, the label's font shrinks one point at a time until the text fits the
 * label's width.
 */
using System;
using System.Drawing;

using Resco.UIElements;
using System.Windows.Forms;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	public class wfBreed_DataTemplate : UIUserPanel 
	{
		private System.ComponentModel.Container components = null;
		public UILabel ui_name;

		public wfBreed_DataTemplate() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.ui_name = new Resco.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // ui_name
            // 
            this.ui_name.AutoSize = false;
            this.ui_name.BackColor = System.Drawing.Color.Black;
            this.ui_name.BorderThickness = 3;
            this.ui_name.DataBindings.Add(new Resco.UIElements.ElementBinding("Text", "name", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.ui_name.DataBindings.Add(new Resco.UIElements.ElementBinding("Image", "image", System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, false));
            this.ui_name.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.ui_name.ForeColor = System.Drawing.Color.White;
            this.ui_name.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.Fruit");
            this.ui_name.ImageAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.ui_name.ImageTransparentColor = System.Drawing.Color.Black;
            this.ui_name.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 50);
            this.ui_name.Name = "ui_name";
            this.ui_name.RoundedCornerRadius = 10;
            this.ui_name.TextAlignment = Resco.Drawing.Alignment.MiddleLeft;
            this.ui_name.TextPadding = new Resco.UIElements.Thickness(5, 0, 5, 0);
            this.ui_name.TextChanged += new EventHandler(this.ui_name_TextChanged);
            // 
            // wfBreed_DataTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Children.Add(this.ui_name);
            this.Size = new System.Drawing.Size(240, 50);
            this.ResumeLayout();

		}
		#endregion

		#region Event handler
		private void ui_name_TextChanged(Object sender, EventArgs eventArgs) {

			string _font_name = this.ui_name.Font.Name;
			FontStyle _font_style = this.ui_name.Font.Style;

			// Name and style are kept while only the size drops. For example, 14pt text needing
			// 260px in a 240px label becomes 13pt, is measured again, and so on. Nothing here
			// enlarges the font, so a later, shorter text keeps the reduced size.
			while(this.ui_name.DesiredSize.Width > this.ui_name.Size.Width) 
				this.ui_name.Font = new Font(_font_name, this.ui_name.Font.Size -1, _font_style);
		}
		#endregion
    }
}

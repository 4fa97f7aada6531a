using System.Drawing;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	/// <summary>
	/// Alternate row that differs only by a gray background and a height of 70 instead of 50; the
	/// fit-to-width font behaviour is inherited.
	/// </summary>
	public class wfBreed_AlternateTemplate : wfBreed_DataTemplate 
	{
		private System.ComponentModel.Container components = null;

		public wfBreed_AlternateTemplate() {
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
            this.SuspendLayout();
            // 
            // ui_name
            // 
            this.ui_name.BackColor = System.Drawing.Color.Gray;
            // 
            // wfBreed_AlternateTemplate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Size = new System.Drawing.Size(240, 70);
            this.ResumeLayout();

		}
		#endregion
	}
}

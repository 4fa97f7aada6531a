/*
 * Shows a modal choice of three grade buttons and a cancel button, all wired to one click handler.
 * The constructor stores each grade in its button's Tag, so the handler reads the grade back from
 * the sender. Cancel sets DialogResult to Cancel and leaves Result untouched, so callers should
 * read Result only after an OK.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Drawing;
using Resco.UIElements.ControlDesignables;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Appraiser
{
	public class aprQualityChoice : wfBaseForm
	{
		/// <summary>
		/// Keeps its default enum value unless a grade button closed the form.
		/// </summary>
		public aprQuality Result;

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		#region "Public"
		public aprQualityChoice()
		{
			this.InitializeComponent();

			// Tags can only be set after InitializeComponent creates the buttons; the click
			// handler casts Tag back to aprQuality.
			this.btn1.Tag = aprQuality.Business;
			this.btn2.Tag = aprQuality.Medium;
			this.btn3.Tag = aprQuality.FireWood;
		}

		#region "Click"
		private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			var c = (DalvaTix.AppForestry.wfResco.wfUIButton) sender;
			// Cancel is matched by reference; any other sender must carry an aprQuality Tag or the
			// cast throws.
			if (c == this.btnCancel)
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
			else
			{
				Result = (aprQuality) c.Tag;
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			Close();
		}
		#endregion
		#endregion

		#region "Protected"
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region "Private"
		private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;

		private Resco.UIElements.UIGridPanel uiGridPanel1;

		private DalvaTix.AppForestry.wfResco.wfUIButton btn1;

		private DalvaTix.AppForestry.wfResco.wfUIButton btn2;

		private DalvaTix.AppForestry.wfResco.wfUIButton btn3;

		private void InitializeComponent()
		{
			this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
			this.btn1 = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btn2 = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btn3 = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.uiMainPanelControl.SuspendElementLayout();
			this.SuspendLayout();
			// 
			// uiMainPanelControl
			// 
			this.uiMainPanelControl.Children.Add(this.btnCancel);
			this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F);
			this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
			this.uiCaption.Text = "ВИБIР ЯКОСТI";
			this.uiPanel.Children.Add(this.uiGridPanel1);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Black;
			this.btnCancel.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
			this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// uiGridPanel1
			// 
			this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(10, 7, 10, 7);
			this.uiGridPanel1.Children.Add(this.btn1, 0, 0);
			this.uiGridPanel1.Children.Add(this.btn2, 0, 1);
			this.uiGridPanel1.Children.Add(this.btn3, 0, 2);
			this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
			this.uiGridPanel1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
			this.uiGridPanel1.Name = "uiGridPanel1";
			this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
			this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
			this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
			// 
			// btn1
			// 
			this.btn1.BackColor = System.Drawing.Color.Black;
			this.btn1.ForeColor = System.Drawing.Color.White;
			this.btn1.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.HardLeaf");
			this.btn1.ImageAlignment = Resco.Drawing.Alignment.Right;
			this.btn1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 62);
			this.btn1.Name = "btn1";
			this.btn1.Padding = new Resco.UIElements.Thickness(35, 0, 0, 0);
			this.btn1.RoundedCornerRadius = 10;
			this.btn1.Text = "ДIЛОВЕ";
			this.btn1.TextAlignment = Resco.Drawing.Alignment.Center;
			this.btn1.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
			this.btn1.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// btn2
			// 
			this.btn2.BackColor = System.Drawing.Color.Black;
			this.btn2.ForeColor = System.Drawing.Color.White;
			this.btn2.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.HardLeaf");
			this.btn2.ImageAlignment = Resco.Drawing.Alignment.Center;
			this.btn2.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 62);
			this.btn2.Name = "btn2";
			this.btn2.Padding = new Resco.UIElements.Thickness(0, 0, 10, 0);
			this.btn2.RoundedCornerRadius = 10;
			this.btn2.TabIndex = 1;
			this.btn2.Text = "ПIВДIЛОВЕ";
			this.btn2.TextAlignment = Resco.Drawing.Alignment.Right;
			this.btn2.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
			this.btn2.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// btn3
			// 
			this.btn3.BackColor = System.Drawing.Color.Black;
			this.btn3.ForeColor = System.Drawing.Color.White;
			this.btn3.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Wood.HardLeaf");
			this.btn3.ImageAlignment = Resco.Drawing.Alignment.Right;
			this.btn3.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 220, 62);
			this.btn3.Name = "btn3";
			this.btn3.Padding = new Resco.UIElements.Thickness(25, 0, 0, 0);
			this.btn3.RoundedCornerRadius = 10;
			this.btn3.TabIndex = 2;
			this.btn3.Text = "ДРОВ\'ЯНЕ";
			this.btn3.TextAlignment = Resco.Drawing.Alignment.Center;
			this.btn3.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
			this.btn3.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// aprQualityChoice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Name = "aprQualityChoice"; 
			this.uiMainPanelControl.ResumeElementLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}

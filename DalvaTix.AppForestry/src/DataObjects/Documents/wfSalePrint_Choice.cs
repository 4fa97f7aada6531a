/*
 * Shows a menu-style dialog with two large choice buttons and a return-to-menu button, all wired
 * to one click handler. The handler maps the pressed button to a wfTTNType value in Result, sets
 * DialogResult, and closes the form. A caller shows the dialog, checks DialogResult, and then
 * reads Result.
 */
using System.Windows.Forms;

using DalvaTix.AppForestry;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.Objects.Enumerations;


namespace DalvaTix.AppForestry.DataObjects.Documents
{
	/// <summary>
	/// The caption, panels and main panel control used in InitializeComponent come from wfBaseForm.
	/// </summary>
	public class wfSalePrint_Choice : wfBaseForm
	{
		#region Fields

		/// <summary>
		/// Read after the dialog closes: Auto for the road waybill, RailWay for the railway
		/// consignment, Unknown until one is chosen.
		/// </summary>
		public wfTTNType Result = wfTTNType.Unknown;

		private Resco.UIElements.UIGridPanel uiGridPanel1;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnTTN;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnRailway;
		private System.ComponentModel.IContainer components = null;

		#endregion
		
		#region Constructors

		public wfSalePrint_Choice()
		{
			// Builds the buttons and attaches btn_Click to each; without this call no choice can
			// be made.
			InitializeComponent();
		}

		private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			wfUIButton wf = (wfUIButton)sender;
			// Reference comparison picks the pressed button; all three buttons share this handler.
			if ((object)wf == (object)btnCancel) 
			{
				// On Cancel, Result keeps its previous value, so callers must check DialogResult
				// before Result.
				DialogResult = DialogResult.Cancel;
				// Only the Cancel path writes a log entry; the two choices are not logged.
				wfErrLog.Write("Реализация - выход в меню.");
                
			} 
			else
			{
				// Result stays Unknown if OK is reached from a button other than btnTTN or
				// btnRailway.
				if ((object)wf == (object)btnTTN) Result = wfTTNType.Auto;
				if ((object)wf == (object)btnRailway) Result = wfTTNType.RailWay;
				DialogResult = DialogResult.OK;
			}
			// Close runs on every path, after DialogResult and Result are set, so the caller reads
			// a settled choice once the dialog returns.
			Close();
		}
		

		#endregion

		#region Destructor

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Base disposal runs on both paths, after this form's own container.
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
			this.btnTTN = new wfUIButton();
			this.btnRailway = new wfUIButton();
			this.btnCancel = new wfUIButton();
			((Resco.UIElements.Controls.UIElementControl)this.uiMainPanelControl).SuspendElementLayout();
			this.SuspendLayout();
			// 
			// uiMainPanelControl
			// 
			this.uiMainPanelControl.Children.Add(this.btnCancel);
			this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
			// 
			// uiCaption
			// 
			this.uiCaption.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 36);
			this.uiCaption.Text = "ФОРМУВАННЯ ДОКУМЕНТУ\r\n(РЕАЛIЗАЦIЯ)";
			// 
			// uiPanel
			// 
			this.uiPanel.Children.Add(this.uiGridPanel1);
			this.uiPanel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 36, 0, 44, 240, 214);
			// 
			// uiGridPanel1
			// 
			this.uiGridPanel1.Children.Add(this.btnTTN, 0, 0);
			this.uiGridPanel1.Children.Add(this.btnRailway, 0, 1);
			this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percentage, true));
			this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 0, 0, 0, 0, 240, 214);
			this.uiGridPanel1.Name = "uiGridPanel1";
			this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percentage, true));
			this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percentage, true));
			// 
			// btnTTN
			// 
			this.btnTTN.BackColor = System.Drawing.Color.Black;
			this.btnTTN.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.btnTTN.ForeColor = System.Drawing.Color.White;
			this.btnTTN.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 20, 20, 20, 20, 200, 67);
			this.btnTTN.Name = "btnTTN";
			this.btnTTN.RoundedCornerRadius = 20;
			this.btnTTN.TabIndex = 1;
			this.btnTTN.Text = "Специфiкацiя\r\nТТН";
			this.btnTTN.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// btnRailway
			// 
			this.btnRailway.AutoCheck = true;
			this.btnRailway.BackColor = System.Drawing.Color.Black;
			this.btnRailway.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.btnRailway.ForeColor = System.Drawing.Color.White;
			this.btnRailway.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Center, 20, 20, 20, 20, 200, 67);
			this.btnRailway.Name = "btnRailway";
			this.btnRailway.RoundedCornerRadius = 20;
			this.btnRailway.TabIndex = 1;
			this.btnRailway.Text = "Специфiкацiя\r\nЗД";
			this.btnRailway.Click+=new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Black;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 80, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Головне\r\nМеню";
			this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
			// 
			// wfSalePrint_Choice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Name = "wfSalePrint_Choice";
			((Resco.UIElements.Controls.UIElementControl)this.uiMainPanelControl).ResumeElementLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}

	
}

/*
 * Modal choice form with four store-type buttons in a two-by-two grid plus a back button. All five
 * buttons share one click handler. A store button writes its wfTypeStore into Result and closes
 * with DialogResult.OK. The back button closes with Cancel and leaves Result untouched, so Result
 * is only meaningful after OK.
 */
namespace DalvaTix.AppForestry.DataObjects.Documents {
	public class wfInventStore_Choice: DalvaTix.AppForestry.Systems.wfBaseForm {
		private System.ComponentModel.Container components = null;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnCancel;
		private Resco.UIElements.UIGridPanel uiGridPanel1;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnWood;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnTrill;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnMedium;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnLow;

		/// <summary>
		/// Default Other stays in place after Cancel.
		/// </summary>
		public DalvaTix.AppForestry.Objects.Enumerations.wfTypeStore Result = Objects.Enumerations.wfTypeStore.Other;

		public wfInventStore_Choice() {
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
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
            this.btnWood = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnTrill = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnMedium = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnLow = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiMainPanelControl.SuspendElementLayout();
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
            this.uiCaption.Text = "ВИБIР СКЛАДУ ДЛЯ ПЕРЕВIРКИ";
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiGridPanel1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiGridPanel1
            // 
            this.uiGridPanel1.Children.Add(this.btnWood, 0, 0);
            this.uiGridPanel1.Children.Add(this.btnTrill, 1, 0);
            this.uiGridPanel1.Children.Add(this.btnMedium, 0, 1);
            this.uiGridPanel1.Children.Add(this.btnLow, 1, 1);
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 240, 228);
            this.uiGridPanel1.Name = "uiGridPanel1";
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100D, Resco.UIElements.GridLineValueType.Percent, true));
            // 
            // btnWood
            // 
            this.btnWood.BackColor = System.Drawing.Color.Black;
            this.btnWood.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnWood.ForeColor = System.Drawing.Color.White;
            this.btnWood.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreWood");
            this.btnWood.ImageAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnWood.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 10, 2, 10, 2, 100, 110);
            this.btnWood.Name = "btnWood";
            this.btnWood.Padding = new Resco.UIElements.Thickness(0, -10, 0, -3);
            this.btnWood.RoundedCornerRadius = 10;
            this.btnWood.TabIndex = 4;
            this.btnWood.Text = "франко-\r\nЛIС";
            this.btnWood.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnWood.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnWood.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnTrill
            // 
            this.btnTrill.BackColor = System.Drawing.Color.Black;
            this.btnTrill.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnTrill.ForeColor = System.Drawing.Color.White;
            this.btnTrill.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreTrill");
            this.btnTrill.ImageAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnTrill.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 10, 2, 10, 2, 100, 110);
            this.btnTrill.Name = "btnTrill";
            this.btnTrill.Padding = new Resco.UIElements.Thickness(0, -10, 0, -3);
            this.btnTrill.RoundedCornerRadius = 10;
            this.btnTrill.TabIndex = 5;
            this.btnTrill.Text = "франко-\r\nТРЕЛЬ";
            this.btnTrill.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnTrill.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnTrill.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnMedium
            // 
            this.btnMedium.BackColor = System.Drawing.Color.Black;
            this.btnMedium.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnMedium.ForeColor = System.Drawing.Color.White;
            this.btnMedium.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreMedium");
            this.btnMedium.ImageAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnMedium.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 10, 2, 10, 2, 100, 110);
            this.btnMedium.Name = "btnMedium";
            this.btnMedium.Padding = new Resco.UIElements.Thickness(0, -6, 0, 0);
            this.btnMedium.RoundedCornerRadius = 10;
            this.btnMedium.TabIndex = 6;
            this.btnMedium.Text = "франко-\r\nПРОМIЖНИЙ";
            this.btnMedium.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnMedium.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnMedium.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnLow
            // 
            this.btnLow.BackColor = System.Drawing.Color.Black;
            this.btnLow.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnLow.ForeColor = System.Drawing.Color.White;
            this.btnLow.Image = global::DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreLow");
            this.btnLow.ImageAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.btnLow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Stretch, 10, 2, 10, 2, 100, 110);
            this.btnLow.Name = "btnLow";
            this.btnLow.Padding = new Resco.UIElements.Thickness(0, -5, 0, -3);
            this.btnLow.RoundedCornerRadius = 10;
            this.btnLow.TabIndex = 7;
            this.btnLow.Text = "франко-\r\nНИЖНIЙ";
            this.btnLow.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
            this.btnLow.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
            this.btnLow.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // wfInventStore_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfInventStore_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Buttons are told apart by reference comparison with sender.
		/// </summary>
		private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e) {
			if(sender == this.btnCancel)  this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			else  {
				// At most one of these checks matches, and OK is set afterwards whichever store
				// button was pressed.
				if(sender == this.btnWood)    this.Result = Objects.Enumerations.wfTypeStore.Wood;
				if(sender == this.btnTrill)   this.Result = Objects.Enumerations.wfTypeStore.Trill;
				if(sender == this.btnMedium)  this.Result = Objects.Enumerations.wfTypeStore.Medium;
				if(sender == this.btnLow)     this.Result = Objects.Enumerations.wfTypeStore.Low;
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			// Runs for every button, after DialogResult has been set.
			this.Close();
		}
		#endregion
	}
}

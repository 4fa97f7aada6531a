/*
 * A dialog that lets the user pick one of two receiving stores, Wood or Trill, that belong to
 * wfSystem.mySubDivision. When the dialog is built, each button is enabled only if the subdivision
 * has a store of that type and the first one found is not marked. A click on either button looks
 * up the first store of the matching type and puts it in Result. If a store is found, the dialog
 * closes with OK; btnBack closes it with Cancel. Callers should read Result only after an OK
 * result.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Core;
using Resco.Controls.MessageBox;


using OpenNETCF.ORM;

using DalvaTix.AppForestry.Objects.Enumerations;

using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	public class wfAcceptStore_Choice : wfBaseForm
	{
		private Resco.UIElements.UILabel uiLabel1;
		private Resco.UIElements.UIGridPanel uiGridPanel1;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnBack;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnWood;
		private DalvaTix.AppForestry.wfResco.wfUIButton btnTrill;

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.uiLabel1 = new Resco.UIElements.UILabel();
			this.uiGridPanel1 = new Resco.UIElements.UIGridPanel();
			this.btnWood = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnTrill = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.btnBack = new DalvaTix.AppForestry.wfResco.wfUIButton();
			this.uiMainPanelControl.SuspendElementLayout();
			this.SuspendLayout();
			// 
			// uiMainPanelControl
			// 
			this.uiMainPanelControl.Children.Add(this.btnBack);
			this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
			// 
			// uiCaption
			// 
			this.uiCaption.Text = "ПУНКТ ПРИЙМАННЯ";
			// 
			// uiPanel
			// 
			this.uiPanel.Children.Add(this.uiLabel1);
			this.uiPanel.Children.Add(this.uiGridPanel1);
			// 
			// uiLabel1
			// 
			this.uiLabel1.AutoSize = false;
			this.uiLabel1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.uiLabel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 42);
			this.uiLabel1.Name = "uiLabel1";
			this.uiLabel1.Text = "Вибір складу приймання\r\nлісопродукції";
			this.uiLabel1.TextAlignment = Resco.Drawing.Alignment.BottomCenter;
			// 
			// uiGridPanel1
			// 
			this.uiGridPanel1.CellPadding = new Resco.UIElements.Thickness(5, 10, 5, 10);
			this.uiGridPanel1.Children.Add(this.btnWood, 0, 0);
			this.uiGridPanel1.Children.Add(this.btnTrill, 1, 0);
			this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
			this.uiGridPanel1.Columns.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
			this.uiGridPanel1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Top, 0, 42, 0, 0, 240, 186);
			this.uiGridPanel1.Name = "uiGridPanel1";
			this.uiGridPanel1.Rows.Add(new Resco.UIElements.GridLinePosition(100, Resco.UIElements.GridLineValueType.Percent, true));
			this.uiGridPanel1.TabIndex = 1;
			// 
			// btnWood
			// 
			this.btnWood.BackColor = System.Drawing.Color.Black;
			this.btnWood.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.btnWood.ForeColor = System.Drawing.Color.White;
			this.btnWood.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreWood");
			this.btnWood.ImageAlignment = Resco.Drawing.Alignment.TopCenter;
			this.btnWood.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 110, 166);
			this.btnWood.Name = "btnWood";
			this.btnWood.Padding = new Resco.UIElements.Thickness(0, 0, 0, 10);
			this.btnWood.RoundedCornerRadius = 15;
			this.btnWood.Text = "франко -\r\nЛIС";
			this.btnWood.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
			this.btnWood.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
			this.btnWood.Click += new Resco.UIElements.UIMouseEventHandler(this.uiPanel_Click);
			// 
			// btnTrill
			// 
			this.btnTrill.BackColor = System.Drawing.Color.Black;
			this.btnTrill.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.btnTrill.ForeColor = System.Drawing.Color.White;
			this.btnTrill.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Menu.Store.StoreTrill");
			this.btnTrill.ImageAlignment = Resco.Drawing.Alignment.TopCenter;
			this.btnTrill.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Fill, Resco.UIElements.VAlignment.Fill, 0, 0, 0, 0, 110, 166);
			this.btnTrill.Name = "btnTrill";
			this.btnTrill.Padding = new Resco.UIElements.Thickness(0, 0, 0, 10);
			this.btnTrill.RoundedCornerRadius = 15;
			this.btnTrill.TabIndex = 1;
			this.btnTrill.Text = "франко -\r\nТРЕЛЬ";
			this.btnTrill.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
			this.btnTrill.TextImageRelation = Resco.UIElements.TextImageRelation.Overlay;
			this.btnTrill.Click += new Resco.UIElements.UIMouseEventHandler(this.uiPanel_Click);
			// 
			// btnBack
			// 
			this.btnBack.BackColor = System.Drawing.Color.Black;
			this.btnBack.Image = DalvaTix.AppForestry.Systems.wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
			this.btnBack.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Fill, 0, 250, 0, 0, 60, 44);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 2;
			this.btnBack.Click += new Resco.UIElements.UIMouseEventHandler(this.btnBack_Click);
			// 
			// wfAcceptStore_Choice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Name = "wfAcceptStore_Choice";
			this.uiMainPanelControl.ResumeElementLayout(false);
			this.ResumeLayout(false);

		}
		#region Properties

		/// <summary>
		/// Stays null until a click finds a store, so it is meaningful only when DialogResult is
		/// OK.
		/// </summary>
		public wfStore Result = null;

		#endregion Properties

		public wfAcceptStore_Choice()
		{
			InitializeComponent();
			CheckEnabledStores();
		}

		private void btnBack_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void CheckEnabledStores()
		{
			btnWood.Enabled = CheckStore(wfTypeStore.Wood);
			btnTrill.Enabled = CheckStore(wfTypeStore.Trill);
		}

		/// <summary>
		/// With no store of this type, or with a marked first match, this returns false and the
		/// button stays disabled.
		/// </summary>
		private bool CheckStore(wfTypeStore type)
		{
			wfStore store = wfSqlManager.DataStore.Select<wfStore>("owner_id", wfSystem.mySubDivision.id).
				FirstOrDefault(s => s.type == type);
			if(store == null || store.marked) return false;
			return true;
		}

		private void uiPanel_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
		{
			wfTypeStore type;
			// Maps the sender by the Name set in InitializeComponent, so renaming a button sends
			// it to Other.
			switch(((wfUIButton)sender).Name)
			{
				case "btnWood":
					type = wfTypeStore.Wood;
					break;
				case "btnTrill":
					type = wfTypeStore.Trill;
					break;
				default:
					type = wfTypeStore.Other;
					break;
			}

			Result = wfSqlManager.DataStore.Select<wfStore>("owner_id", wfSystem.mySubDivision.id).
				FirstOrDefault(s => s.type == type);

			// When no store matches, the dialog stays open after the error message so the user can
			// choose again.
			if(Result == null)
				MessageBoxEx.Show("Склад не знайдено!", "Помилка!");
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

	}
}

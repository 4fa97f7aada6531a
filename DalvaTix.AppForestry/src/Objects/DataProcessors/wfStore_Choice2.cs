/*
 * Modal picker that lists the storage sites owned by the current subdivision, skipping marked ones
 * and sorting by name. The list is loaded once, in the constructor. Next and Show both require a
 * selected store and put it in Result, but they return different dialog results, OK and Yes.
 * Cancel returns Cancel and leaves Result null.
 */
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Resco.UIElements;
using Resco.Controls.MessageBox;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Objects.DataProcessors {
	/// <summary>
	/// Вибір складу зберiгання
	/// </summary>
	 
	public class wfStore_Choice2: DalvaTix.AppForestry.Systems.wfBaseForm {
        
		private wfUIButton btnCancel;
        private wfUIButton btnNext;
        private wfUIButton btnShow;
        private UIListView uiListView1;
        private wfCatalog_DataTemplate DataTemplate;
        private wfCatalog_DataTemplate SelectTemplate;

        /// <summary>
        /// Stays null unless Next or Show closes the form with a selected store.
        /// </summary>
        public wfStore Result = null;

		private System.ComponentModel.IContainer components = null;
		
		public wfStore_Choice2(string caption) {
			InitializeComponent();
            uiCaption.Text = caption;
            // The owner filter goes to the data store, while the marked filter and the sort run in
            // memory. ToArray fixes the list at construction, so later data changes are not shown.
            // This must follow InitializeComponent, which creates uiListView1.
            uiListView1.DataSource = wfSqlManager.DataStore.Select<wfStore>(@"owner_id", wfSystem.mySubDivision.id)                
                .Where(s => !s.marked)
                .OrderBy(s => s.name)
                .ToArray();            
		}

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e) {
            switch(((UIRectangle)sender).Name){

                case ("btnCancel"):
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                
                case ("btnNext"):

                    // With no selection the is test fails, so nothing happens and the form stays
                    // open.
                    if (uiListView1.SelectedItem is wfStore) {
                        Result = (wfStore)uiListView1.SelectedItem;
                        DialogResult = DialogResult.OK;
                        Close();
                    }; 

                    break;

                case ("btnShow"):

                    if (uiListView1.SelectedItem is wfStore) {
                        Result = (wfStore)uiListView1.SelectedItem;
                        // Yes rather than OK marks a view request that carries the same Result.
                        DialogResult = DialogResult.Yes;
                        Close();
                    }; 

                    break;
            }
        }

        protected override void Dispose(bool disposing){
                if(disposing && (components != null)){
                    components.Dispose();
                }
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// SelectTemplate differs from DataTemplate only by its dark gray background, which
		/// highlights the selected 40-pixel row.
		/// </summary>
		private void InitializeComponent() {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnNext = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnShow = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiListView1 = new Resco.UIElements.UIListView();
            this.DataTemplate = new DalvaTix.AppForestry.DataObjects.Catalogs.wfCatalog_DataTemplate();
            this.SelectTemplate = new DalvaTix.AppForestry.DataObjects.Catalogs.wfCatalog_DataTemplate();
            this.uiMainPanelControl.SuspendElementLayout();
            this.DataTemplate.SuspendLayout();
            this.SelectTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnNext);
            this.uiMainPanelControl.Children.Add(this.btnShow);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiListView1);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Black;
            this.btnNext.Image = wfImageManager.GetImage("Iconic.White.arrow_right_32x32");
            this.btnNext.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Right, Resco.UIElements.VAlignment.Bottom, 194, 277, 0, 0, 60, 40);
            this.btnNext.Name = "btnNext";
            this.btnNext.TabIndex = 3;
            this.btnNext.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnShow
            // 
            this.btnShow.BackColor = System.Drawing.Color.Black;
            this.btnShow.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Bottom, 118, 275, 0, 0, 100, 40);
            this.btnShow.Name = "btnShow";
            this.btnShow.TabIndex = 4;
            this.btnShow.Text = "Перегляд";
            this.btnShow.ForeColor = System.Drawing.Color.White;
            this.btnShow.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnShow.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiListView1
            // 
            this.uiListView1.CellPadding = new Resco.UIElements.Thickness(2);
            this.uiListView1.DataTemplate = this.DataTemplate;
            this.uiListView1.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 240, 228);
            this.uiListView1.Name = "uiListView1";
            this.uiListView1.SelectedDataTemplate = this.SelectTemplate;
            // 
            // DataTemplate
            // 
            this.DataTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 234, 40);
            this.DataTemplate.Name = "DataTemplate";
            // 
            // SelectTemplate
            // 
            this.SelectTemplate.BackColor = System.Drawing.Color.DarkGray;
            this.SelectTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 234, 40);
            this.SelectTemplate.Name = "SelectTemplate";
            // 
            // wfStore_Choice2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfStore_Choice2";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.DataTemplate.ResumeLayout();
            this.SelectTemplate.ResumeLayout();
            this.ResumeLayout(false);

		}
		#endregion
    }

}

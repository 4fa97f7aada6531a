/*
 * Shows a selection dialog over catalog entries, either loaded from the data store by entity type
 * or taken from a passed array. Each constructor builds the form and then fills the list view,
 * usually dropping marked entries and sorting by pos and then display_name. Tapping a row stores
 * it in Result or Result2 and closes the form with OK. Picking a wfGuidCatalog also decrements its
 * pos and writes that column back, so under the ascending pos sort it appears earlier the next
 * time the list is built from the store.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.ResourceManager;
using DalvaTix.AppForestry.Systems;
using OpenNETCF.ORM;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Callers read DialogResult, then Result for wfGuidCatalog rows or Result2 for
    /// wfGuidCatalogChild rows; the other field stays null.
    /// </summary>
    public class wfGuidCatalog_Choice : wfBaseForm 
    {
        private System.ComponentModel.IContainer components = null;
        
        public wfGuidCatalog Result = null;
        public wfGuidCatalogChild Result2 = null;

        public wfGuidCatalog_Choice(Type type)
        {
            InitializeComponent();

           // Cast throws if the rows loaded for type are not wfGuidCatalog instances, so type must
           // be a wfGuidCatalog-derived entity.
           uiListView1.DataSource = wfSqlManager.DataStore.Select(type)
                                            .Cast<wfGuidCatalog>()
                                            .Where(c => !c.marked)
                                            .OrderBy(c => c.pos)
                                            .ThenBy(c => c.display_name)
                                            .ToArray();
        }
        public wfGuidCatalog_Choice(Type type, string caption) : this(type) 
        {
            this.uiCaption.Text = caption;
        }
        public wfGuidCatalog_Choice(wfGuidCatalog[] source, string caption, bool customOrder)
        {
            InitializeComponent();

            // With customOrder the array is shown exactly as passed, including marked entries.
            if (customOrder)
                this.uiListView1.DataSource = source;
            else
                uiListView1.DataSource = source.Where(c => !c.marked)
                                               .OrderBy(c => c.pos)
                                               .ThenBy(c => c.display_name)
                                               .ToArray();
            this.uiCaption.Text = caption;
        }

        public wfGuidCatalog_Choice(wfGuidCatalogChild[] source)
        {
            InitializeComponent();
            // Child entries are sorted by name only, with no marked filter and no caption set.
            uiListView1.DataSource = source.OrderBy(a => a.display_name).ToArray();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnUp = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.btnDown = new DalvaTix.AppForestry.wfResco.wfUIButton();
            this.uiListView1 = new Resco.UIElements.UIListView();
            this.DataTemplate = new DalvaTix.AppForestry.DataObjects.Catalogs.wfGuidCatalog_Template();
            this.SelectedTemplate = new DalvaTix.AppForestry.DataObjects.Catalogs.wfGuidCatalog_Template();
            this.uiMainPanelControl.SuspendElementLayout();
            this.DataTemplate.SuspendLayout();
            this.SelectedTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel
            // 
            this.uiPanel.Children.Add(this.uiListView1);
            // 
            // uiMainPanelControl
            // 
            this.uiMainPanelControl.Children.Add(this.btnCancel);
            this.uiMainPanelControl.Children.Add(this.btnUp);
            this.uiMainPanelControl.Children.Add(this.btnDown);
            this.uiMainPanelControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.uiMainPanelControl.Size = new System.Drawing.Size(240, 294);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            this.btnCancel.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 0, 0, 0, 0, 60, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnUp
            // 
            this.btnUp.Name = "btnUp";
            this.btnUp.BackColor = System.Drawing.Color.Black;
            this.btnUp.Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            this.btnUp.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 0, 0, 77, 0, 60, 40);
            this.btnUp.TabIndex = 3;
            this.btnUp.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // btnDown
            // 
            this.btnDown.Name = "btnDown";
            this.btnDown.BackColor = System.Drawing.Color.Black;
            this.btnDown.Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            this.btnDown.Layout = new ElementLayout(HAlignment.Center, VAlignment.Bottom, 180-7, 264, 0, 0, 60, 40);
            this.btnDown.TabIndex = 4;
            this.btnDown.Click += new Resco.UIElements.UIMouseEventHandler(this.btn_Click);
            // 
            // uiListView1
            // 
            this.uiListView1.Name = "uiListView1";
            this.uiListView1.CellPadding = new Resco.UIElements.Thickness(2, 1, 2, 1);
            this.uiListView1.DataTemplate = this.DataTemplate;
            this.uiListView1.Layout = new ElementLayout(HAlignment.Fill, VAlignment.Fill, 0, 0, 0, 0, 240, 251-23);
            this.uiListView1.SelectedDataTemplate = this.SelectedTemplate;
            this.uiListView1.Click += new Resco.UIElements.UIMouseEventHandler(this.uiListView1_Click);
            // 
            // DataTemplate
            // 
            this.DataTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 234, 30);
            this.DataTemplate.Name = "DataTemplate";
            // 
            // SelectedTemplate
            // 
            this.SelectedTemplate.BackColor = System.Drawing.Color.DarkGray;
            this.SelectedTemplate.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 234, 30);
            this.SelectedTemplate.Name = "SelectedTemplate";
            //
            // wfGuidCatalog_Choice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "wfGuidCatalog_Choice";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.DataTemplate.ResumeLayout();
            this.SelectedTemplate.ResumeLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private wfResco.wfUIButton btnCancel;
        private wfResco.wfUIButton btnUp;
        private wfResco.wfUIButton btnDown;
        private UIListView uiListView1;
        private wfGuidCatalog_Template DataTemplate;
        private wfGuidCatalog_Template SelectedTemplate;

        #region Events

        /// <summary>
        /// One handler serves all three buttons and dispatches on the Name assigned in
        /// InitializeComponent, so renaming a button silently disables it.
        /// </summary>
        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            switch (((Resco.UIElements.UIRectangle)sender).Name)
            {
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;

                case "btnUp":
                    uiListView1.PageUp(500);
                    break;

                case "btnDown":
                    uiListView1.PageDown(500);
                    break;

            }
        }

        private void uiListView1_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            object obj = ((UIListView)sender).SelectedItem;
            if (obj != null)
            {
                if (obj is wfGuidCatalog)
                {
                    Result = (wfGuidCatalog)obj;
                    // The changed pos is saved at once, before the dialog returns, and only the
                    // "pos" column is written.
                    Result.pos = Result.pos - 1;
                    wfSqlManager.DataStore.Update(Result, "pos");
                }
                else
                if (obj is wfGuidCatalogChild)
                    Result2 = (wfGuidCatalogChild)obj;
                this.DialogResult = DialogResult.OK;
                this.Close();
                
            }
        }

        #endregion
    }
}

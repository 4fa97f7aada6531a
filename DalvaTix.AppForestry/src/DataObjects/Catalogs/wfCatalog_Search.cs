/*
 * Presents catalog entries in a pageable list, lets the user narrow them by text on one property,
 * and hands the tapped entry back to the caller. Both constructors build the controls, pick the
 * search property by reflection and keep an unmarked-item query in full_list. DoSearch re-runs
 * that query to rebuild the list. The Click handler sets Result and DialogResult.OK before
 * closing. For ordered entries it first writes a lowered pos to the data store.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    /// <summary>
    /// Lookup dialog over catalog entries: shows unmarked items sorted by their own ordering,
    /// filters by one property, and sets Result when an item is tapped.
    /// </summary>
    public class wfCatalog_Search : wfBaseForm
    {
        /// <summary>
        /// Stays null unless an item is tapped; the close button leaves it untouched.
        /// </summary>
        public wfCatalog Result;

        private IEnumerable<wfCatalog> full_list;

        private wfCatalog_DataTemplate DataTemplate;
        private wfUIButton uiButton_Close;
        private wfUIButton uiButton_Backward;
        private wfUIButton uiButton_Forward;
        private UIListView uiListView;
        private wfCatalog_DataTemplate SelectedTemplate;
        private wfUITextBox tb_Search;
        private UILabel uiLabel1;
        private UITextBoxButton btnSearch;

        /// <summary>
        /// Property used for text search; stays null when the source array is empty or the type
        /// lacks the named property, and then a non-empty search leaves the list unchanged.
        /// </summary>
        private System.Reflection.PropertyInfo pInfo = null; 

        private System.ComponentModel.IContainer components = null;
        
        public wfCatalog_Search(Type wfCatalogType, string caption, string property_name, bool is_numeric)
        {
            // Must run first: the lines below use tb_Search, uiCaption and uiListView, which are
            // created or laid out there.
            InitializeComponent();

            // With no property name the search falls back to the property called "name";
            // GetProperty returns null if the type has none.
            if (property_name != null)
                pInfo = wfCatalogType.GetProperty(property_name);
            else
                pInfo = wfCatalogType.GetProperty("name");

            uiCaption.Text = caption;
            tb_Search.IsNumeric = is_numeric;

            // Deferred query: DoSearch re-enumerates it, so every search or reset reads the store
            // again.
            full_list = wfSqlManager.DataStore.Select(wfCatalogType).Cast<wfCatalog>().Where(c => !c.marked);
            // OrderBy(c => c) sorts with the entries' default comparer, so the order is whatever
            // wfCatalog's own comparison defines.
            uiListView.DataSource = full_list.OrderBy(c => c).ToArray();
        }

        public wfCatalog_Search(wfCatalog[] source, string caption, string property_name, bool is_numeric)
        {
            InitializeComponent();

            // The search property comes from the runtime type of the first element.
            if (source.Length > 0)
            {
                if (property_name != null)
                    pInfo = source[0].GetType().GetProperty(property_name);
                else
                    pInfo = source[0].GetType().GetProperty("name");
            }

            uiCaption.Text = caption;
            tb_Search.IsNumeric = is_numeric;

            // Deferred over the caller's array, so later changes to that array or its marked flags
            // show up on the next search.
            full_list = source.Where(c => !c.marked);
            uiListView.DataSource = full_list.OrderBy(c => c).ToArray();
        }

        private void uiListView_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // A tap that selects nothing does nothing, and the dialog stays open.
            if (uiListView.SelectedItem != null)
            {
                var item = uiListView.SelectedItem;
                Result = (wfCatalog)item;

                if (item is wfOrderedCatalog)
                {
                    var i = (wfOrderedCatalog)item;
                    // Lowering pos moves the entry up the next time the list is sorted, so often
                    // chosen entries drift toward the top.
                    i.pos--;
                    // Only the pos column is written back, so other edits to the item are not
                    // saved here.
                    wfSqlManager.DataStore.Update(i, "pos");
                }

                // Set before Close so the caller sees OK together with a non-null Result.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void uiButton_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Dispatch by control Name, so renaming a button in InitializeComponent needs the
            // matching case changed too.
            switch (((Resco.UIElements.UIControl)sender).Name)
            {
                case "uiButton_Backward":
                    // The list pages only through these arrow buttons, because its scroll bars are
                    // hidden.
                    uiListView.PageUp(500);
                    break;
                case "uiButton_Forward":
                    uiListView.PageDown(500);
                    break;
                // Closes without setting DialogResult, so the caller does not get OK.
                case "uiButton_Close":
                    Close();
                    break;
                case "btnSearch":
                    DoSearch();
                    break;
            }
        }

        private void tb_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the check button inside the text box.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
                DoSearch();
        }

        private void DoSearch()
        {
            // Lower-cased on both sides, so matching is case-insensitive; trimming makes
            // whitespace-only input restore the full list.
            string str = tb_Search.Text.Trim().ToLower();

            // Example: input "  " trims to "", so the full sorted list is shown again.
            if (str == "")
                uiListView.DataSource = full_list.OrderBy(c => c).ToArray();
            else
            {
                // When pInfo is null the list keeps whatever it last showed.
                if (pInfo != null)
                    uiListView.DataSource = full_list.Where(c => Convert.ToString(pInfo.GetValue(c, null)).ToLower().Contains(str)).OrderBy(c => c).ToArray();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the panel, templates and form while children are added, and
        /// resumed at the end in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            uiListView = new UIListView();
            DataTemplate = new wfCatalog_DataTemplate();
            SelectedTemplate = new wfCatalog_DataTemplate();
            uiButton_Close = new wfUIButton();
            uiButton_Backward = new wfUIButton();
            uiButton_Forward = new wfUIButton();
            tb_Search = new wfUITextBox();
            uiLabel1 = new UILabel();
            btnSearch = new UITextBoxButton();
            uiMainPanelControl.SuspendElementLayout();
            DataTemplate.SuspendLayout();
            SelectedTemplate.SuspendLayout();
            SuspendLayout();

            // uiMainPanelControl
            uiMainPanelControl.Children.Add(uiButton_Close);
            uiMainPanelControl.Children.Add(uiButton_Backward);
            uiMainPanelControl.Children.Add(uiButton_Forward);
            uiMainPanelControl.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            uiMainPanelControl.Size = new Size(240, 294);

            // uiPanel
            uiPanel.Children.Add(uiListView);
            uiPanel.Children.Add(tb_Search);
            uiPanel.Children.Add(uiLabel1);

            // uiListView
            uiListView.AllowedScrollDirection = ScrollDirection.Vertical;
            uiListView.BorderThickness = 0;
            uiListView.CellMinimumSize = new Size(40, 40);
            uiListView.CellPadding = new Thickness(10, 10, 10, 0);
            uiListView.DataTemplate = DataTemplate;
            uiListView.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Bottom, 0, 0, 0, 0, 240, 201);
            uiListView.Name = "uiListView";
            uiListView.ScrollBarsVisibility = ScrollBars.None;
            uiListView.SelectedDataTemplate = SelectedTemplate;
            uiListView.TabIndex = 1;
            uiListView.Click += new UIMouseEventHandler(uiListView_Click);

            // DataTemplate
            DataTemplate.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 240, 40);
            DataTemplate.Name = "DataTemplate";

            // SelectedTemplate
            SelectedTemplate.BackColor = Color.DarkGray;
            SelectedTemplate.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 240, 40);
            SelectedTemplate.Name = "SelectedTemplate";
            SelectedTemplate.TabIndex = 2;

            // uiButton_Close
            uiButton_Close.BackColor = Color.Black;
            uiButton_Close.BackgroundImageProperties = new ImageBrushProperties(new Size(0, 0), new Point(0, 0));
            uiButton_Close.BorderColor = Color.Black;
            uiButton_Close.BorderThickness = 0;
            uiButton_Close.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            uiButton_Close.ForeColor = Color.White;
            uiButton_Close.Image = wfImageManager.GetImage("Iconic.White.arrow_left_32x32");
            uiButton_Close.IsFocusable = false;
            uiButton_Close.Layout = new ElementLayout(HAlignment.Left, VAlignment.Bottom, 2, 2, 2, 2, 60, 40);
            uiButton_Close.Name = "uiButton_Close";
            uiButton_Close.PressedBackground.BackColor = Color.Transparent;
            uiButton_Close.TabIndex = 4;
            uiButton_Close.Tag = "4";
            uiButton_Close.Click += new UIMouseEventHandler(uiButton_Click);

            // uiButton_Backward
            uiButton_Backward.BackColor = Color.Black;
            uiButton_Backward.BorderThickness = 0;
            uiButton_Backward.Image = wfImageManager.GetImage("Iconic.White.arrow_up_32x32");
            uiButton_Backward.IsFocusable = false;
            uiButton_Backward.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 2, 2, 64, 2, 60, 40);
            uiButton_Backward.Name = "uiButton_Backward";
            uiButton_Backward.PressedBackground.BackColor = Color.Transparent;
            uiButton_Backward.TabIndex = 5;
            uiButton_Backward.Click += new UIMouseEventHandler(uiButton_Click);

            // uiButton_Forward
            uiButton_Forward.BackColor = Color.Black;
            uiButton_Forward.Image = wfImageManager.GetImage("Iconic.White.arrow_down_32x32");
            uiButton_Forward.IsFocusable = false;
            uiButton_Forward.Layout = new ElementLayout(HAlignment.Right, VAlignment.Bottom, 2, 2, 2, 2, 60, 40);
            uiButton_Forward.Name = "uiButton_Forward";
            uiButton_Forward.PressedBackground.BackColor = Color.Transparent;
            uiButton_Forward.TabIndex = 6;
            uiButton_Forward.Click += new UIMouseEventHandler(uiButton_Click);

            // tb_Search
            tb_Search.Buttons.Add(btnSearch);
            tb_Search.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            tb_Search.Layout = new ElementLayout(HAlignment.Right, VAlignment.Top, 140, 0, 0, 0, 169, 27);
            tb_Search.Name = "tb_Search";
            tb_Search.KeyDown += new KeyEventHandler(tb_Search_KeyDown);

            // uiLabel1
            uiLabel1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            uiLabel1.Layout = new ElementLayout(HAlignment.Left, VAlignment.Top, 4, 2, 0, 0, 62, 20);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Text = "Пошук:";

            // btnSearch
            btnSearch.BackColor = Color.Transparent;
            btnSearch.HorizontalAlignment = HAlignment.Right;
            btnSearch.Image = wfImageManager.GetImage("Iconic.Check");
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(20, 20);
            btnSearch.Click += new UIMouseEventHandler(uiButton_Click);

            // wfCatalog_Search
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 294);
            Name = "wfCatalog_Search";
            uiMainPanelControl.ResumeElementLayout(false);
            DataTemplate.ResumeLayout();
            SelectedTemplate.ResumeLayout();
            ResumeLayout(false);
        }
    }
}

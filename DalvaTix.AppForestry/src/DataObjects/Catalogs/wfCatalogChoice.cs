/*
 * A dialog that lists catalog entries whose marked flag is false, sorted by their default
 * ordering, and lets the user pick one. The list comes either from every stored row of a given
 * catalog type or from a supplied sequence. Clicking a row stores it in Result, lowers pos on
 * ordered catalogs and closes with DialogResult.OK. The close button closes without setting
 * Result, and the arrow buttons page the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using OpenNETCF.ORM;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using Resco.UIElements.Controls;
using DalvaTix.AppForestry.Systems;
using Resco.Controls.DetailView.DetailViewData;
using DalvaTix.AppForestry.DataObjects.Catalogs;
using DalvaTix.AppForestry.wfResco;
using System.Linq;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public partial class wfCatalogChoice : wfBaseForm
    {
        /// <summary>
        /// Stays null unless a row was clicked.
        /// </summary>
        public wfCatalog Result;

        private wfCatalog_DataTemplate SelectedTemplate;

        public wfCatalogChoice() : base()
        {
            InitializeComponent();
        }

        public wfCatalogChoice(Type wfCatalogType) : this()
        {
            InitializeSource(wfCatalogType);
        }

        public wfCatalogChoice(Type wfCatalogType, string caption) : this()
        {
            InitializeSource(wfCatalogType);
            uiCaption.Text = caption;
        }

        public wfCatalogChoice(IEnumerable<wfCatalog> source, string caption) : this()
        {
            // Supplied items are filtered and sorted the same way as stored ones and copied into
            // an array.
            uiListView.DataSource = source.Where(c => !c.marked).Select(c => c).OrderBy(c => c).ToArray();
            uiCaption.Text = caption;
        }

        private void InitializeSource(Type wfCatalogType)
        {
            // Cast throws InvalidCastException if the type's rows are not wfCatalog.
            uiListView.DataSource = wfSqlManager.DataStore.Select(wfCatalogType).Cast<wfCatalog>().Where(c => !c.marked).Select(c => c).OrderBy(c => c).ToArray();
        }

        private void uiListView_Click(object sender, UIMouseEventArgs e)
        {
            var uiListView = (UIListView)sender;
            if (uiListView != null && uiListView.SelectedItem != null)
            {
                var item = uiListView.SelectedItem;
                Result = (wfCatalog)item;

                if (IsClass<wfOrderedCatalog>(item))
                {
                    wfOrderedCatalog orderedCatalog = (wfOrderedCatalog)item;
                    // pos is lowered by one, and only that column is written back to the store.
                    orderedCatalog.pos -= 1;
                    wfSqlManager.DataStore.Update(orderedCatalog, "pos");
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private bool IsClass<T>(object item) where T : class
        {
            // True for T or any type derived from it; false for null.
            return (item as T) != null;
        }

        private void uiButton_Close_Click(object sender, UIMouseEventArgs e)
        {
            Close();
        }

        private void uiButton_Click(object sender, UIMouseEventArgs e)
        {

            if (sender == uiButton_Backward)
            {
                uiListView.PageUp(500);
            }
            else
            {
                uiListView.PageDown(500);
            }
        }
    }
}

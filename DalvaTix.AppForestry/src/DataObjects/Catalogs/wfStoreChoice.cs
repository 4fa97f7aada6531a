/*
 * Shows a modal list of stores for the user to pick one. The constructor chosen decides which
 * stores fill the list. Picking a row sets Result and closes the form with OK at once. The back
 * button closes with Cancel, and the arrow buttons page the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Resco.MessageBox;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.Enumerations;
using DalvaTix.AppForestry.wfResco;
using Resco.UIElements;
using Resco.UIElements.Controls;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public partial class wfStoreChoice : wfBaseForm
    {
        /// <summary>
        /// Stays null unless a row is picked, so callers should read it only after an OK result.
        /// </summary>
        public wfStore Result = null;

        public wfStoreChoice()
        {
            InitializeComponent();
        }

        public wfStoreChoice(String caption)
            : this()
        {
            uiCaption.Text = caption;
            // Lists every unmarked store owned by the current subdivision except the service
            // store, whatever its type.
            uiListView.DataSource = wfSqlManager.DataStore.Select<wfStore>("owner_id", wfSystem.mySubDivision.id).Where(o => !o.marked && o != wfStore.ServiceStore).ToArray();
        }

        public wfStoreChoice(wfTypeStore type, String docName, bool mySubdivisionOnly, int except)
            : this()
        {
            // Indexed by the integer value of the store type, so a value past the array's end
            // throws IndexOutOfRangeException.
            String[] typeDoc = new String[] { "", "франко - ТРЕЛЬ", "франко - ЛIС", "франко - ПРОМIЖНИЙ", "франко - НИЖНIЙ", "ЦЕХ ПЕРЕРОБКИ", "ОКОРОВКА" };
            uiCaption.Text = "ПУНКТ " + docName + "\n" + typeDoc[((Int32)type)];
            // The subdivision branch filters by owner and then by type; the other branch takes
            // every store of the type. Both drop marked stores, the except id and the service
            // store.
            uiListView.DataSource = (mySubdivisionOnly ?
                        wfSqlManager.DataStore.Select<wfStore>("owner_id", wfSystem.mySubDivision.id).Where(o => o.type == type)
                      :
                        wfSqlManager.DataStore.Select<wfStore>("type", type)
                    ).Where(s => !s.marked && s.id != except && s != wfStore.ServiceStore).ToArray();
        }

        /// <summary>
        /// Picking any row closes the form; there is no separate confirm step.
        /// </summary>
        private void uiListView1_SelectedItemChanged(object sender, EventArgs e)
        {
            Result = (wfStore)uiListView.SelectedItem;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            wfUIButton button = (wfUIButton)sender;
            if (button == btnCancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            // After Cancel closes the form, these checks still run but cannot match.
            if (button == btnDown)
                uiListView.PageDown(200);

            if (button == btnUp)
                uiListView.PageUp(200);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Main menu form whose five buttons all go to ui_Click, which picks the action by the button's
 * Name. The tree tally button reuses the first tree-marking document that is neither marked nor
 * closed. If there is none, it creates one, then opens the table form, and after an OK it opens
 * the final form. The registers button asks for one of two lists: documents of the current
 * subdivision or label assignments. Exchange and service buttons only open their own dialogs.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using OpenNETCF.ORM;

using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.Helpers;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Objects.DataProcessors;
using DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu;
using DalvaTix.AppForestry.Exchange;
using DalvaTix.AppForestry.Objects;

namespace DalvaTix.AppForestry.Appraiser
{
    public partial class aprMainMenu : wfBaseForm
    {
        public aprMainMenu()
        {
            InitializeComponent();

            // Tree tally and registers stay disabled unless the current user's id is positive.
            // With id 0, only exit, data exchange and service can be used.
            this.uiOperations.Enabled = this.uiJournal.Enabled = wfSystem.myUser.id > 0;
        }

        private void ui_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var ctrl = (DalvaTix.AppForestry.wfResco.wfUIButton)sender;

            Application.DoEvents();

            // The switch matches on the button Name string, so renaming a button in the designer
            // without changing its case here leaves that button doing nothing.
            switch (ctrl.Name)
            {
                case "uiClose":
                    Close();
                    break;
                case "uiOperations":
                    {
                        // Виклик обліку дерев
                        
                        var doc = wfSqlManager.DataStore
                            .Select<aprTreeMarking>(
                                new FilterCondition[] {
                                    new FilterCondition("marked", false),
                                    new FilterCondition("closed", false)
                                }
                            )
                            .FirstOrDefault();

                        // If no open document is found, a new one is made. The null check below
                        // skips all forms when there is still no document.
                        if (doc == null) 
                            doc = aprTreeMarking.CreateDoc();

                        if (doc != null)
                        {
                            var form = new aprTMTableForm(doc, false);
                            var res = form.ShowDialog();
                            form.Dispose();

                            // The final form opens only after OK and only while the document is
                            // not closed. Cancelling the table form, or a document closed during
                            // editing, skips it.
                            if (res == DialogResult.OK)
                            {
                                if (doc != null && !doc.closed)
                                {
                                    var op = new wfDocumentFinalForm(doc);
                                    op.ShowDialog();
                                    op.Dispose();
                                }
                            }
                        }
                        break;
                    }
                case "uiExchange":
                    var form3 = new ExchangeData();
                    form3.ShowDialog();
                    form3.Dispose();
                    break;
                case "uiService":
                    var form1 = new wfService();
                    form1.ShowDialog();
                    form1.Dispose();
                    break;
                case "uiJournal":
                    int? cnt = MessageBoxEx.ShowList("", "", new string[] { "СПЕЦИФІКАЦЇЇ", "БИРКИ" });
                    // The choice is the index of the picked item: 0 for specifications, 1 for
                    // tags. Null or any other value opens nothing.
                    switch (cnt)
                    {
                        case 0:
                            // Only documents whose subdivision_id equals the current subdivision's
                            // id are listed.
                            var form = new wfDocList(
                                wfSqlManager.DataStore.Select<aprTreeMarking>("subdivision_id", wfSystem.mySubDivision.id),
                                "Облiк дерев"
                           );
                            form.ShowDialog();
                            form.Dispose();
                            break;
                        case 1:
                            var form2 = new wfLabelAssignmentForm();
                            form2.ShowDialog();
                            form2.Dispose();
                            break;
                    }

                    break;
            }
        }
    }
}

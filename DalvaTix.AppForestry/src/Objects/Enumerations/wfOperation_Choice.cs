/*
 * Shows a menu of document operations and returns the choice through the public Result type and,
 * for acceptance and inventory, a type_id from a nested choice dialog. Each button's Click goes to
 * btn_Click, which picks the result by the button's Name, sets DialogResult and closes the form.
 * The caller reads Result and type_id after the dialog returns.
 */
using System;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Objects.Enumerations
{
    public partial class wfOperation_Choice : wfBaseForm
    {
        public wfOperation_Choice()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ShowNonClosed runs after this(), so uiGridPanel already exists; false hides
        /// btnNonClosed.
        /// </summary>
        public wfOperation_Choice(bool showNonClosed)
            : this()
        {
            ShowNonClosed(showNonClosed);
        }

        private void ShowNonClosed(bool showNonClosed)
        {
            // When called from another thread, the call is re-run on the form's UI thread through
            // Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(ShowNonClosed), showNonClosed);
            }
            else
            {
                // Row 5 is where InitializeComponent placed btnNonClosed; InvalidateContent
                // redraws the grid so the change shows.
                this.uiGridPanel.Rows[5].Visible = showNonClosed;
                this.uiGridPanel.InvalidateContent();
            }
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            wfUIButton btn = sender as wfUIButton;

            // Cases match the Name strings set in InitializeComponent, so renaming a button breaks
            // its case. btnCancel matches no case, so Result stays null and type_id stays -1.
            switch (btn.Name)
            {
                case "btnAccept":
                    {
                        // If the nested dialog is not confirmed, return keeps this form open with
                        // nothing chosen, so the user can pick again.
                        using (wfTypeAccept_Choice TypeAccept = new wfTypeAccept_Choice())

                        if (TypeAccept.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Result = typeof(DataObjects.Documents.wfAccept);
                            type_id = (int)TypeAccept.Result;
                            break;
                        }
                        else
                            return;
                    }
                case "btnMove":
                    {
                        Result = typeof(DataObjects.Documents.wfMove);
                        break;
                    }
                case "btnMoveOut":
                    {
                        Result = typeof(DataObjects.Documents.wfMoveOut);
                        break;
                    }
                case "btnSale":
                    {
                        Result = typeof(DataObjects.Documents.wfSale);
                        break;
                    }
                case "btnNonClosed":
                    {
                        Result = typeof(DataObjects.Documents.wfDocument);
                        break;
                    }
                case "btnInvent":
                    {
                        using (wfTypeInvent_Chioce TypeInvent = new wfTypeInvent_Chioce())

                        if (TypeInvent.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Result = typeof(DataObjects.Documents.wfInvent);
                            type_id = (int)TypeInvent.Result;
                            break;
                        }
                        else
                            return;
                    }
            }

            // DoEvents lets the darkened button paint before the form closes.
            btn.BackColor = System.Drawing.Color.DarkGray;
            System.Windows.Forms.Application.DoEvents();

            // Only btnCancel yields Cancel; every other button that reaches here yields OK.
            this.DialogResult = (btn == btnCancel) ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;

            this.Close();
        }
    }
}

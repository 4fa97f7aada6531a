/*
 * Dialog form for picking one wfContract from a list shown in a grid. The two-argument constructor
 * supplies the full list and caption. A search box filters that list by date, contract name, owner
 * name or exact owner code. The search box also opens an on-screen keyboard docked above the
 * bottom buttons. When DialogResult is OK, the chosen contract is in Result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resco.UIElements.UIUtils;
using Resco.Controls.SmartGrid;
using DalvaTix.AppForestry;
using DalvaTix.AppForestry.wfResco;
using Resco.Controls.KeyboardPro;


namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public partial class wfContractІndividualChoice : Form
    {
        readonly int _screenHeight = Screen.PrimaryScreen.Bounds.Height;
        /// <summary>
        /// The empty default keeps searches from hitting null when the parameterless constructor is
        /// used.
        /// </summary>
        private readonly wfContract[] _theList = new wfContract[0];
        public wfContract Result = null;

        public wfContractІndividualChoice()
        {
            InitializeComponent();
        }

        public wfContractІndividualChoice(wfContract[] list, string title):this()
        {
            l_Caption.Text = title;
            // The grid and _theList start as the same array. Each search filters _theList, so it
            // always starts from the full list, never from the current view.
            smartGrid.DataSource = _theList=list;
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            wfUIButton btn = (wfUIButton)sender;

            if (btn == btnCancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            // ActiveRowIndex indexes the grid's current DataSource, so after a search it points
            // into the filtered array. At -1 (no row selected), OK does nothing.
            if (btn == btnOK && smartGrid.ActiveRowIndex > -1)
            {
                Result = ((wfContract[])smartGrid.DataSource)[smartGrid.ActiveRowIndex];
                DialogResult = DialogResult.OK;
                Close();
            }
            if (btn == btnKeyBoard)
            {
                btnLanguage.Visible = btnKeyBoard.Visible = keyboardPro.Visible = false;

            }

            if (btn == btnLanguage)
            {
                // Any language other than English switches to English, so the button cycles
                // between two languages.
                if (keyboardPro.Language == "English")
                {
                    keyboardPro.Language = "Ukrainian";
                    btnLanguage.Text = "Ua";
                }
                else
                {
                    keyboardPro.Language = "English";
                    btnLanguage.Text = "En";
                }
                // Returns focus to the search box so typing can continue.
                tb_Search.Focus();
            }

        }


        private void smartGrid_HeaderClick(object sender, CellEventArgs eventArgs)
        {
            Column column = eventArgs.Cell.Column;
            // Each header click toggles that column between filling the width and fitting its
            // cells.
            column.AutoSizeColumnMode = column.AutoSizeColumnMode == AutoSizeColumnMode.Fill ? AutoSizeColumnMode.DisplayedCells : AutoSizeColumnMode.Fill;
        }
        private void tb_Search_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            // Selects all the existing text so new typing replaces it.
            tb_Search.SelectionStart = 0;
            tb_Search.SelectionLength = tb_Search.Text.Length;
            btnLanguage.Visible = btnKeyBoard.Visible = keyboardPro.Visible = true;

        }

        private void tb_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter|| e.KeyCode==Keys.Return)
            {
                btnLanguage.Visible = btnKeyBoard.Visible = keyboardPro.Visible = false;

                // Blank or whitespace-only input restores the full list.
                if (tb_Search.Text.Trim() == "")
                    smartGrid.DataSource = _theList;
                else
                {

                    var searchStr = tb_Search.Text.Trim().ToLower();
                    try
                    {
                        // If the text parses as a date, contracts are matched on the day of
                        // date_from. A parse failure throws and falls through to the text search
                        // below.
                        var searchDate = DateTime.Parse(searchStr);

                        smartGrid.DataSource = _theList.Where(doc => doc.date_from.Date == searchDate.Date).ToArray();
                    }
                    catch {
                        // Name matches come first, then owner-name matches, then exact okpo
                        // matches. Distinct removes a contract found by more than one test.
                        var r = (
                            _theList.Where(doc => doc.name.ToLower().Contains(searchStr)).ToArray()).Concat(
                                _theList.Where(doc => doc.owner.name.ToLower().Contains(searchStr)).ToArray()).Concat(
                                _theList.Where(doc => doc.owner_okpo.ToLower() == searchStr).ToArray());

                        smartGrid.DataSource = r.Distinct().ToArray();
                    }
                }
            }
        }

        private void tb_Search_ButtonClick(object sender, Resco.UIElements.UITextBoxButtonEventArgs e)
        {
            // The clear button resets the grid to the full list.
            smartGrid.DataSource = _theList;
            btnLanguage.Visible = btnKeyBoard.Visible = keyboardPro.Visible = false;

        }

        private void keyboardPro_VisibilityChanged(object sender, EventArgs e)
        {
            // Sets the keyboard's top edge just above the bottom panel. For example, screen 320,
            // panel 40 and keyboard 120 give y = 160.
            if (keyboardPro.Visible)
                keyboardPro.Location = new Point(0, _screenHeight - pnlBottom.Height - keyboardPro.Size.Height);
        }
    }
}

/*
 * Shows contracts in a grid and hands the chosen one back through Result. The constructor that
 * takes a list fills the partner and title labels and binds the array to the grid. OK copies the
 * active row into Result and closes with DialogResult.OK, and Cancel closes with
 * DialogResult.Cancel. Tapping a column header switches that column between filling the width and
 * fitting its cells, and the on-screen keyboard is placed above the bottom panel whenever it
 * appears.
 */
using System;
using System.Windows.Forms;
using DalvaTix.AppForestry.DataObjects.Documents;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
    public partial class wfContractChoice : Form
    {
        private readonly int _screenHeight = Screen.PrimaryScreen.Bounds.Height;
        /// <summary>
        /// Kept so the search-button handler can rebind the full list; it starts as an empty array.
        /// </summary>
        private readonly wfContract[] _theList = new wfContract[0];
        public wfContract Result = null;
        public wfContractChoice()
        {
            InitializeComponent();
        }

        public wfContractChoice(wfContract[] list, string partner, string title) : this()
        {
            uiLabel1.Text = partner;
            l_Caption.Text = title;
            smartGrid.DataSource = _theList = list;
        }

        private void btn_Click(object sender, Resco.UIElements.UIMouseEventArgs e)
        {
            var btn = (wfResco.wfUIButton)sender;
            if (btn == btnCancel)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            // OK does nothing when no row is active, which the grid reports as index -1.
            if (btn == btnOK && smartGrid.ActiveRowIndex > -1)
            {
                Result = ((wfContract[])smartGrid.DataSource)[smartGrid.ActiveRowIndex];
                // A contract with no available volume keeps the dialog open, though Result already
                // points at it.
                if (Result.VolumeAvailable <= 0) return;
                DialogResult = DialogResult.OK;
                Close();
            }

            if (btn == btnKeyBoard)
            {
                keyboardPro.Visible = btnKeyBoard.Visible = btnLanguage.Visible = false;
            }
        }

        private void smartGrid_HeaderClick(object sender, Resco.Controls.SmartGrid.CellEventArgs eventArgs)
        {
            var column = eventArgs.Cell.Column;
            column.AutoSizeColumnMode = column.AutoSizeColumnMode == Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill
                ? Resco.Controls.SmartGrid.AutoSizeColumnMode.DisplayedCells
                : Resco.Controls.SmartGrid.AutoSizeColumnMode.Fill;
        }

        private void tb_Search_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void tb_Search_ButtonClick(object sender, Resco.UIElements.UITextBoxButtonEventArgs e)
        {
            smartGrid.DataSource = _theList;
            keyboardPro.Visible = btnKeyBoard.Visible = btnLanguage.Visible = false;
        }

        private void keyboardPro_VisibilityChanged(object sender, EventArgs e)
        {
            if (keyboardPro.Visible)
                keyboardPro.Location = new System.Drawing.Point(0, (_screenHeight - pnlBottom.Height) - keyboardPro.Size.Height);
        }
    }
}

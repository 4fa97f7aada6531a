/*
 * Shows the items of one contract in a grid under partner, number and type labels, and hands the
 * chosen item back through Result. The data constructor fills the labels and caption and binds the
 * grid. btn_Click sets DialogResult and closes the form, filling Result only when a row is active.
 * Clicking a column header switches its width mode, and the keyboard panel is placed above the
 * bottom buttons whenever it appears.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
	public partial class wfContractSubjectsChoice : Form
	{
		public wfContractSubjectsChoice ()
		{
			InitializeComponent ();
		}

		private readonly int _screenHeight = Screen.PrimaryScreen.Bounds.Height;
		/// <summary>
		/// Starts as an empty array, so the field is not null before the data constructor replaces
		/// it.
		/// </summary>
		private readonly SubContract[] _theList = new SubContract[0];
		/// <summary>
		/// Stays null unless OK is pressed while a row is active.
		/// </summary>
		public SubContract Result = null;

        public wfContractSubjectsChoice (SubContract[] list, string partnerName, string contractName, string contractType, string title)
            : this ()
        {

            l_Partner.Text = partnerName;
            l_Contract.Text = "№: " + contractName;
            l_ContractType.Text = "Тип: " + contractType;

            l_Caption.Text = title;
            smartGrid.DataSource = _theList = list;
        }

		private void btn_Click (object sender, UIMouseEventArgs e)
		{
			var btn = (wfUIButton) sender;
			if (btn == btnCancel)
			{
				DialogResult = DialogResult.Cancel;
				Close ();
			}

            // With no active row the index is -1, so OK does nothing and the dialog stays open.
            if (btn == btnOK && smartGrid.ActiveRowIndex > -1)
            {
                Result = ((SubContract[])smartGrid.DataSource)[smartGrid.ActiveRowIndex];
                DialogResult = DialogResult.OK;
                Close();
            }	

			if (btn == btnKeyBoard)
			{
				btnLanguage.Visible = btnKeyBoard.Visible = keyboardPro.Visible =false;
			}
		}

	    private void smartGrid_HeaderClick (object sender, CellEventArgs eventArgs)
	    {
	        var column = eventArgs.Cell.Column;
	        // Each click flips the column between fitting its header and fitting all of its cells.
	        column.AutoSizeColumnMode = column.AutoSizeColumnMode == AutoSizeColumnMode.AllCells
                ? AutoSizeColumnMode.Header
	                                            : AutoSizeColumnMode.AllCells;
	    }

		private void tb_Search_KeyDown (object sender, KeyEventArgs e)
		{
		}

		private void tb_Search_ButtonClick (object sender, UITextBoxButtonEventArgs e)
		{
			smartGrid.DataSource = _theList;
			btnKeyBoard.Visible = btnLanguage.Visible = keyboardPro.Visible = false;
		}

		/// <summary>
		/// For a 320-pixel screen, a 40-pixel bottom panel and a 120-pixel keyboard, Y = 320 - 40 -
		/// 120 = 160.
		/// </summary>
		private void keyboardPro_VisibilityChanged (object sender, EventArgs e)
		{
            // пересчитываем положение панели клавиатуры
			if (keyboardPro.Visible) keyboardPro.Location = 
                new System.Drawing.Point (0, _screenHeight - pnlBottom.Height - keyboardPro.Size.Height);
		}
	}
}

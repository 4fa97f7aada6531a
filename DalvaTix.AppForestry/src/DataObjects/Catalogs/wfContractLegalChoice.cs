/*
 * Shows a list of partners in a grid, filters it by name from a search box, and returns the chosen
 * partner. The second constructor binds the array to the grid. Enter in the search box narrows the
 * grid to matching names, and the clear button or an empty query restores the full array. OK
 * copies the active row into Result and closes with DialogResult.OK. Tapping the search box shows
 * the on-screen keyboard and its two buttons, and Enter, clear or the keyboard button hide them
 * again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.KeyboardPro;
using Resco.Controls.SmartGrid;
using Resco.UIElements;
using DalvaTix.AppForestry.DataObjects;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.DataObjects.Catalogs
{
public partial class wfContractLegalChoice : Form
{
    #region Fields
    
    /// <summary>
    /// Read once and used to place the keyboard above the bottom panel.
    /// </summary>
    private readonly int _screenHeight = Screen.PrimaryScreen.Bounds.Height;
    /// <summary>
    /// The full, unfiltered list. Each search filters from this array, not from the current grid
    /// contents.
    /// </summary>
    private readonly wfPartner[] _theList = new wfPartner[0];
    public wfPartner Result = null;
    #endregion

    // --------------------------------------------------------------------------
    #region Constructor

    /// Конструктор
    public wfContractLegalChoice()
    {
        InitializeComponent();
    }


    /// <summary>
    /// Конструктор диалога выбора покупателя
    /// </summary>
    /// <param name="list">Список покупателей</param>
    /// <param name="title">Заголовок</param>
    public wfContractLegalChoice(wfPartner[] list, string title)
        :this()
    {
        l_Caption.Text = title;
        smartGrid.DataSource = _theList  = list;
        
    }


    #endregion

    // --------------------------------------------------------------------------
    #region Methods

    private void btn_Click(object sender, UIMouseEventArgs e) {
    
        var btn = (wfUIButton)sender;
        if (btn == btnCancel) {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        if(btn == btnOK && smartGrid.ActiveRowIndex >-1)
        {
            // ActiveRowIndex counts rows in the array currently bound, which may be a filtered
            // subset. Reading DataSource rather than _theList returns the row the user actually
            // sees.
            Result = ((wfPartner[]) smartGrid.DataSource)[smartGrid.ActiveRowIndex];
            DialogResult = DialogResult.OK;
            Close();
           
        }

        if (btn == btnKeyBoard) {
            btnLanguage.Visible = btnKeyBoard.Visible = keyboardPro.Visible = false;
        }

        if (btn == btnLanguage) {
            // Any language other than English switches to English.
            if (keyboardPro.Language == "English") {
                keyboardPro.Language = "Ukrainian";
                btnLanguage.Text = "Ua";
            } else {
                keyboardPro.Language = "English";
                btnLanguage.Text = "En";
            }

            // Returns focus to the search box so the keyboard keeps typing there.
            tb_Search.Focus();
        }
    }

    private void smartGrid_HeaderClick(object sender, CellEventArgs eventArgs) {
        var column = eventArgs.Cell.Column;
        // Any mode other than NoAdjustment switches to NoAdjustment, and NoAdjustment switches to
        // Multiline.
        column.AutoSizeColumnMode = column.AutoSizeColumnMode != Resco.Controls.SmartGrid.AutoSizeColumnMode.NoAdjustment ? Resco.Controls.SmartGrid.AutoSizeColumnMode.NoAdjustment : Resco.Controls.SmartGrid.AutoSizeColumnMode.Multiline;
    }

    private void tb_Search_Click(object sender, UIMouseEventArgs e) {
        // Selects the whole query so new typing replaces it.
        tb_Search.SelectionStart = 0;
        tb_Search.SelectionLength = tb_Search.Text.Length;

        btnKeyBoard.Visible = btnLanguage.Visible = keyboardPro.Visible = true;
    }

    private void tb_Search_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
        {
            btnKeyBoard.Visible = btnLanguage.Visible = keyboardPro.Visible = false;

            // A query of only spaces counts as empty.
            if (tb_Search.Text.Trim() == "")
                smartGrid.DataSource = _theList;
            else
            {
                // The match is a case-insensitive substring of name only, so "  ліс " matches "ТОВ
                // Ліс". Partners with a null name are excluded.
                var searchStr = tb_Search.Text.Trim().ToLower();

                try
                {
                    var ret =
                       _theList.Where((doc) => doc.name != null && doc.name.ToLower().Contains(searchStr))
                       .ToArray();
                 
                    // Drops repeated entries according to wfPartner equality.
                    var ret1 = ret.Distinct().ToArray();
                    
                    smartGrid.DataSource = ret1;
                }
                catch
                {

                }
            }
        }
    }

    private void tb_Search_ButtonClick(object sender, UITextBoxButtonEventArgs e) {
        smartGrid.DataSource = _theList;
        btnKeyBoard.Visible = btnLanguage.Visible = keyboardPro.Visible = false;
    }

    private void keyboardPro_VisibilityChanged(object sender, EventArgs e)
    {
        if(keyboardPro.Visible)
            keyboardPro.Location = new System.Drawing.Point(0, _screenHeight - pnlBottom.Height - keyboardPro.Size.Height);
    }


    #endregion
}
}

/*
 * Edits who signs an inventory document. The panel binds to the document, and each read-only box
 * opens a staff picker that writes the chosen person straight into it. The commission-head box
 * brings up an on-screen keyboard with a language toggle. OK and Cancel only set DialogResult.
 */
using System;
using System.Windows.Forms;

using Resco.UIElements;
using DalvaTix.AppForestry.Systems;
using DalvaTix.AppForestry.wfResco;
using DalvaTix.AppForestry.DataObjects.Catalogs;

using Resco.Controls.KeyboardPro;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
	public partial class wfInventPeopleForm : wfBaseForm
	{
        private wfInvent theDoc = null;

        public wfInventPeopleForm(wfInvent doc)
        {
            theDoc = doc;
            this.InitializeComponent();

            // The bindings for person, commission_head and subdivision_chief resolve against this
            // DataContext.
            this.uiPanel.DataContext = doc;



        }

        private void btn_Click(object sender, UIMouseEventArgs e)
        {
            wfUIButton btn = (wfUIButton)sender;

            if (btn == btnCancel)
                this.DialogResult = DialogResult.Cancel;

            if (btn == btnOK)
                this.DialogResult = DialogResult.OK;

            if (btn == btnKeyboard)
            {
                // The keyboard and both its buttons are hidden together and come back only when
                // the commission-head box gets focus.
                keyboardPro1.Visible = btnKeyboard.Visible = btnLanguage.Visible = false;
            }

            if (btn == btnLanguage)
            {
                // Any language other than English switches to English, so the toggle alternates
                // between the two languages.
                if (keyboardPro1.Language == "English")
                {
                    keyboardPro1.Language = "Ukrainian";
                    btnLanguage.Text = "Ua";
                }
                else
                {
                    keyboardPro1.Language = "English";
                    btnLanguage.Text = "En";
                }
                uiTextBox2.Focus();
            }

        }
        private void uiTextBox_Click(object sender, UIMouseEventArgs e)
        {
            UITextBox uiTextBoxParam = (UITextBox)sender;

            if (uiTextBoxParam == uiTextBox2)
            {
                // Selecting all the text lets new typing replace the old name.
                uiTextBox2.SelectionStart = 0;
                uiTextBox2.SelectionLength = uiTextBox2.Text.Length;
            }
            else
            {
                using (wfCatalogChoice frm = new wfCatalogChoice(typeof(wfPerson)))
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled picker or a result that is not a wfPerson leaves both the
                    // document and the box unchanged.
                    if (frm.Result is wfPerson)
                    {
                        if (uiTextBoxParam == uiTextBox1)
                            theDoc.person = (wfPerson)frm.Result;
                        if (uiTextBoxParam == uiTextBox3)
                            theDoc.subdivision_chief = (wfPerson)frm.Result;
                        uiTextBoxParam.Text = frm.Result.ToString();
                    }
                }

            }
        }

        private void uiTextBox2_GotFocus(object sender, EventArgs e)
        {
            keyboardPro1.Visible = btnKeyboard.Visible = btnLanguage.Visible = true;
        }





    }
}

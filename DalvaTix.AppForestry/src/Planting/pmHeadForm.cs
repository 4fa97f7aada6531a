/*
 * Edits the header of a planting record. The constructor shows the current subdivision name and
 * makes the passed document the grid panel's data context, which the text boxes bind to. The key
 * handlers let only digits and Backspace into the text boxes, and the area box also takes one
 * decimal separator. OK and Cancel set the dialog result and close the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DalvaTix.AppForestry.Systems;

using Resco.UIElements;
using Resco.Drawing;
using DalvaTix.AppForestry.wfResco;

namespace DalvaTix.AppForestry.Planting {
    //*********************************************************************
    // ввод данных в заголовок атрибутивных данных объекта "Место учета"
    //*********************************************************************
    public partial class pmHeadForm : wfBaseForm {
        /// <summary>
        /// tb_KeyDown sets this flag and tb_KeyPress reads it, because KeyPress fires after KeyDown
        /// for the same key.
        /// </summary>
        private bool nonNumberEntered = false;

        public pmHeadForm(pmTreeMarking doc) {
            InitializeComponent();

            this.l_Subdivision.Text = wfSystem.mySubDivision.name;
            // задаем привязанный к разделу "Место учета" документ, который содержит атрибутивные данные объекта
            this.uiGridPanel1.DataContext = doc;
        }

        // Ловим нажания кнопок на форме
        private void btn_Click(object sender, UIMouseEventArgs e) {
            // Any other button name leaves DialogResult unchanged, but the form still closes.
            switch (((wfUIButton)sender).Name) {
                case "btnCancel":
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case "btnOK":
                    this.DialogResult = DialogResult.OK;
                    break;
            }
            this.Close();
        }

        /*******************************************************
         * Методы для контроля ввода чисел в текстовые поля
         ******************************************************/
        private void tb_KeyDown(object sender, KeyEventArgs e) {
            nonNumberEntered = false;
            //check if numeric key:
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)) {
                if (e.KeyCode != Keys.Back) {
                    nonNumberEntered = true;
                }
            } else { //numeric
                // A digit key pressed with Shift held counts as non-numeric and is blocked.
                nonNumberEntered = ((e.Modifiers & Keys.Shift) > 0);
            }
        }

        private void tb_KeyPress(object sender, KeyPressEventArgs e) {
            // Числа
            if ( nonNumberEntered)
            {
                // Marking the press handled drops the typed character. For the area box a
                // separator may then be inserted by hand instead.
                e.Handled = true;
                UITextBox tbox = (UITextBox)sender;

                // Площадь
                if (tbox == tb_Area)
                {
                    string separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    // Only one separator is allowed. For example, with text "12", the caret at 2
                    // and "." as the culture separator, typing ',' gives "12." with the caret at
                    // 3, and a second ',' does nothing.
                    if (((e.KeyChar == '#') || (e.KeyChar == ',') || (e.KeyChar == '.')) && (!tbox.Text.Contains(separator)))
                    {
                        tbox.Text = tbox.Text.Insert(tbox.SelectionStart, separator);
                        tbox.SelectionStart += separator.Length;
                    }
                }
            }
        }

        private void tb_Click(object sender, UIMouseEventArgs e) {
            UITextBox tbox = (UITextBox)sender;
            // Selecting all the text on click lets the next digits replace the whole value.
            tbox.SelectionStart = 0;
            tbox.SelectionLength = tbox.Text.Length;
        }
    }
}

/*
 * A text box that, when IsNumeric is set, accepts only digits and one culture decimal separator
 * with at most NumScale digits after it, and lets Up/Down roll the digit left of the cursor.
 * OnKeyDown classifies each key into _nonNumberEntered, and OnKeyPress, which follows it for the
 * same keystroke, uses that flag to swallow the character. With a password char set, the last
 * character is shown unmasked while focused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Resco.Drawing;
using Resco.UIElements;

using pb = DalvaTix.AppForestry.Properties.Resources;
using DalvaTix.AppForestry.Systems;
using System.Globalization;

namespace DalvaTix.AppForestry.wfResco
{
	#region UITextBox TextBox

    class wfUITextBox : UITextBox
    {
        private bool _nonNumberEntered = false;

        public bool IsNumeric { get; set; }

        public int NumScale { get; set; }

        /// <summary>
        /// End of the selection, e.g. SelectionStart 2 with SelectionLength 3 gives 5; with no
        /// selection it is the caret.
        /// </summary>
        private int CursorPosition
        {
            get
            {
                return SelectionStart + SelectionLength;
            }
        }

        public override string DisplayText
        {
            get
            {
                if (Focused && Text.Length > 0 && this.PasswordChar != default(char))
                {
                    char[] DisplayChars = base.DisplayText.ToCharArray();
                    int textLenght = base.DisplayText.ToCharArray().Count();
                    // Only the last masked character is swapped for the real one, so "abc" shows
                    // as "**c" when PasswordChar is '*'.
                    DisplayChars[textLenght - 1] = Text[textLenght - 1];
                    return new string(DisplayChars);
                }
                else
                    return base.DisplayText;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (IsNumeric)
            {
                _nonNumberEntered = false;
                // Digit keys on either row and Backspace count as numeric; Shift+digit counts as
                // non-numeric, as does every other key.
                if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
                {
                    if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                    {
                        if (e.KeyCode != Keys.Back)
                        {
                            _nonNumberEntered = true;
                        }
                    }
                }
                else
                {
                    _nonNumberEntered = e.Shift;
                }
                
                
                if(e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    e.Handled = true;
                    // Rolls the digit before the cursor without carry, e.g. "129" with the cursor
                    // at 3: Up gives "120", Down gives "128".
                    if (CursorPosition > 0 && char.IsDigit(Text,CursorPosition - 1))
                    {
                        int num = Int32.Parse(Text.Substring(CursorPosition - 1, 1));
                        if (e.KeyCode == Keys.Up)
                        { 
                            num++;
                            if (num == 10)
                                num = 0;
                        }

                        if (e.KeyCode == Keys.Down)
                        {
                            num--;
                            if (num == -1)
                                num = 9;
                        }
                        char[] letters = this.Text.ToCharArray();
                        letters[CursorPosition - 1] = num.ToString(CultureInfo.InvariantCulture)[0];
                        this.Text = new string(letters);
                    }
                }
                
            }
            base.OnKeyDown(e);
        }

        private String TestInsert(String arg)
        {
            // Returns the text as it would look with arg typed, replacing any selection; Text
            // itself is not changed.
            if (this.SelectionLength == 0)
                return Text.Insert(CursorPosition, arg);
            else
                return Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, arg);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (IsNumeric)
            {
                String numberSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                if (_nonNumberEntered)
                {
                    // Every key flagged non-numeric is swallowed; '#', ',' and '.' are then turned
                    // into the culture separator, at most once per text.
                    e.Handled = true;
                    if ((e.KeyChar == '#' || e.KeyChar == ',' || e.KeyChar == '.') && !Text.Contains(numberSeparator))
                    {
                        String cmd = TestInsert(numberSeparator);
                        // Accepts the separator only if it plus the characters after it fit
                        // NumScale: "12345" with the caret at 3 and NumScale 2 gives "123.45" (6 -
                        // 3 = 3, allowed), while at 2 it gives "12.345" (4, refused).
                        if ((cmd.Length - CursorPosition) <= (NumScale + numberSeparator.Length))
                        {
                            Text = cmd;
                            SelectionStart = CursorPosition + numberSeparator.Length;
                            SelectionLength = 0;
                        }
                    }
                }

                if (Char.IsDigit(e.KeyChar))
                {
                    String cmd = TestInsert(e.KeyChar.ToString(CultureInfo.InvariantCulture));
                    int i = cmd.IndexOf(numberSeparator, StringComparison.Ordinal);
                    // A digit is refused when it would leave more than NumScale digits after the
                    // separator, e.g. "1.25" plus "3" at the end with NumScale 2 gives 5 - 1 = 4,
                    // which is more than 3.
                    e.Handled = i > -1 && (cmd.Length - i) > (NumScale + numberSeparator.Length);
                }
            }

            base.OnKeyPress(e);
        }
    }

    #endregion UITextBox TextBox

}

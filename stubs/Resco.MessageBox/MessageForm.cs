// Part of the Resco.Controls.MessageBox stand-in: the modal dialog behind every box. Items are
// stacked full-width buttons, answer buttons sit in one row at the bottom; Run returns the index
// of the clicked one (items first, then buttons) or -1.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.MessageBox
{
    /// <summary>
    /// Run sets the width to WidthWeight percent of the active form, or of the last visible open
    /// form, using 240 when there is none, with a minimum of 160. It then stacks the title, icon
    /// and text, input, items and button row downward, centres the dialog over the owner or the
    /// screen, shows it modally and disposes it, so an instance runs once. An item height of zero
    /// or less means the font height plus 14. Escape closes with -1, unless AutoDefaultResult is
    /// set, which returns the default button's index. The default button becomes AcceptButton only
    /// with AutoDefaultButton or an input box.
    /// </summary>
    internal class MessageForm : Form
    {
        private readonly string title, text;
        private readonly MessageBoxIcon icon;
        private readonly List<KeyValuePair<string, int>> items = new List<KeyValuePair<string, int>>();
        private string[] buttons = new string[0];
        private int defaultButton = -1;
        private TextBox input;
        private int chosen = -1;

        public MessageForm(string title, string text, MessageBoxIcon icon)
        {
            this.title = title;
            this.text = text;
            this.icon = icon;
        }

        public string InputText { get; private set; }

        public MessageForm Item(string itemText, int height)
        {
            items.Add(new KeyValuePair<string, int>(itemText, height));
            return this;
        }

        public MessageForm Buttons(string[] labels, int defaultIndex)
        {
            buttons = labels;
            defaultButton = defaultIndex;
            return this;
        }

        public MessageForm Input(string defaultText)
        {
            input = new TextBox { Text = defaultText ?? "" };
            return this;
        }

        public int Run()
        {
            MessageBoxSettings s = MessageBoxEx.Settings;
            Form owner = Form.ActiveForm;
            for (int i = Application.OpenForms.Count - 1; owner == null && i >= 0; i--)
                if (Application.OpenForms[i].Visible) owner = Application.OpenForms[i];
            int w = System.Math.Max(160, (owner != null ? owner.ClientSize.Width : 240) * s.WidthWeight / 100);
            int y = 6;
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            KeyPreview = true;
            TopMost = s.TopMost;
            Text = title ?? "";
            if (!string.IsNullOrEmpty(title))
                y += AddLabel(title, s.TitleFont, 6, y, w - 12) + 4;
            int x = 6;
            if (icon != MessageBoxIcon.None)
            {
                Controls.Add(new PictureBox { Image = IconOf(icon).ToBitmap(), Location = new Point(6, y), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.StretchImage });
                x = 44;
            }
            if (!string.IsNullOrEmpty(text))
                y += System.Math.Max(AddLabel(text, s.TextFont, x, y, w - x - 6), x > 6 ? 32 : 0) + 6;
            else if (x > 6)
                y += 38;
            if (input != null)
            {
                input.Font = s.InputBoxTextFont;
                input.Location = new Point(6, y);
                input.Width = w - 12;
                Controls.Add(input);
                y += input.Height + 6;
            }
            for (int i = 0; i < items.Count; i++)
            {
                int h = items[i].Value > 0 ? items[i].Value : s.TextFont.Height + 14;
                AddButton(items[i].Key, i, 6, y, w - 12, h);
                y += h + 2;
            }
            if (buttons.Length > 0)
            {
                int bw = (w - 6) / buttons.Length - 6, bh = s.TextFont.Height + 16;
                for (int i = 0; i < buttons.Length; i++)
                {
                    Button b = AddButton(buttons[i], items.Count + i, 6 + i * (bw + 6), y + 4, bw, bh);
                    if (i == defaultButton && (s.AutoDefaultButton || input != null))
                    {
                        AcceptButton = b;
                        if (input == null) ActiveControl = b;
                    }
                }
                y += bh + 10;
            }
            ClientSize = new Size(w, y);
            StartPosition = FormStartPosition.Manual;
            Rectangle area = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + System.Math.Max(0, (area.Height - Height) / 2));
            ResumeLayout();
            if (input != null) ActiveControl = input;
            ShowDialog();
            if (input != null) InputText = input.Text;
            Dispose();
            if (chosen < 0 && s.AutoDefaultResult && defaultButton >= 0)
                chosen = items.Count + defaultButton;
            return chosen;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            base.OnKeyDown(e);
        }

        private int AddLabel(string s, Font font, int x, int y, int width)
        {
            Size size = TextRenderer.MeasureText(s, font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
            Controls.Add(new Label { Text = s, Font = font, Location = new Point(x, y), Size = new Size(width, size.Height + 2) });
            return size.Height + 2;
        }

        private Button AddButton(string label, int index, int x, int y, int width, int height)
        {
            Button b = new Button { Text = label, Font = MessageBoxEx.Settings.TextFont, Location = new Point(x, y), Size = new Size(width, height) };
            b.Click += (sender, e) => { chosen = index; DialogResult = DialogResult.OK; };
            Controls.Add(b);
            return b;
        }

        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Error: return SystemIcons.Error;
                default: return SystemIcons.Information;
            }
        }
    }
}

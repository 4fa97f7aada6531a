// Stand-in for Resco.Controls.MessageBox (Resco MobileForms Toolkit): message, question, list and
// input dialogs shown modally with WinForms buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.MessageBox
{
    /// <summary>
    /// Every dialog is built on MessageForm, whose Run returns the index of the clicked control,
    /// counting items first and then buttons, or -1. Show turns the buttons enum into results with
    /// labels from DefaultButtonLabels. Closing without a choice gives Cancel when that result
    /// exists, otherwise the last one. ShowYesCancel is true only for index 0. The item list's
    /// cancel button has index items.Length, so it gives null. Show&lt;T&gt; casts the picked
    /// item's Value to T and falls back to defaultValue. Without showCancel there is no button row.
    /// </summary>
    public class MenuItem
    {
        public MenuItem(string text, int value) : this(text, (object)value) { }

        public MenuItem(string text, Enum value) : this(text, (object)value) { }

        private MenuItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }
        public int Height { get; set; }
    }

    public class MessageBoxSettings
    {
        public Font TextFont { get; set; } = new Font("Tahoma", 9F, FontStyle.Regular);
        public Font TitleFont { get; set; } = new Font("Tahoma", 9F, FontStyle.Bold);
        public Font InputBoxTextFont { get; set; } = new Font("Tahoma", 12F, FontStyle.Regular);
        public bool TopMost { get; set; }
        // The button that the dialog's first button (or the requested default) becomes on Enter.
        public bool AutoDefaultButton { get; set; }
        // Closing the dialog without a choice answers with the default button instead of "cancel".
        public bool AutoDefaultResult { get; set; }
        // Dialog width in percent of the active form's width.
        public int WidthWeight { get; set; } = 90;
    }

    public class ButtonLabels
    {
        private readonly Dictionary<DialogResult, string> labels = new Dictionary<DialogResult, string>
        {
            { DialogResult.OK, "OK" }, { DialogResult.Cancel, "Cancel" }, { DialogResult.Yes, "Yes" }, { DialogResult.No, "No" },
            { DialogResult.Abort, "Abort" }, { DialogResult.Retry, "Retry" }, { DialogResult.Ignore, "Ignore" }
        };

        public string this[DialogResult result]
        {
            get { string s; return labels.TryGetValue(result, out s) ? s : result.ToString(); }
            set { labels[result] = value; }
        }
    }

    public static class MessageBoxEx
    {
        public static MessageBoxSettings Settings { get; } = new MessageBoxSettings();
        public static ButtonLabels DefaultButtonLabels { get; } = new ButtonLabels();

        public static DialogResult Show(string text)
        {
            return Show(text, "");
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                default: results = new[] { DialogResult.OK }; break;
            }
            string[] labels = Array.ConvertAll(results, r => DefaultButtonLabels[r]);
            int def = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            int chosen = new MessageForm(caption, text, icon).Buttons(labels, Math.Min(def, results.Length - 1)).Run();
            if (chosen >= 0) return results[chosen];
            return Array.IndexOf(results, DialogResult.Cancel) >= 0 ? DialogResult.Cancel : results[results.Length - 1];
        }

        // True when the first button (the "yes" choice) is picked.
        public static bool ShowYesCancel(string text, params string[] buttons)
        {
            return ShowYesCancel(text, false, buttons);
        }

        public static bool ShowYesCancel(string text, bool question, params string[] buttons)
        {
            return ShowList(text, question, null, buttons) == 0;
        }

        // Index of the picked button, -1 when the dialog is closed without a choice.
        public static int ShowList(string text, bool question, object caption, params string[] buttons)
        {
            return new MessageForm(caption as string, text, question ? MessageBoxIcon.Question : MessageBoxIcon.None).Buttons(buttons, 0).Run();
        }

        // Index of the picked list item, null when cancel is pressed.
        public static int? ShowList(string title, string cancel, string[] items)
        {
            MessageForm form = new MessageForm(title, null, MessageBoxIcon.None);
            foreach (string item in items) form.Item(item, 0);
            int chosen = form.Buttons(new[] { string.IsNullOrEmpty(cancel) ? DefaultButtonLabels[DialogResult.Cancel] : cancel }, -1).Run();
            return chosen >= 0 && chosen < items.Length ? chosen : (int?)null;
        }

        // The value of the picked item, or defaultValue when nothing is picked.
        public static T Show<T>(MessageBoxIcon icon, bool showCancel, string text, T defaultValue, params MenuItem[] items)
        {
            MessageForm form = new MessageForm(null, text, icon);
            foreach (MenuItem item in items) form.Item(item.Text, item.Height);
            if (showCancel) form.Buttons(new[] { DefaultButtonLabels[DialogResult.Cancel] }, -1);
            int chosen = form.Run();
            return chosen >= 0 && chosen < items.Length ? (T)items[chosen].Value : defaultValue;
        }
    }

    public static class PopupMenuForm
    {
        public static T Show<T>(MessageBoxIcon icon, bool showCancel, string title, T defaultValue, params MenuItem[] items)
        {
            return MessageBoxEx.Show<T>(icon, showCancel, title, defaultValue, items);
        }
    }

    public static class InputBoxEx
    {
        // The entered text, or null when the box is cancelled.
        public static string Show(MessageBoxIcon icon, string text, string defaultText)
        {
            MessageForm form = new MessageForm(null, text, icon).Input(defaultText);
            int chosen = form.Buttons(new[] { MessageBoxEx.DefaultButtonLabels[DialogResult.OK], MessageBoxEx.DefaultButtonLabels[DialogResult.Cancel] }, 0).Run();
            return chosen == 0 ? form.InputText : null;
        }
    }
}

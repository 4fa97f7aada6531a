/*
 * The common PDA form: a 240x294 client area filled by one element panel control, with a caption
 * label across the top and a content panel under it; the derived designers fill both and add
 * their buttons along the bottom of the panel control. The form sees the keys typed on its
 * controls before they do.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;

namespace DalvaTix.AppForestry.Systems
{
    public class wfBaseForm : Form
    {
        protected UIElementPanelControl uiMainPanelControl;
        protected UILabel uiCaption;
        protected UIGridPanel uiPanel;

        public wfBaseForm()
        {
            uiMainPanelControl = new UIElementPanelControl();
            uiCaption = new UILabel();
            uiPanel = new UIGridPanel();
            uiMainPanelControl.SuspendElementLayout();
            SuspendLayout();
            uiCaption.BackColor = Color.Black;
            uiCaption.ForeColor = Color.White;
            uiCaption.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            uiCaption.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            uiCaption.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Top, 0, 0, 0, 0, 240, 22);
            uiCaption.Name = "uiCaption";
            uiPanel.Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 22, 0, 44, 240, 228);
            uiPanel.Name = "uiPanel";
            uiMainPanelControl.Children.Add(uiCaption);
            uiMainPanelControl.Children.Add(uiPanel);
            uiMainPanelControl.Dock = DockStyle.Fill;
            uiMainPanelControl.Name = "uiMainPanelControl";
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(240, 294);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(uiMainPanelControl);
            uiMainPanelControl.ResumeElementLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Mono's Application.Exit destroys the forms of the dialogs still open and posts one quit
        /// message, so the loops of those dialogs wait for ever for quit messages of their own. The
        /// exit hides the dialogs instead, and comes again once their loops have ended.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            Form[] dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray();
            if (e.Cancel || e.CloseReason != CloseReason.ApplicationExitCall || dialogs.Length == 0 || InvokeRequired) return;
            e.Cancel = true;
            foreach (Form f in dialogs) f.Hide();
            Timer wait = new Timer { Interval = 50 };
            wait.Tick += (s, a) =>
            {
                if (Application.OpenForms.Cast<Form>().Any(f => f.Modal)) return;
                wait.Dispose();
                Application.Exit();
            };
            wait.Start();
        }

        /// <summary>
        /// Gives the label the given style at the largest size, from its own size down, at which
        /// its text fits its width.
        /// </summary>
        public static void SelectFont(UILabel label, FontStyle style)
        {
            float size = label.Font.Size;
            Font font = new Font(label.Font.Name, size, style);
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                while (size > 6 && g.MeasureString(label.Text ?? "", font).Width > label.Layout.Width)
                {
                    size -= 1;
                    font = new Font(label.Font.Name, size, style);
                }
            label.Font = font;
        }
    }
}

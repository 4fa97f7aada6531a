/*
 * A modal progress window: ShowDialog runs the work on a worker thread and shows the caption, text
 * and percentage the work reports through IProgress, closing itself when the work returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.Objects.DataProcessors
{
    public class ProgressForm : wfBaseForm, IProgress
    {
        private Resco.UIElements.UILabel uiText;
        private Resco.UIElements.UIProgressBar uiProgressBar;
        private Exception _error;

        private ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks the caller until work returns. The worker starts only in Shown, so the window
        /// exists before progress updates reach it. An exception from work is kept and rethrown
        /// here, on the caller's thread, after the dialog closes.
        /// </summary>
        public static void ShowDialog(Action<IProgress> work)
        {
            using (ProgressForm f = new ProgressForm())
            {
                f.Shown += (s, e) => new Thread(() =>
                {
                    try { work(f); }
                    catch (Exception ex) { f._error = ex; }
                    // Close is posted to the UI thread instead of being called from the worker,
                    // and it runs after any progress updates already queued.
                    f.BeginInvoke(new Action(f.Close));
                }) { IsBackground = true }.Start();
                f.ShowDialog();
                if (f._error != null) throw f._error;
            }
        }

        private void OnUI(Action a)
        {
            // BeginInvoke does not wait, so a setter called from the worker returns before the
            // control changes.
            if (InvokeRequired) BeginInvoke(a); else a();
        }

        public string ProgressCaption
        {
            get { return uiCaption.Text; }
            set { OnUI(() => uiCaption.Text = value); }
        }

        public string ProgressText
        {
            get { return uiText.Text; }
            set { OnUI(() => uiText.Text = value); }
        }

        public int ProgressValue
        {
            get { return uiProgressBar.Value; }
            // Values are clamped to the bar's 0 to 100 range: 150 shows 100 and -5 shows 0.
            set { OnUI(() => uiProgressBar.Value = Math.Max(0, Math.Min(100, value))); }
        }

        private void InitializeComponent()
        {
            this.uiText = new Resco.UIElements.UILabel();
            this.uiProgressBar = new Resco.UIElements.UIProgressBar();
            this.uiMainPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            this.uiPanel.Children.Add(this.uiText);
            this.uiPanel.Children.Add(this.uiProgressBar);
            this.uiText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiText.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Center, 5, 0, 5, 60, 230, 40);
            this.uiText.TextAlignment = Resco.Drawing.Alignment.MiddleCenter;
            this.uiProgressBar.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Stretch, Resco.UIElements.VAlignment.Center, 10, 40, 10, 0, 220, 24);
            this.uiProgressBar.Minimum = 0;
            this.uiProgressBar.Maximum = 100;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "ProgressForm";
            this.uiMainPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);
        }
    }
}

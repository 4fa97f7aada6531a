/*
 * Borderless, topmost splash window holding a single progress bar. Its public methods can be
 * called from any thread: each calls itself again through Invoke when needed and otherwise changes
 * the bar and pumps messages so the change shows. SetProgressText stores a caption, and
 * SetProgressValue switches the bar between a percentage mode at or below the minimum and a
 * marquee showing only the caption at or above the maximum. Pause and Resume hide and show the
 * window, and Stop closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.Drawing;


namespace DalvaTix.AppForestry
{
	public class StartSplash : Form
	{
        private Resco.UIElements.UIProgressBar uiProgressBar;
        private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControl;
        private System.ComponentModel.IContainer components = null;

		public StartSplash()
		{
			InitializeComponent();
		}


        /// <summary>
        /// Last caption set, kept so the percent format can be appended to it later.
        /// </summary>
        private string _txt = "";
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
            uiProgressBar.StartMarquee();
            Application.DoEvents();
		}

        public void Pause()
        {
            if (InvokeRequired)
                Invoke(new Action(Pause));
            else
            {
                uiProgressBar.StopMarquee();
                Hide();
                Application.DoEvents();
            }
        }
        public void Resume()
        {
            if (InvokeRequired)
                Invoke(new Action(Resume));
            else
            {
                uiProgressBar.StartMarquee();
                Show();
                Application.DoEvents();
            }
        }
        public void Stop()
        {
            if (InvokeRequired)
                Invoke(new Action(Stop));
            else
            {
                uiProgressBar.StopMarquee();
                Close();
                Application.DoEvents();
            }
        }
        public void SetProgressText(string text)
        {
            if (InvokeRequired)
                Invoke(new Action<string>(SetProgressText), new object[] { text });
            else
            {
                // Setting the text also sets the bar format, so a caption with "{0}" would be
                // formatted with the value.
                _txt = uiProgressBar.TextFormat = text;
                Application.DoEvents();
            }
        }
        public void SetProgressValue(int value)
        {
            if (InvokeRequired)
                Invoke(new Action<int>(SetProgressValue), new object[] { value });
            else
            {
                // Reaching the minimum starts a determinate pass: marquee off, continuous bar,
                // caption plus percent. Example: after SetProgressText("Sync"), the format becomes
                // "Sync {0:P0}".
                if (value <= uiProgressBar.Minimum)
                {
                    uiProgressBar.StopMarquee();
                    uiProgressBar.MarqueeStyle = ProgressBarMarqueeStyle.NoMarquee;
                    uiProgressBar.BarStyle = ProgressBarBarStyle.Continuous;
                    uiProgressBar.TextFormat = _txt + " {0:P0}";
                }
                // Reaching the maximum restores the plain caption and the running marquee; if
                // minimum and maximum are equal, both branches run and the marquee wins.
                if (value >= uiProgressBar.Maximum)
                {
                    uiProgressBar.TextFormat = _txt;
                    uiProgressBar.BarStyle = ProgressBarBarStyle.Marquee;
                    uiProgressBar.MarqueeStyle = ProgressBarMarqueeStyle.BlockRR;
                    uiProgressBar.StartMarquee();
                }
                uiProgressBar.Value = value;
                Application.DoEvents();
            }
        }
 


			#region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Background painting is skipped; the docked panel covers the client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        private void InitializeComponent()
        {
            this.uiProgressBar = new Resco.UIElements.UIProgressBar();
            this.uiElementPanelControl = new Resco.UIElements.Controls.UIElementPanelControl();
            this.uiElementPanelControl.SuspendElementLayout();
            this.SuspendLayout();
            // 
            // uiProgressBar
            // 
            this.uiProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.uiProgressBar.BackgroundGradient = new Resco.Drawing.GradientColor(System.Drawing.Color.White, Resco.Drawing.FillDirection.TopToBottom);
            this.uiProgressBar.BarPadding = new Resco.UIElements.Thickness(2);
            this.uiProgressBar.BarStyle = Resco.UIElements.ProgressBarBarStyle.Marquee;
            this.uiProgressBar.BorderColor = System.Drawing.Color.Black;
            this.uiProgressBar.BorderThickness = 2;
            this.uiProgressBar.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.uiProgressBar.ForeColor = System.Drawing.Color.White;
            this.uiProgressBar.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Center, Resco.UIElements.VAlignment.Top, 0, 0, 0, 0, 200, 30);
            this.uiProgressBar.MarqueeBlockCount = 4;
            this.uiProgressBar.MarqueeStyle = Resco.UIElements.ProgressBarMarqueeStyle.BlockRR;
            this.uiProgressBar.Name = "uiProgressBar";
            this.uiProgressBar.ProgressFill.BackColor = System.Drawing.Color.Transparent;
            this.uiProgressBar.ProgressFill.Gradient = new Resco.Drawing.GradientColor(System.Drawing.Color.Gray, Resco.Drawing.FillDirection.TopToBottom);
            this.uiProgressBar.TextFormat = "Завантаження ...";
            // 
            // uiElementPanelControl
            // 
            this.uiElementPanelControl.BackColor = System.Drawing.Color.Transparent;
            this.uiElementPanelControl.Children.Add(this.uiProgressBar);
            this.uiElementPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiElementPanelControl.Name = "uiElementPanelControl";
            this.uiElementPanelControl.Size = new System.Drawing.Size(200, 30);
            // 
            // StartSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(200, 30);
            this.ControlBox = false;
            this.Controls.Add(this.uiElementPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(20, 100);
            this.MinimizeBox = false;
            this.Name = "StartSplash";
            this.Text = "Завантаження ...";
            this.TopMost = true;
            this.uiElementPanelControl.ResumeElementLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


	}

}

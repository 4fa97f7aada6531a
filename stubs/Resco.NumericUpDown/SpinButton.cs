// Stand-in for Resco.Controls.NumericUpDown.SpinButton (Resco MobileForms Toolkit): an up/down arrow pair.
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.NumericUpDown
{
    public class SpinButton : Control
    {
        public SpinButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Both arrows always paint unpressed and a press changes nothing here, unlike Resco's
        /// control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int w = Width, h = Height / 2;
            ControlPaint.DrawScrollButton(e.Graphics, 0, 0, w, h, ScrollButton.Up, ButtonState.Normal);
            ControlPaint.DrawScrollButton(e.Graphics, 0, h, w, Height - h, ScrollButton.Down, ButtonState.Normal);
        }
    }
}

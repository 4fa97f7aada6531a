/*
 * Sizes a stacked lot for the wfNomenclature item in Context. When a height or length box loses
 * focus, the stack volume is volume divided by koef. The other side is derived from that and the
 * width, then the edited side is re-derived from it so the two agree.
 */
using System;
using System.Windows.Forms;
using Resco.UIElements;
using Resco.UIElements.Controls;
using DalvaTix.AppForestry.Systems;

namespace DalvaTix.AppForestry.DataObjects.Documents
{
    public partial class wfStackPanel2 : UserControl
    {
        wfNomenclature _context;
        public wfNomenclature Context
        {
            get { return _context; }
            set
            {
                // The grid's bindings follow the same object the handlers edit. Set this before
                // any box can lose focus, because the handlers dereference _context without a null
                // check.
                uiGridPanel1.DataContext = _context = value;
            }
        }
        public wfStackPanel2()
        {
            InitializeComponent();
        }

        private void uiButton1_Click(object sender, UIMouseEventArgs e)
        {
            this.Visible = false;
        }

        private void tb_Height_Click(object sender, UIMouseEventArgs e)
        {
            // Selects all text so the first keystroke replaces the value.
            tb_Height.SelectionStart = 0;
            tb_Height.SelectionLength = tb_Height.Text.Length;
        }

        private void tb_Length_Click(object sender, UIMouseEventArgs e)
        {
            tb_Length.SelectionStart = 0;
            tb_Length.SelectionLength = tb_Length.Text.Length;
        }

        private void tb_Height_LostFocus(object sender, EventArgs e)
        {
            // A zero or negative width or koef becomes 1, and the edited side becomes at least
            // 0.1, so the divisions below never divide by zero.
            if (_context.width <= 0) _context.width = 1;
            if (_context.koef <= 0) _context.koef = 1;
            if (_context.height <= 0.1m) _context.height = 0.1m;
            _context.stack_volume = wfMath.Round(_context.volume / _context.koef, 3);
            // Example: volume 6, koef 0.6, width 2 and height 2 give stack volume 10, then length
            // 10/2/2 = 2.5, then height 10/2.5/2 = 2.
            _context.length = Math.Max(wfMath.Round(_context.stack_volume / _context.height / _context.width, 2), 0.1m);
            _context.height = Math.Max(wfMath.Round(_context.stack_volume / _context.length / _context.width, 2), 0.1m);
            tb_Length.Text = _context.length.ToString("0.00");
            tb_Height.Text = _context.height.ToString("0.00");
        }

        private void tb_Length_LostFocus(object sender, EventArgs e)
        {
            if (_context.width <= 0) _context.width = 1;
            if (_context.koef <= 0) _context.koef = 1;
            if (_context.length <= 0.1m) _context.length = 0.1m;
            _context.stack_volume = wfMath.Round(_context.volume / _context.koef, 3);
            // Mirrors the height handler with the roles swapped: height is derived from the edited
            // length first, then length is re-derived from that.
            _context.height = Math.Max(wfMath.Round(_context.stack_volume / _context.length / _context.width, 2), 0.1m);
            _context.length = Math.Max(wfMath.Round(_context.stack_volume / _context.height / _context.width, 2), 0.1m);
            tb_Length.Text = _context.length.ToString("0.00");
            tb_Height.Text = _context.height.ToString("0.00");
        }

        private void tb_Height_KeyDown(object sender, KeyEventArgs e)
        {
            // Moving focus fires this box's LostFocus, so Enter also triggers the recalculation.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) tb_Length.Focus();
        }

        private void tb_Length_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) tb_Height.Focus();
        }
    }
}

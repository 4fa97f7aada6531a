// Stand-in for Resco.Controls.KeyboardPro (Resco MobileForms Toolkit): an on-screen keyboard panel
// laid over the lower part of its form, above its button row, that types into the form's focused control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Resco.Controls.KeyboardPro
{
    /// <summary>
    /// Adds a hidden KeyPanel to the form. Place sets the panel's position again on every form
    /// resize and every placement, location or size change. For Bottom and Docked, the panel spans
    /// the form's width just above a 44-pixel button row. Otherwise it goes to Location, turned
    /// into client coordinates once the form has a handle. A tap is split into five equal rows,
    /// each with equal-width keys. For example, at a height of 120, y=50 falls in row 50*5/120=2.
    /// Shift affects only the next key. Type follows ActiveControl down to the focused control and
    /// raises key down, press and up on it through reflection. When the press is not handled, it
    /// edits a writable text box itself: backspace deletes the selection or the character before
    /// the caret, and Enter inserts a newline only in multiline boxes.
    /// </summary>
    public enum PanelPlacementType { Bottom, Docked, Custom, Manual }

    public enum GestureModeType { None, OnRelease }

    public class KeyboardPro : Component
    {
        private readonly Form form;
        private readonly KeyPanel panel;
        private PanelPlacementType placement = PanelPlacementType.Bottom;
        private Point location;
        private const int ButtonRow = 44;

        public KeyboardPro(Form form, IContainer container)
        {
            this.form = form;
            if (container != null) container.Add(this);
            panel = new KeyPanel(this) { Visible = false, Size = new Size(240, 120) };
            form.Controls.Add(panel);
            form.Resize += (s, e) => Place();
        }

        public event EventHandler VisibilityChanged;

        public GestureModeType GestureMode { get; set; }

        public string Language
        {
            get { return panel.Language; }
            set { panel.Language = value; panel.Invalidate(); }
        }

        public PanelPlacementType PanelPlacement
        {
            get { return placement; }
            set { placement = value; Place(); }
        }

        // Screen coordinates of the panel's top left corner (used with Manual/Custom placement).
        public Point Location
        {
            get { return location; }
            set { location = value; Place(); }
        }

        public Size Size
        {
            get { return panel.Size; }
            set { panel.Size = value; Place(); }
        }

        public bool Visible
        {
            get { return panel.Visible; }
            set
            {
                if (panel.Visible == value) return;
                Place();
                panel.Visible = value;
                if (value) panel.BringToFront();
                if (VisibilityChanged != null) VisibilityChanged(this, EventArgs.Empty);
            }
        }

        private void Place()
        {
            // At the bottom, the panel stays above the row of buttons the forms keep along their
            // bottom edge (the device's menu bar), so OK, Cancel and the keyboard button stay usable.
            if (placement == PanelPlacementType.Bottom || placement == PanelPlacementType.Docked)
                panel.Bounds = new Rectangle(0, form.ClientSize.Height - ButtonRow - panel.Height, form.ClientSize.Width, panel.Height);
            else
                panel.Location = form.IsHandleCreated ? form.PointToClient(location) : location;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) panel.Dispose();
            base.Dispose(disposing);
        }

        // Sends one key to the control that has the focus.
        internal void Type(Keys key, char ch)
        {
            Control target = form;
            while (target is ContainerControl && ((ContainerControl)target).ActiveControl != null)
                target = ((ContainerControl)target).ActiveControl;
            if (target == form || target == panel) return;
            KeyEventArgs down = new KeyEventArgs(key);
            Raise(target, "OnKeyDown", down);
            if (!down.Handled && ch != '\0')
            {
                KeyPressEventArgs press = new KeyPressEventArgs(ch);
                Raise(target, "OnKeyPress", press);
                TextBoxBase tb = target as TextBoxBase;
                if (!press.Handled && tb != null && !tb.ReadOnly)
                {
                    if (ch == '\b')
                    {
                        if (tb.SelectionLength == 0 && tb.SelectionStart > 0) tb.Select(tb.SelectionStart - 1, 1);
                        tb.SelectedText = "";
                    }
                    else if (ch != '\r' || tb.Multiline)
                        tb.SelectedText = ch == '\r' ? Environment.NewLine : ch.ToString();
                }
            }
            Raise(target, "OnKeyUp", new KeyEventArgs(key));
        }

        private static void Raise(Control target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }
    }

    internal class KeyPanel : Control
    {
        private static readonly string[] English = { "1234567890", "qwertyuiop", "asdfghjkl", "zxcvbnm" };
        private static readonly string[] Ukrainian = { "1234567890", "йцукенгшщзхї", "фівапролджє", "ячсмитьбю'" };
        private const string Bottom = "\u21e7,  .-\b\r";
        private readonly KeyboardPro owner;
        private bool shift;

        public KeyPanel(KeyboardPro owner)
        {
            this.owner = owner;
            Language = "English";
            BackColor = Color.DimGray;
            ForeColor = Color.White;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public string Language { get; set; }

        private string[] Rows
        {
            get
            {
                string[] letters = Language == "Ukrainian" ? Ukrainian : English;
                return new[] { letters[0], letters[1], letters[2], letters[3], Bottom };
            }
        }

        private static string Caption(char c, bool shift)
        {
            switch (c)
            {
                case ' ': return "";
                case '\b': return "\u2190";
                case '\r': return "\u21b5";
                default: return shift ? char.ToUpper(c).ToString() : c.ToString();
            }
        }

        private Rectangle KeyRect(int row, int col, int count)
        {
            int h = Height / 5, w = Width / count;
            return new Rectangle(col * w + 1, row * h + 1, w - 2, h - 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string[] rows = Rows;
            using (Brush key = new SolidBrush(Color.Black))
            using (Brush text = new SolidBrush(ForeColor))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        Rectangle rc = KeyRect(r, c, rows[r].Length);
                        e.Graphics.FillRectangle(shift && rows[r][c] == '\u21e7' ? Brushes.Gray : key, rc);
                        e.Graphics.DrawString(Caption(rows[r][c], shift), Font, text, rc, sf);
                    }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            string[] rows = Rows;
            int r = e.Y * 5 / Math.Max(1, Height);
            if (r < 0 || r >= rows.Length) return;
            int c = e.X * rows[r].Length / Math.Max(1, Width);
            if (c < 0 || c >= rows[r].Length) return;
            char ch = rows[r][c];
            if (ch == '\u21e7')
                shift = !shift;
            else
            {
                Keys key = ch == '\b' ? Keys.Back : ch == '\r' ? Keys.Enter : ch == ' ' ? Keys.Space
                    : ch >= '0' && ch <= '9' ? Keys.D0 + (ch - '0') : ch >= 'a' && ch <= 'z' ? Keys.A + (ch - 'a') : Keys.None;
                owner.Type(shift ? key | Keys.Shift : key, shift ? char.ToUpper(ch) : ch);
                shift = false;
            }
            Invalidate();
        }
    }
}

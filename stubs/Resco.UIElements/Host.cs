// Stand-in for Resco.UIElements.Controls: the WinForms controls that host an element tree, lay it
// out, paint it, hit-test taps, keep the focused element, route keys to it and scroll by dragging;
// they also end their form's activation when it is covered or closed, as the device's shell does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Resco.UIElements.Controls
{
    public class UIElementControl : Control
    {
        internal readonly UIElement Root;
        int _suspend;
        bool _painting, _dragging;
        UIElement _focused, _pressed, _scrollTarget;
        Point _down, _last;

        public UIElementControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            Root = new UIElement
            {
                Layout = new ElementLayout(HAlignment.Stretch, VAlignment.Stretch, 0, 0, 0, 0, 0, 0),
                AllowedScrollDirection = ScrollDirection.None
            };
            Root.OwnerHost = this;
        }

        public void SuspendElementLayout() { _suspend++; }
        public void ResumeElementLayout(bool performLayout = true) { if (_suspend > 0) _suspend--; if (_suspend == 0) Invalidate(); }

        internal UIElement FocusedElement { get { return _focused; } }

        internal void SetFocusedElement(UIElement e)
        {
            if (_focused == e) return;
            var old = _focused;
            _focused = e;
            if (old != null) old.OnFocusChanged(false);
            if (e != null)
            {
                e.OnFocusChanged(true);
                if (CanFocus && !Focused) Focus();
                DoLayout();
                UIElement.BringIntoView(e);
            }
            Invalidate();
        }

        // The device's shell deactivates a form when a modal form covers it (and disables it) or when
        // it closes. Mono under X drops the window manager's word to a disabled window and to a
        // closed one, so the form's activation is ended here; Mono raises Deactivate, and Activated
        // again when the window manager hands the form back.
        static readonly PropertyInfo FormActive = typeof(Form).GetProperty("IsActive", BindingFlags.Instance | BindingFlags.NonPublic);

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Form form = FindForm();
            if (form == null || FormActive == null) return;
            form.EnabledChanged -= FormCovered; form.EnabledChanged += FormCovered;
            form.VisibleChanged -= FormCovered; form.VisibleChanged += FormCovered;
            form.Closed -= Deactivate; form.Closed += Deactivate;
        }

        static void FormCovered(object sender, EventArgs e)
        {
            var form = (Form)sender;
            if (!form.Enabled || !form.Visible) Deactivate(form, e);
        }

        static void Deactivate(object sender, EventArgs e)
        {
            FormActive.SetValue(sender, false, null);
        }

        internal void InvalidateElements() { if (!_painting && !IsDisposed) Invalidate(); }

        void DoLayout() { Root.Arrange(ClientRectangle); }

        protected override void OnPaint(PaintEventArgs e)
        {
            _painting = true;
            try
            {
                DoLayout();
                Root.PaintAll(e.Graphics);
            }
            finally { _painting = false; }
            base.OnPaint(e);
        }

        UIElement HitTest(Point p)
        {
            DoLayout();
            UIElement fallback = null;
            return Root.HitTest(p, ref fallback) ?? fallback;
        }

        static UIElement Scrollable(UIElement e)
        {
            for (; e != null; e = e.Parent) if (e.CanScrollV || e.CanScrollH) return e;
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            if (CanFocus && !Focused) Focus();
            var hit = HitTest(e.Location);
            _pressed = hit != null && hit.Enabled ? hit : null;
            _scrollTarget = Scrollable(hit);
            _down = _last = e.Location;
            _dragging = false;
            if (_pressed != null) _pressed.OnMouseDown(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left) return;
            if (!_dragging && _scrollTarget != null && (Math.Abs(e.Y - _down.Y) > 8 || Math.Abs(e.X - _down.X) > 8))
            {
                _dragging = true;
                if (_pressed != null) { _pressed.OnMouseUp(); _pressed = null; }
            }
            if (_dragging) _scrollTarget.ScrollBy(e.X - _last.X, e.Y - _last.Y);
            _last = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var p = _pressed;
            _pressed = null; _scrollTarget = null;
            if (p == null) return;
            p.OnMouseUp();
            if (_dragging || !p.Bounds.Contains(e.Location) || !p.Enabled) { _dragging = false; return; }
            if (p.IsFocusable) SetFocusedElement(p);
            p.ClickAt(e.Location);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            var t = Scrollable(HitTest(e.Location));
            if (t != null) t.ScrollBy(0, e.Delta / 4);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Enter: case Keys.Tab: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (_focused != null && _focused.Enabled) _focused.RaiseKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Tab) { FocusNext(!e.Shift); e.Handled = true; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && _focused != null && _focused.Enabled) _focused.RaiseKeyPress(e);
        }

        void FocusNext(bool forward)
        {
            DoLayout();
            var list = Root.Descendants().Where(x => x.IsFocusable && x.Visible && x.Enabled && !x.Bounds.IsEmpty).OrderBy(x => x.TabIndex).ToList();
            if (list.Count == 0) return;
            int i = list.IndexOf(_focused);
            i = i < 0 ? (forward ? 0 : list.Count - 1) : (i + (forward ? 1 : list.Count - 1)) % list.Count;
            SetFocusedElement(list[i]);
        }
    }

    public class UIElementPanelControl : UIElementControl
    {
        public UIElementCollection Children { get { return Root.Children; } }
        public ScrollDirection AllowedScrollDirection { get { return Root.AllowedScrollDirection; } set { Root.AllowedScrollDirection = value; } }
    }
}

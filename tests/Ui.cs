// Test helper: runs test bodies on one UI thread and answers the program's modal forms in order.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Resco.UIElements;

namespace AppForestry.Tests
{
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> Steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
        private static System.Windows.Forms.Timer _timer;
        private static DateTime _deadline;
        private static string _stuck;
        private static int _used;
        private static Exception _failed;
        private static Form _settling;
        private static readonly PropertyInfo FormActive = typeof(Form).GetProperty("IsActive", BindingFlags.Instance | BindingFlags.NonPublic);

        static Ui()
        {
            var t = new Thread(() => { foreach (var a in Work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>Runs body on the UI thread; the queued steps must all be used within the time.</summary>
        public static void Run(Action body, int seconds = 60)
        {
            Exception error = null;
            var done = new ManualResetEvent(false);
            Work.Add(() =>
            {
                _deadline = DateTime.Now.AddSeconds(seconds);
                _stuck = null;
                _failed = null;
                _used = 0;
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer { Interval = 100 };
                    _timer.Tick += Tick;
                }
                _timer.Start();
                try { body(); }
                catch (Exception e) { error = e; }
                _timer.Stop();
                if (error == null) error = _failed;
                if (error == null && _stuck != null) error = new TimeoutException(_stuck);
                if (error == null && Steps.Count > 0) error = new InvalidOperationException(Steps.Count + " expected forms never opened");
                Steps.Clear();
                done.Set();
            });
            if (!done.WaitOne(TimeSpan.FromSeconds(seconds + 30))) throw new TimeoutException("UI thread hung");
            if (error != null) throw new Exception("UI run failed", error);
        }

        /// <summary>The next form to open that matches gets this action.</summary>
        public static void When(Func<Form, bool> match, Action<Form> act)
        {
            Steps.Enqueue(Tuple.Create(match, act));
        }

        public static void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next message box with the button of that text.</summary>
        public static void Answer(string buttonText)
        {
            When(f => Buttons(f).Any(b => b.Text == buttonText), f => Buttons(f).First(b => b.Text == buttonText).PerformClick());
        }

        private static void Tick(object sender, EventArgs e)
        {
            // No DoEvents here: a scan it dispatched would open its modal form inside this Tick, and
            // Mono fires no timer again while a Tick runs, so no step would answer that form.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (DateTime.Now > _deadline)
            {
                _stuck = "stuck at " + (top == null ? "no form" : top.GetType().Name + " " + top.Text) + " after " + _used + " steps, " + Steps.Count + " left";
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray()) f.Close();
                return;
            }
            // A step waits until its form is active, as a user waits to see it.
            if (top == null || top == _settling || !Active(top) || Steps.Count == 0 || !Steps.Peek().Item1(top)) return;
            var step = Steps.Dequeue();
            _used++;
            // Posted, not run here: Mono fires no timer again while its Tick handler runs, and the
            // action may open further modal forms. Its failure is the run's: posted, it would be lost.
            top.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The form first handles what is pending (its first paint lays its lists out), as a
                    // user sees it before a tap; no further step is posted to it meanwhile.
                    var outer = _settling;
                    _settling = top;
                    Application.DoEvents();
                    _settling = outer;
                    step.Item2(top);
                }
                catch (Exception x) { if (_failed == null) _failed = x; }
            }));
        }

        /// <summary>
        /// The window manager has activated the form and the form has taken that activation: its
        /// Activated handlers ran (a scanning form listens from then on) and its focus is back.
        /// Form.ActiveForm alone asks the X server, ahead of the form's own activation.
        /// </summary>
        public static bool Active(Form form)
        {
            return form == Form.ActiveForm && (bool)FormActive.GetValue(form, null);
        }

        public static IEnumerable<Button> Buttons(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is Button) yield return (Button)child;
                foreach (var b in Buttons(child)) yield return b;
            }
        }

        /// <summary>A designer field of the form (controls and elements are private there).</summary>
        public static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>Clicks the form's element of that field name as a tap does.</summary>
        public static void Click(object form, string name)
        {
            var el = Field<UIElement>(form, name);
            typeof(UIElement).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(el, new object[] { new UIMouseEventArgs(el) });
        }
    }
}

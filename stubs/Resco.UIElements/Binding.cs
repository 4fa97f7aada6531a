// Stand-in for Resco.UIElements data binding: ElementBinding shows a (dotted) property of the
// element's DataContext through reflection, follows INotifyPropertyChanged and writes edits back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Resco.UIElements
{
    public class ElementBinding
    {
        readonly string _property, _member, _format;
        readonly DataSourceUpdateMode _mode;
        readonly object _nullValue;
        internal UIElement Element;
        readonly List<INotifyPropertyChanged> _watched = new List<INotifyPropertyChanged>();
        bool _updating, _pushing;

        public ElementBinding(string propertyName, string dataMember, DataSourceUpdateMode mode)
            : this(propertyName, dataMember, mode, null, false, null) { }
        public ElementBinding(string propertyName, string dataMember, DataSourceUpdateMode mode, bool formattingEnabled)
            : this(propertyName, dataMember, mode, null, formattingEnabled, null) { }
        public ElementBinding(string propertyName, string dataMember, DataSourceUpdateMode mode, object nullValue, bool formattingEnabled, string formatString)
        {
            _property = propertyName; _member = dataMember ?? ""; _mode = mode; _nullValue = nullValue; _format = formatString;
        }

        internal string PropertyName { get { return _property; } }
        internal DataSourceUpdateMode Mode { get { return _mode; } }

        PropertyInfo ElementProperty { get { return Element.GetType().GetProperty(_property, BindingFlags.Public | BindingFlags.Instance); } }

        static PropertyInfo Prop(object o, string name)
        {
            return o == null ? null : o.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        // Walks the dotted path; returns the object holding the last member (or null).
        object Resolve(bool watch, out string last)
        {
            var parts = _member.Split('.');
            last = parts[parts.Length - 1];
            object o = Element.DataContext;
            for (int i = 0; i < parts.Length; i++)
            {
                if (o == null) return null;
                if (watch && o is INotifyPropertyChanged n) { n.PropertyChanged += OnSourceChanged; _watched.Add(n); }
                if (i == parts.Length - 1) return o;
                var p = Prop(o, parts[i]);
                o = p != null ? p.GetValue(o, null) : null;
            }
            return null;
        }

        void Detach()
        {
            foreach (var n in _watched) n.PropertyChanged -= OnSourceChanged;
            _watched.Clear();
        }

        void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_pushing || Element == null) return;
            if (!string.IsNullOrEmpty(e.PropertyName) && Array.IndexOf(_member.Split('.'), e.PropertyName) < 0) return;
            var h = Element.Host;
            if (h != null && h.IsHandleCreated && h.InvokeRequired) h.BeginInvoke((Action)Update);
            else Update();
        }

        internal void Update()
        {
            Detach();
            var ep = ElementProperty;
            if (ep == null || !ep.CanWrite) return;
            string last;
            var holder = Resolve(true, out last);
            object value = null;
            if (holder != null)
            {
                var p = _member.Length == 0 ? null : Prop(holder, last);
                value = _member.Length == 0 ? holder : p != null ? p.GetValue(holder, null) : null;
            }
            _updating = true;
            try { ep.SetValue(Element, ToElement(value, ep.PropertyType), null); }
            catch (ArgumentException) { }
            finally { _updating = false; }
        }

        object ToElement(object value, Type t)
        {
            if (value == null) value = _nullValue;
            if (t == typeof(string))
            {
                if (value == null) return "";
                var f = value as IFormattable;
                return f != null && !string.IsNullOrEmpty(_format) ? f.ToString(_format, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            if (value == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(value)) return value;
            try { return Convert.ChangeType(value, t, CultureInfo.CurrentCulture); }
            catch (Exception) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
        }

        // Writes the element's property back into the data source.
        internal void Push()
        {
            if (_updating || _mode == DataSourceUpdateMode.Never || Element == null || _member.Length == 0) return;
            string last;
            var holder = Resolve(false, out last);
            var p = Prop(holder, last);
            var ep = ElementProperty;
            if (p == null || !p.CanWrite || ep == null) return;
            object v = ep.GetValue(Element, null);
            var t = p.PropertyType;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            try
            {
                if (v is string s && u != typeof(string))
                {
                    if (s.Trim().Length == 0) { if (u == t && t.IsValueType) return; v = null; }
                    else v = TypeDescriptor.GetConverter(u).ConvertFromString(null, CultureInfo.CurrentCulture, s.Trim());
                }
                else if (v != null && !t.IsInstanceOfType(v)) v = Convert.ChangeType(v, u, CultureInfo.CurrentCulture);
            }
            catch (Exception) { return; }
            _pushing = true;
            try { p.SetValue(holder, v, null); }
            catch (Exception) { }
            finally { _pushing = false; }
        }
    }

    public class ElementBindingCollection : IEnumerable<ElementBinding>
    {
        readonly UIElement _owner;
        readonly List<ElementBinding> _list = new List<ElementBinding>();
        internal ElementBindingCollection(UIElement owner) { _owner = owner; }

        public void Add(ElementBinding binding)
        {
            binding.Element = _owner;
            _list.Add(binding);
            if (_owner.DataContext != null) binding.Update();
        }

        internal void Update() { foreach (var b in _list) b.Update(); }
        internal void Push(string property)
        {
            foreach (var b in _list) if (b.Mode == DataSourceUpdateMode.OnPropertyChanged && b.PropertyName == property) b.Push();
        }
        internal void Validate() { foreach (var b in _list) if (b.Mode == DataSourceUpdateMode.OnValidation) b.Push(); }

        public IEnumerator<ElementBinding> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }
}

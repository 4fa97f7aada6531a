// Stand-ins for Resco.Drawing (alignment, gradients, off-screen graphics), Resco.ImageManager, and
// the Resco namespaces the project only imports.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text.RegularExpressions;

namespace Resco.Drawing
{
    using Graphics = System.Drawing.Graphics;

    [Flags]
    public enum Alignment
    {
        Left = 1, HCenter = 2, Right = 4, Top = 16, Middle = 32, Bottom = 64,
        TopLeft = Top | Left, TopCenter = Top | HCenter, TopRight = Top | Right,
        MiddleLeft = Middle | Left, MiddleCenter = Middle | HCenter, MiddleRight = Middle | Right,
        BottomLeft = Bottom | Left, BottomCenter = Bottom | HCenter, BottomRight = Bottom | Right,
        Center = MiddleCenter, CenterLeft = MiddleLeft, CenterRight = MiddleRight
    }

    public enum FillDirection { TopToBottom }

    public class GradientColor
    {
        readonly Color _color;
        readonly FillDirection _direction;
        public GradientColor(Color color, FillDirection direction) { _color = color; _direction = direction; }

        internal Brush CreateBrush(Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0) return new SolidBrush(_color);
            var light = Color.FromArgb(_color.A, (_color.R + 255) / 2, (_color.G + 255) / 2, (_color.B + 255) / 2);
            return new LinearGradientBrush(new Rectangle(r.X, r.Y - 1, r.Width, r.Height + 2), light, _color, LinearGradientMode.Vertical);
        }
    }

    public class VirtualBitmap
    {
        internal readonly Bitmap Bitmap;
        public VirtualBitmap(int width, int height) { Bitmap = new Bitmap(width, height); }
    }

    public static class GraphicsEx
    {
        public static Graphics FromVirtualImage(VirtualBitmap bitmap) { return Graphics.FromImage(bitmap.Bitmap); }

        public static Size MeasureStringEx(Graphics g, string text, Font font)
        {
            var s = g.MeasureString(text ?? "", font);
            return new Size((int)Math.Ceiling(s.Width), (int)Math.Ceiling(s.Height));
        }
    }
}

namespace Resco.ImageManager
{
    // Finds images among the manifest resources of the given type's assembly by name
    // ("Folder.Name" matches "...Folder.Name.png"); unknown names give a blank placeholder.
    public class ImageManager : IDisposable
    {
        readonly System.Reflection.Assembly _assembly;
        readonly Dictionary<string, Bitmap> _cache = new Dictionary<string, Bitmap>();
        static readonly string[] _extensions = { "", ".png", ".bmp", ".gif", ".jpg", ".ico" };

        public ImageManager(Type type) { _assembly = type.Assembly; }

        public Bitmap GetImage(string name)
        {
            Bitmap b;
            lock (_cache)
            {
                if (_cache.TryGetValue(name, out b)) return b;
                _cache[name] = b = Load(name) ?? Placeholder(name);
            }
            return b;
        }

        Bitmap Load(string name)
        {
            foreach (var res in _assembly.GetManifestResourceNames())
                foreach (var ext in _extensions)
                    if (res.EndsWith("." + name + ext, StringComparison.OrdinalIgnoreCase) || res.Equals(name + ext, StringComparison.OrdinalIgnoreCase))
                        using (var s = _assembly.GetManifestResourceStream(res))
                        {
                            try { return new Bitmap(new MemoryStream(ReadAll(s))); } catch (ArgumentException) { }
                        }
            return null;
        }

        static byte[] ReadAll(Stream s) { using (var m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); } }

        static Bitmap Placeholder(string name)
        {
            var m = Regex.Match(name, @"(\d+)x(\d+)");
            return m.Success ? new Bitmap(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)) : new Bitmap(32, 32);
        }

        public void Collect(bool full) { lock (_cache) _cache.Clear(); }
        public void Dispose() { Collect(true); }
    }
}

namespace Resco { internal static class NamespaceAnchor { } }
namespace Resco.Controls { internal static class NamespaceAnchor { } }
namespace Resco.Controls.AdvancedComboBox { internal static class NamespaceAnchor { } }
namespace Resco.Controls.AdvancedList { internal static class NamespaceAnchor { } }
namespace Resco.Controls.CommonControls { internal static class NamespaceAnchor { } }
namespace Resco.Controls.DetailView { internal static class NamespaceAnchor { } }
namespace Resco.Controls.DetailView.DetailViewData { internal static class NamespaceAnchor { } }
namespace Resco.Controls.OutlookControls { internal static class NamespaceAnchor { } }
namespace Resco.Controls.CommonDialogs.DialogResult { internal static class NamespaceAnchor { } }
namespace Resco.Core { internal static class NamespaceAnchor { } }
namespace Resco.Data.DataBinder { internal static class NamespaceAnchor { } }
namespace Resco.DetailView { internal static class NamespaceAnchor { } }
namespace Resco.Drawing.Brushes { internal static class NamespaceAnchor { } }
namespace Resco.Graphics.Painters { internal static class NamespaceAnchor { } }
namespace Resco.KeyboardPro { internal static class NamespaceAnchor { } }
namespace Resco.MessageBox { internal static class NamespaceAnchor { } }
namespace Resco.Messaging { internal static class NamespaceAnchor { } }
namespace Resco.SmartGrid { internal static class NamespaceAnchor { } }
namespace Resco.SmartGrid.Bands { internal static class NamespaceAnchor { } }
namespace Resco.SmartGrid.Drawing { internal static class NamespaceAnchor { } }
namespace Resco.SmartGrid.Providers { internal static class NamespaceAnchor { } }
namespace Resco.SmartGrid.Sorting { internal static class NamespaceAnchor { } }
namespace Resco.SmartGrid.UIStyles { internal static class NamespaceAnchor { } }
namespace Resco.SystemProxy { internal static class NamespaceAnchor { } }
namespace Resco.UIElements.ControlDesignables { internal static class NamespaceAnchor { } }
namespace Resco.UIElements.ResourceManager { internal static class NamespaceAnchor { } }
namespace Resco.UIElements.UIUtils { internal static class NamespaceAnchor { } }

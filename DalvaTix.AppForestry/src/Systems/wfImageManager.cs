/*
 * Holds one shared Resco image manager, created on first use from the wfImageManager type and
 * reached through the static property. GetImage goes through that property, so it builds a new
 * manager after Unload.
 */
using Resco.ImageManager;
using System.ComponentModel;
using System.Diagnostics;

namespace DalvaTix.AppForestry.Systems
{
    [DebuggerNonUserCode()]
    public class wfImageManager
    {
        private static ImageManager _imageManager;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ImageManager ImageManager
        {
            get
            {
                if (object.ReferenceEquals(_imageManager, null))
                {
                    _imageManager = new Resco.ImageManager.ImageManager(typeof(wfImageManager));
                }
                return _imageManager;
            }
        }

        public static System.Drawing.Bitmap GetImage(string name)
        {
            return ImageManager.GetImage(name);
        }

        public static void Unload()
        {
            if (!object.ReferenceEquals(_imageManager, null))
            {
                _imageManager.Collect(true);
                _imageManager.Dispose();
            }
            // Clearing the field makes the next property access build a fresh manager instead of
            // returning the disposed one.
            _imageManager = null;
        }
    }
}

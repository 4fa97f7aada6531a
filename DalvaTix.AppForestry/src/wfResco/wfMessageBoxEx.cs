/*
 * Shows items as a popup menu and returns the chosen item's position, or -1 when items is null or
 * nothing is chosen.
 */
using System.Drawing;
using System.Linq;
using Resco.Controls.MessageBox;
using Resco.Drawing;
using DalvaTix.AppForestry;

namespace DalvaTix.AppForestry.wfResco
{
    public static class wfMessageBoxEx
    {
        public static int ShowList(string title, string[] items, int margin)
        {
            if (items == null)
                return -1;

            using (Graphics g = GraphicsEx.FromVirtualImage(new VirtualBitmap(240, 320)))
            {
                // Each row's height is its measured text height in the message box font plus margin,
                // and each row's value is its index.
                int? result = PopupMenuForm.Show<int?>(System.Windows.Forms.MessageBoxIcon.None, false, title, null,
                    items.Select((t, i) => new MenuItem(t, i) { Height = GraphicsEx.MeasureStringEx(g, t, Resco.Controls.MessageBox.MessageBoxEx.Settings.TextFont).Height + margin }).ToArray());

                return result == null ? -1 : (int)result;
            }
        }
    }
}

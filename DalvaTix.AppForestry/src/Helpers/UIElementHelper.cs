/*
 * Runs an action on the thread that owns a UI element, going through Invoke when the caller is on
 * another thread. The two-argument overload passes true, so any exception is swallowed.
 */
using System;
using Resco.UIElements;

namespace DalvaTix.AppForestry.Helpers
{
    public static class UIElementHelper
    {
        public static void UIInvokeIfRequired<T>(this T @this, Action<T> action) where T : UIElement
        {
            UIInvokeIfRequired(@this, action, true);
        }

        public static void UIInvokeIfRequired<T>(this T @this, Action<T> action, bool tryCathIgnore) where T : UIElement
        {
            try
            {
                if (@this.InvokeRequired)
                    @this.Invoke((Action)(() => action(@this)));
                else
                    action(@this);
            }
            catch
            {
                // False rethrows the original exception.
                if (!tryCathIgnore)
                    throw;
            }
        }
    }
}

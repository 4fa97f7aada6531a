/*
 * Runs an action on a WinForms control's owning thread, marshalling through a blocking Invoke when
 * called from another thread, and swallowing exceptions unless the caller opts out.
 */
using System;

namespace DalvaTix.AppForestry.Helpers
{
    public static class ControlHelper
    {
        public static void InvokeIfRequired<T>(this T @this, Action<T> action) where T : System.Windows.Forms.Control
        {
            // Passes true, so this overload ignores every exception.
            InvokeIfRequired(@this, action, true);
        }

        public static void InvokeIfRequired<T>(this T @this, Action<T> action, bool tryCathIgnore) where T : System.Windows.Forms.Control
        {
            try
            {
                if (@this.InvokeRequired)
                {
                    @this.Invoke(new Action(() => action(@this)));
                    // Returning keeps the action from running a second time on the calling thread.
                    return;
                }
                action(@this);
            }
            catch
            {
                // When false, the original exception is rethrown.
                if (!tryCathIgnore)
                    throw;
            }
        }
    }
}

/*
 * Keeps one WinForms timer per form in a shared dictionary: Start adds it, each tick calls the
 * native flash with true on the form's handle, and Stop removes and disposes it, then calls the
 * flash with false.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LuaFrameWork.SystemFile;

namespace SMLibrary.SMGui.Utils
{
    /// <summary>
    /// Flashes a workspace window's caption and taskbar button until it is stopped (a script's
    /// alert), toggling it twice a second.
    /// </summary>
    public static class FlashWindow
    {
        private static readonly Dictionary<Form, Timer> timers = new Dictionary<Form, Timer>();

        public static void Start(Form form)
        {
            // A repeated Start for a form already flashing is ignored, so each form has at most
            // one timer.
            if (form == null || form.IsDisposed || timers.ContainsKey(form))
            {
                return;
            }
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += delegate
            {
                // A form closed while flashing stops itself on its next tick.
                if (form.IsDisposed)
                {
                    Stop(form);
                    return;
                }
                MethodFormCppDll.FlashWindow(form.Handle, true);
            };
            timers[form] = timer;
            timer.Start();
        }

        public static void Stop(Form form)
        {
            Timer timer;
            if (form == null || !timers.TryGetValue(form, out timer))
            {
                return;
            }
            timers.Remove(form);
            timer.Dispose();
            // The handle of a disposed form cannot be used, so only a live form gets the final
            // call.
            if (!form.IsDisposed)
            {
                MethodFormCppDll.FlashWindow(form.Handle, false);
            }
        }
    }
}

/*
 * Wraps a raw window handle in an IWin32Window so that WinForms APIs which take an owner, such as
 * MessageBox.Show, accept windows that are not WinForms windows. The handle is stored and returned
 * without any check.
 */
using System;
using System.Windows.Forms;

namespace StrategyStudio.Common
{
    /// <summary>
    /// 使非WinForm窗口，可作为IWin32Window的Owner
    /// </summary>
    /// <example>
    /// MessageBox.Show(WindowWrapper.FromHandle(YourCustomWindow).Handle, "Message");
    /// MessageBox.Show(WindowWrapper.FromHandle(YourCustomWindow), "Message");
    /// </example>
    public class WindowWrapper : IWin32Window
    {
        private IntPtr hwnd;

        public IntPtr Handle
        {
            get { return hwnd; }
        }

        public WindowWrapper(IntPtr handle)
        {
            hwnd = handle;
        }

        public static WindowWrapper FromHandle(IntPtr handle)
        {
            return new WindowWrapper(handle);
        }
    }
}

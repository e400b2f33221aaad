using System;
using System.Drawing;
using System.Windows.Forms;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// Watches the user's activity in this program's windows (the idle lock): mouse messages raise
    /// OnMouseActivity (Hwnd is the window under the mouse), key messages raise HookInvoked with the
    /// message. It sees the messages of this application's message loop from its creation on.
    /// </summary>
    public class UserActivityHook : IMessageFilter
    {
        public delegate void HookEventHandler(object sender, HookEventArgs e);

        public event MouseEventHandler OnMouseActivity;
        public event HookEventHandler HookInvoked;

        /// <summary>
        /// The window of the last mouse message.
        /// </summary>
        public int Hwnd;

        private const int WM_KEYFIRST = 0x100, WM_KEYLAST = 0x109, WM_MOUSEFIRST = 0x200, WM_MOUSELAST = 0x20E;

        public UserActivityHook()
        {
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST && OnMouseActivity != null)
            {
                Hwnd = m.HWnd.ToInt32();
                OnMouseActivity(this, new MouseEventArgs(Control.MouseButtons, 0, Control.MousePosition.X, Control.MousePosition.Y, 0));
            }
            else if (m.Msg >= WM_KEYFIRST && m.Msg <= WM_KEYLAST && HookInvoked != null)
            {
                HookEventArgs e = new HookEventArgs();
                e.wParam = 1;
                e.Message.hwnd = m.HWnd;
                e.Message.message = m.Msg;
                e.Message.wParam = m.WParam;
                e.Message.lParam = m.LParam;
                e.Message.pt = Control.MousePosition;
                HookInvoked(this, e);
            }
            return false;
        }
    }

    /// <summary>
    /// A key message seen by UserActivityHook; wParam 1 means the message was taken from the queue.
    /// </summary>
    public class HookEventArgs : EventArgs
    {
        public int wParam;
        public MSG Message;
    }

    public struct MSG
    {
        public IntPtr hwnd;
        public int message;
        public IntPtr wParam;
        public IntPtr lParam;
        public int time;
        public Point pt;
    }
}

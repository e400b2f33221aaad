using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// Window messages to the windows of this process under Mono: the Windows API stand-in
    /// (stubs/win32) knows no windows, so a message to a handle of this process goes through Mono's
    /// own message queue (its internal XplatUI). Elsewhere (Windows, or a handle of another
    /// process) the callers hand on to user32.
    /// </summary>
    internal static class WindowMessages
    {
        private static readonly Type s_xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
        private static readonly Type s_msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
        private const BindingFlags Flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        private static bool IsOwn(IntPtr hWnd)
        {
            return s_xplatUI != null && hWnd != IntPtr.Zero && Control.FromHandle(hWnd) != null;
        }

        private static object Call(string name, IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            MethodInfo method = s_xplatUI.GetMethod(name, Flags, null, new[] { typeof(IntPtr), s_msg, typeof(IntPtr), typeof(IntPtr) }, null);
            return method.Invoke(null, new object[] { hWnd, Enum.ToObject(s_msg, msg), wParam, lParam });
        }

        /// <summary>Queues the message for a window of this process; false if the handle is not one.</summary>
        public static bool Post(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            return IsOwn(hWnd) && (bool)Call("PostMessage", hWnd, msg, new IntPtr(wParam), new IntPtr(lParam));
        }

        /// <summary>Hands a WM_COPYDATA-style structure to a window of this process and waits for it
        /// to be handled; null if the handle is not one.</summary>
        public static int? Send<T>(IntPtr hWnd, int msg, int wParam, ref T data) where T : struct
        {
            if (!IsOwn(hWnd))
            {
                return null;
            }
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            try
            {
                Marshal.StructureToPtr(data, ptr, false);
                Call("SendMessage", hWnd, msg, new IntPtr(wParam), ptr);
                return 1;
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }
}

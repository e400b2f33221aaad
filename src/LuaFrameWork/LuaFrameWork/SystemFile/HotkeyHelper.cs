using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// System-wide hot keys of a window (the control bar's lock-screen key): RegisterHotkey asks
    /// Windows for the key and OnHotkey tells which key's ID was pressed (WM_HOTKEY to the window).
    /// </summary>
    public class HotkeyHelper : IMessageFilter
    {
        [Flags]
        public enum KeyFlags
        {
            MOD_ALT = 0x1,
            MOD_CONTROL = 0x2,
            MOD_SHIFT = 0x4,
            MOD_WIN = 0x8
        }

        public delegate void HotkeyEventHandler(int hotkeyID);

        public event HotkeyEventHandler OnHotkey;

        private const int WM_HOTKEY = 0x0312;
        private readonly IntPtr hWnd;
        private readonly List<int> hotkeyIDs = new List<int>();

        [DllImport("user32.dll")]
        private static extern uint RegisterHotKey(IntPtr hWnd, uint id, uint fsModifiers, uint vk);

        [DllImport("kernel32.dll")]
        private static extern uint GlobalAddAtom(string lpString);

        public HotkeyHelper(IntPtr hWnd)
        {
            this.hWnd = hWnd;
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Registers the key with its modifiers; the ID OnHotkey gives when it is pressed.
        /// </summary>
        public int RegisterHotkey(Keys key, KeyFlags keyFlags)
        {
            uint id = GlobalAddAtom(Guid.NewGuid().ToString("N"));
            RegisterHotKey(hWnd, id, (uint)keyFlags, (uint)key);
            hotkeyIDs.Add((int)id);
            return (int)id;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_HOTKEY && m.HWnd == hWnd && hotkeyIDs.Contains((int)m.WParam))
            {
                if (OnHotkey != null)
                {
                    OnHotkey((int)m.WParam);
                }
                return true;
            }
            return false;
        }
    }
}

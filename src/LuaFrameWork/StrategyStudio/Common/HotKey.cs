/*
 * Registers system-wide hot keys against the main window and raises OnHotKey when one is pressed.
 * RegisterHotKey takes a fresh global atom as each hot key's id, records the key-to-atom pair in
 * keysID and hands both to RegisterKey. The static constructor installs one HotKey instance as an
 * application message filter, and PreFilterMessage maps the incoming atom id back to the key.
 * UnregisterHotKey removes that filter and releases every registered id and atom, so it belongs at
 * shutdown.
 */
using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using StrategyStudio.MainForms;

namespace StrategyStudio.Common
{
    public class HotKey : IMessageFilter
    {
        #region 1.声明Windows API函数
        /// <summary>
        /// 声明Windows API函数，RegisterHotKey声明了一个系统热键,
        /// 我们在注册热键时会设置四个属性，控件句柄，热键ID，组合键，add键。
        /// </summary>
        /// <param name="hWnd">控件句柄</param>
        /// <param name="id">热键ID</param>
        /// <param name="fsModifiers">组合键</param>
        /// <param name="vk">add键</param>
        [DllImport("User32", EntryPoint = "RegisterHotKey")]
        private static extern uint RegisterKey(
            IntPtr hWnd, //要定义热键的窗口的句柄
            uint id, //定义热键ID（不能与其它ID重复）
            uint fsModifiers, //标识热键是否在按Alt、Ctrl、Shift、Windows等键时才会生效 
            uint vk //定义热键的内容
            );
        /// <summary>
        /// API 函数UnregisterHotKey 撤销注册热键
        /// </summary>
        /// <param name="hWnd">控件句柄</param>
        /// <param name="id">热键ID</param>
        /// <returns></returns>
        [DllImport("User32", EntryPoint = "UnregisterHotKey")]
        private static extern uint UnregisterKey(
            IntPtr hWnd, //要定义热键的窗口的句柄
            uint id //定义热键ID（不能与其它ID重复）
            );

        /// <summary>
        /// GlobalAddAtom 函数是 Windows API 中非常有用的一个函数,这个函数可
        /// 以将一个系统热键"添加"到一个系统"原子"表中，并返回一个"ID"。
        /// </summary>
        /// <param name="lpString">热键的内容和GlobalDeleteAtom中的热键内容相同</param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GlobalAddAtom")]
        private static extern uint GlobalAddAtom(string lpString);
        /// <summary>
        /// GlobalDeleteAtom 函数将一个字符串从"原子"表删除
        /// </summary>
        /// <param name="nAtom">操作成功返回0，否返回错误标志</param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GlobalDeleteAtom")]
        private static extern uint GlobalDeleteAtom(uint nAtom);
        #endregion

        #region 2.事件和其他变量声明

        /// <summary>
        /// 用来存储热键和对应id
        /// </summary>
        private static Hashtable keysID = new Hashtable();

        /// <summary>
        /// The single filter instance; UnregisterHotKey needs this same reference to remove it.
        /// </summary>
        private static HotKey hotKey;
        //获得主窗口句柄
        private static IntPtr hWnd = MainForm.Instance.Handle;

        //声明事件
        public static event HotKeyEventHandler OnHotKey;
        #endregion



        /// <summary>
        /// 我们将消息放在消息队列中，如果相同的热键被同时按下就会引发多个热键事件
        /// 通过消息过滤器器对象，我们可以过滤掉特定的消息避免多次触发热键事件
        /// </summary>
        static HotKey()
        {
            hotKey = new HotKey();
            //添加消息处理器
            Application.AddMessageFilter(hotKey);
        }
        /// <summary>
        /// 注册快捷键
        /// </summary>
        /// <param name="key">注册快捷键</param>
        /// <param name="keyFlags">快捷键标识</param>
        /// <returns>快捷键唯一标识</returns>
        public static int RegisterHotKey(Keys key, KeyFlags keyFlags)
        {
            // Only the key code is checked, not the modifier flags. Once A is registered with
            // Ctrl, registering A with Alt returns -1 and nothing is registered.
            foreach (uint uintKey in keysID.Keys)
            {
                if (uintKey == (int)key)
                    return -1;
            }
            // A new GUID in "N" form gives a string that no other call repeats, so each
            // registration gets its own atom to serve as the hot-key id.
            uint atomID = GlobalAddAtom(Guid.NewGuid().ToString("N"));
            RegisterKey(hWnd, atomID, (uint)keyFlags, (uint)key);

            keysID.Add((uint)key, atomID);
            // The caller gets the atom id, while OnHotKey later reports the key code.
            return (int)atomID;
        }
        /// <summary>
        /// 在程序关闭的时候删除热键
        /// </summary>
        public static void UnregisterHotKey()
        {
            Application.RemoveMessageFilter(hotKey);
            foreach (uint atomId in keysID.Values)
            {
                UnregisterKey(hWnd, atomId);
                GlobalDeleteAtom(atomId);
            }
        }

        #region HotKey成员

        /// <summary>
        /// 我们将消息放在消息队列中，如果相同的热键被同时按下就会引发多个热键事件
        /// 通过消息过滤器器对象，我们可以过滤掉特定的消息避免多次触发热键事件
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool PreFilterMessage(ref Message m)
        {
            // 0x0312 is WM_HOTKEY, whose WParam holds the id given to RegisterKey. With no handler
            // attached, the message passes through untouched.
            if (m.Msg == 0x0312 && OnHotKey != null)
            {
                foreach (uint id in keysID.Keys)
                {
                    // The stored atom id is boxed as uint, so it goes through its string form to
                    // compare with WParam. On a match the handler receives the key code, not the
                    // atom id.
                    if ((int)m.WParam == (int)uint.Parse(keysID[id].ToString()))
                    {
                        OnHotKey((int)id);
                        // Returning true marks the message as handled, so it is not dispatched
                        // further.
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}

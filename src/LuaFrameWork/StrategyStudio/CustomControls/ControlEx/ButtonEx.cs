/*
 * Adds a button whose Enabled property disables the native window through its Win32 style bits
 * rather than through the base Button state. The setter reads the current style, changes only the
 * WS_DISABLED bit, writes it back, and caches the value for the getter.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace StrategyStudio.CustomControls.ControlEx
{
    /// <summary>
    /// ButtonEx 的摘要说明。
    /// </summary>
    ///  扩展的button类，增加了除背景色和前景色之外的禁用状态设置
    public class ButtonEx : System.Windows.Forms.Button
    {
        /// <summary>
        /// The getter returns this cached value; it is never re-read from the window style.
        /// </summary>
        private bool enable = true;
        public const int GWL_STYLE = -16;
        public const int WS_DISABLED = 0x08000000;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ButtonEx()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 引发Disposed事件的同时dispose掉所有的container
        /// </summary>
        /// <param name="container"></param>
        public ButtonEx(IContainer container)
        {
            // Adding the button to the container lets the container dispose it along with its
            // other components.
            container.Add(this);
            InitializeComponent();
        }

        [DllImport("user32.dll ")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int wndproc);
        [DllImport("user32.dll ")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// 标识Button的可使用性
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enable;
            }
            set
            {
                if (value)
                {
                    // Reading Handle creates the native window if it does not exist yet. ANDing
                    // with the complement clears only the disabled bit and keeps every other style
                    // flag.
                    SetWindowLong(Handle, GWL_STYLE,
                        (~WS_DISABLED) & GetWindowLong(Handle, GWL_STYLE));
                }
                else
                {
                    // ORing sets the disabled bit and leaves the rest of the style unchanged, so a
                    // repeated call has no further effect.
                    SetWindowLong(Handle, GWL_STYLE,
                        WS_DISABLED | GetWindowLong(Handle, GWL_STYLE));
                }
                enable = value;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 初始化组件，并设置组件的相应属性
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

    }
}

/*
 * A window that stays hidden and receives strategy names from another window through Windows
 * messages. On Load it posts its own handle to ParentHandler, if one was set, so the parent can
 * address it. Each WM_COPYDATA it later receives carries UTF-16 text, which is decoded and passed
 * to the StrategyMonitorHandler singleton's RunStrategyMonitor. ParentHandler must be assigned
 * before the form loads, or no handle is posted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using SMLibrary;
using LuaFrameWork.SystemFile;
using LuaFrameWork;

namespace StrategyMonitor
{
    /// <summary>
    /// 策略宿主
    /// </summary>
    public partial class SMTestForm: BaseParentForm 
    {
        /// <summary>
        /// The standard Win32 message number for WM_COPYDATA.
        /// </summary>
        const Int32 WM_COPYDATA = 0x004A;
        /// <summary>
        /// IntPtr.Zero means no parent, and Form1_Load then skips posting the handle.
        /// </summary>
        private IntPtr parentHandler = IntPtr.Zero;

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        public SMTestForm()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.Form1_Load);

            // This runs after InitializeComponent, so FixedToolWindow replaces the None border set
            // there.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            // Hidden from construction, and the Shown handler hides the form again if something
            // shows it.
            this.SetVisibleCore(false);
            this.Shown += new EventHandler(Form1_Shown);
        }



        void Form1_Shown(object sender, EventArgs e)
        {
            this.Hide();
        }
        private void Form1_Load(object sender, System.EventArgs e)
        {
            log.Info("form load");

            // The message number 1072 is posted with 0 as wParam and the form's handle as lParam.
            if (ParentHandler != IntPtr.Zero)
            {
                //向父窗口发送消息，返回句柄
                MethodFormCppDll.PostMessage(ParentHandler, 1072, 0, (int)Handle);
            }
        }

        public IntPtr ParentHandler
        {
            get { return parentHandler; }
            set { parentHandler = value; }
        }

        /// <summary>
        /// 重载WndProc函数
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            //接收CopyData消息
            if (m.Msg == WM_COPYDATA)
            {
       
                string strName = string.Empty;

                MethodFormCppDll.COPYDATASTRUCT cds = new MethodFormCppDll.COPYDATASTRUCT();
                cds = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(MethodFormCppDll.COPYDATASTRUCT));

                // A zero byte count or a null pointer means the message is ignored, though it
                // still reaches base.WndProc.
                if (cds.cbData > 0 && cds.lpData != IntPtr.Zero)
                {
                    // cbData counts bytes, and UTF-16 uses two per character, so 12 bytes give 6
                    // characters; an odd count drops the last byte.
                    int iDotNetCount = cds.cbData / 2;
                    strName = Marshal.PtrToStringUni(cds.lpData, iDotNetCount);
                    StrategyMonitorHandler.GetInstance().RunStrategyMonitor(strName);
                }


            }
            // Every message, including a handled WM_COPYDATA, goes on to the base form's
            // processing.
            base.WndProc(ref m);
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>

        protected override void Dispose(bool disposing)
        {

            try
            {
            }
            finally
            {

                // Components are disposed only on an explicit Dispose, and base.Dispose runs in
                // the finally block either way.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Form1";
            this.ResumeLayout(false);

        }
    }
}

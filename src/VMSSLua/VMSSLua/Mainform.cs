/*
 * Hosts one strategy's Lua VM behind a form that is never shown. The constructor stores the guid,
 * the SM window handle and the mode, and reads the NeedLogs flag from ClientConfig.xml in the SM
 * folder. The first SetVisibleCore call creates the handle, starts the IPC server for the guid,
 * connects to SM, builds the VM, registers this form with the server and then reports
 * VMLuaStarted. The I* methods forward to that VM, and IDisposeLuaVM tears it down under the
 * shared Lua lock before closing the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.LocalLuaVM;
using Pridedor.Liger.Remoting;

namespace VMSSLua
{
    /// <summary>
    ///  VMSSLua的隐藏主窗口：启动IPC服务，运行策略的lua虚拟机，定时器的lua调用在此窗口的线程上执行
    /// </summary>
    public class Mainform : Form, IPureCLILuaVM4VMLua
    {
        public static bool IsWindow(IntPtr hWnd)
        {
            return LuaFrameWork.SystemFile.MethodFormCppDll.IsWindow(hWnd);   // user32 as Tools.SendMessage reaches it
        }

        /// <summary>
        /// Set by the constructor to the most recently built form, which SMMessageListener uses to
        /// reach the VM; null until then.
        /// </summary>
        private static Mainform instance;

        public static Mainform Instance
        {
            get { return instance; }
        }

        private string m_guid;
        private IntPtr m_SMHandle;
        private bool m_IsNoDZH;
        private bool m_IsNeedLogs;
        /// <summary>
        /// Null until the first SetVisibleCore, so the I* methods and the PureCLILuaVM property
        /// depend on that call having run.
        /// </summary>
        private PureCLILuaVM m_PureCLILuaVM;

        /// <summary>
        ///  SM经IPC传来的策略信息
        /// </summary>
        public StrategyInfo StrategyInfo { get; set; }

        /// <summary>
        ///  SM主窗口句柄
        /// </summary>
        public IntPtr SMHandle
        {
            get { return m_SMHandle; }
        }

        /// <summary>
        ///  无DZH（无行情网关）模式
        /// </summary>
        public bool IsNoDZH
        {
            get { return m_IsNoDZH; }
        }

        /// <summary>
        ///  是否需要接口日志（ClientConfig.xml 的 SOHS/NeedLogs 为 1）
        /// </summary>
        public bool IsNeedLogs
        {
            get { return m_IsNeedLogs; }
        }

        public PureCLILuaVM PureCLILuaVM
        {
            get { return m_PureCLILuaVM; }
        }

        public Mainform(string guid, IntPtr smHandle, string strategyName, bool isNoDZH)
        {
            instance = this;
            m_guid = guid;
            m_SMHandle = smHandle;
            m_IsNoDZH = isNoDZH;
            this.Text = strategyName;
            this.ShowInTaskbar = false;

            string clientConfig = Path.Combine(Tools.GetSMExePath(), "ClientConfig.xml");
            if (File.Exists(clientConfig))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(clientConfig);
                XmlNode needLogs = doc.SelectSingleNode("SOHS/NeedLogs");
                // Only the exact text "1" turns logs on; a missing file, a missing node or any
                // other text leaves this false.
                m_IsNeedLogs = needLogs != null && needLogs.InnerText == "1";
            }
        }

        /// <summary>
        ///  窗口不显示；第一次时建立句柄，启动VMLua的IPC服务，连接SM，建立lua虚拟机，通知SM已启动
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            // Runs only once. VMLuaStarted is sent last, after the server is started, the VM is
            // built and this form is registered under m_guid.
            if (!IsHandleCreated)
            {
                // Creates the handle without showing the form, which the BeginInvoke call in
                // IDisposeLuaVM needs.
                CreateHandle();
                RMServer4VMLua.GetInstance().StartIpcVMLuaServer(m_guid);
                RMClient4SM.GetInstance().ConnectIpcSMServer(m_guid);
                m_PureCLILuaVM = new PureCLILuaVM(m_guid, m_SMHandle);
                RMServer4VMLua.GetInstance().VMLua_ServerDic[m_guid].AddInterface4VMLua(this);
                RMClient4SM.GetInstance().SM_ServerDic[m_guid].VMLuaStarted(0);
            }
            // Always passes false, so neither Application.Run nor Show ever makes the window
            // visible.
            base.SetVisibleCore(false);
        }

        public object[] IDoLuaFile()
        {
            return m_PureCLILuaVM.DoFile();
        }

        public object[] IExecuteFunction(string function, params object[] args)
        {
            return m_PureCLILuaVM.ExecuteFunction(function, args);
        }

        /// <summary>
        ///  SM关闭策略：释放lua虚拟机，关闭窗口（IPC服务在回复SM之后、进程退出前停止）
        /// </summary>
        public void IDisposeLuaVM(string p_guid)
        {
            // The flag is set before waiting on the lock, so it is already visible while Dispose
            // waits for any holder of the shared lock.
            m_PureCLILuaVM.IsDispose = true;
            lock (PureCLILuaVM.GetLuaLock())
            {
                m_PureCLILuaVM.Dispose();
            }
            // BeginInvoke queues Close on the form's thread and returns at once, letting this call
            // return before the message loop ends; Program stops the IPC server after
            // Application.Run returns.
            this.BeginInvoke(new MethodInvoker(this.Close));
        }
    }
}

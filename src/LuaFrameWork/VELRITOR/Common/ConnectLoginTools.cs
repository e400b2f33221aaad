/*
 * Prepares a per-connection working folder, starts the native event library and connects to a list
 * of servers, with all shared state kept in static CallBackClass fields. InitEvenLib first builds
 * the folder from templates in the startup folder and points the log path at it. It then registers
 * the CallBackClass callbacks with MethodFormCppDll and initializes it with files from that
 * folder. InitialIPPortList clears any open sessions and parses CallBackClass.HostIpList into
 * IPPortList and the native host list. ConnectDTSServer then connects to the next entry, so the
 * list must be built before the first connect.
 */
using System;
using System.Windows.Forms;
using StrategyMonitor.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SystemFile;
using System.Xml;
using System.IO;
using log4net;
using LuaFrameWork;

namespace VELRITOR.Common
{
    public class ConnectLoginTools
    {
        /// <summary>
        /// Returns the static instance that is created when the class is first used.
        /// </summary>
        public static ConnectLoginTools GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// 初始化消息刷新线程
        /// </summary>
        public void initUpdateMessageThread()
        {
            // The guard keeps Initialize(10) from running a second time; InitEvenLib uses the same
            // check, so calling both does not initialize twice.
            if (!CallBackClass.IsInitialize())
            {
                CallBackClass.Initialize(10);
            }
        }
        /// <summary>
        /// 根据连接串创建目录
        /// </summary>
        public void CreateDirectoryByConnectName()
        {
            if (!Directory.Exists(CallBackClass.GetDBDirectory()))
            {
                Directory.CreateDirectory(CallBackClass.GetDBDirectory());
            }
            // If all four files and both subfolders exist, nothing is copied and Set_APP_LOG_PATH
            // is skipped, so the log path is only rewritten when something had to be created.
            if (File.Exists(CallBackClass.GetDBDirectory() + "\\ClientConfig.xml") &&
                File.Exists(CallBackClass.GetDBDirectory() + "\\DB_EventType.xml") &&
                File.Exists(CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml") &&
                File.Exists(CallBackClass.GetDBDirectory() + "\\SysEventVersion.xml") &&
                Directory.Exists(CallBackClass.GetDBDirectory() + "\\DB") &&
                Directory.Exists(CallBackClass.GetDBDirectory() + "\\Logs"))
            {
                return;
            }                        
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\ClientConfig.xml"))
            {
                // ClientConfig.xml and DB_EventType.xml are copied with no check on the source, so
                // File.Copy throws if the startup folder lacks them.
                File.Copy(Application.StartupPath + "\\ClientConfig.xml", CallBackClass.GetDBDirectory() + "\\ClientConfig.xml");
            }
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\DB_EventType.xml"))
            {
                File.Copy(Application.StartupPath + "\\DB_EventType.xml", CallBackClass.GetDBDirectory() + "\\DB_EventType.xml");
            }
            // Both Data files are copied only when their source exists; if a source is missing,
            // the early-return check fails on every later call and this branch runs again.
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml") && File.Exists(Application.StartupPath + "\\Data\\DTSSysEvent.xml"))
            {
                File.Copy(Application.StartupPath + "\\Data\\DTSSysEvent.xml", CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml");
            }
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\SysEventVersion.xml") && File.Exists(Application.StartupPath + "\\Data\\SysEventVersion.xml"))
            {
                File.Copy(Application.StartupPath + "\\Data\\SysEventVersion.xml", CallBackClass.GetDBDirectory() + "\\SysEventVersion.xml");
            }
            // CreateDirectory does nothing when the folder already exists, so these lines need no
            // existence check.
            Directory.CreateDirectory(CallBackClass.GetDBDirectory() + "\\DB");
            Directory.CreateDirectory(CallBackClass.GetDBDirectory() + "\\Logs");
            // Runs after the copies above, so ClientConfig.xml is present in the folder when it is
            // loaded.
            Set_APP_LOG_PATH();
        }
        /// <summary>
        /// 更新应用程序日志路径
        /// </summary>
        private void Set_APP_LOG_PATH()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Load throws if the file is missing or is not valid XML.
            xmlDoc.Load(CallBackClass.GetDBDirectory() + "\\ClientConfig.xml");
            // The path is relative to the document, so it matches APP_LOG_PATH elements under a
            // root SOHS element; only the first match is changed, and with no match the file is
            // not saved.
            XmlNodeList nodeList = xmlDoc.SelectNodes("SOHS/APP_LOG_PATH");
            if (nodeList.Count > 0)
            {
                // The stored path ends with a backslash, for example "<db dir>\Logs\".
                nodeList[0].InnerText = CallBackClass.GetDBDirectory() + "\\Logs\\";
                xmlDoc.Save(CallBackClass.GetDBDirectory() + "\\ClientConfig.xml"); 
            }
            
        }
        /// <summary>
        /// 初始化事件库
        /// </summary>
        public void InitEvenLib(IntPtr handle,string middleWareType)
        {
            // The folder must be ready first, because initialize below is given paths to
            // ClientConfig.xml, DB_EventType.xml and DB inside it.
            CreateDirectoryByConnectName();
            MethodFormCppDll.InitEvnetLibType(middleWareType);
            MethodFormCppDll.setStatusCallback(CallBackClass.ImStatusCallbackProc, CallBackClass.QutoStatusCallbackProc, CallBackClass.ConnectionCallbackProc, CallBackClass.ServerTimeCallback);
            MethodFormCppDll.setSSCallbacks(CallBackClass.SSStatusCallbackProc, CallBackClass.SSEventCallbackProc, CallBackClass.SCSEventCallbackProc);
            MethodFormCppDll.setSSLCertificateFilePath(Application.StartupPath + "\\ca.crt", Application.StartupPath + "\\server.crt", Application.StartupPath + "\\server.key");
            MethodFormCppDll.initialize(handle, CallBackClass.GetDBDirectory() + "\\ClientConfig.xml", CallBackClass.GetDBDirectory() + "\\DB_EventType.xml", CallBackClass.GetDBDirectory() + "\\DB", CallBackClass.SCSCallBack, CallBackClass.RequestCallBack, CallBackClass.ControlSSCallBack);
            // Any exception from setting the log flag is swallowed, so the session callbacks and
            // message thread below are still set up.
            try
            {
                if (CallBackClass.IsNeedLogs)
                {
                    // The flag value is chosen only by CallBackClass.IsNeedLogs: 2 when it is set,
                    // otherwise 0.
                    MethodFormCppDll.setWriteEventLogFlag(2);
                }
                else
                {
                    MethodFormCppDll.setWriteEventLogFlag(0);
                }
            }
            catch (Exception)
            {
            }
            MethodFormCppDll.setSSLSessionCallback(CallBackClass.SSLSessionCallBack);
            MethodFormCppDll.setMonitorSessionCallback(CallBackClass.SCSMonitorSessionCallback);
            // 刷新消息线程
            if (!CallBackClass.IsInitialize())
            {
                CallBackClass.Initialize(10);
            }
        }
        public void InitialIPPortList()
        {
            // Open sessions are closed before the server list they were built from is replaced.
            ClearSCSSession();
            InitialCBIPPortList();
        }
        /// <summary>
        /// 清理会话
        /// </summary>
        public void ClearSCSSession()
        {
            // The closing calls run only when a client session exists; 0 here is the counterpart
            // of the 1 that ConnectDTSServer passes to open.
            if (CallBackClass.ClientSession != IntPtr.Zero)
            {
                MethodFormCppDll.controlGUISCS(0, string.Empty, 0);
                MethodFormCppDll.controlSSLSCS(0, string.Empty, 0);
                // Each collection is locked on itself, so other code that touches these
                // collections must lock the same objects.
                lock (CallBackClass.ControlSSCallBack_SSList)
                {
                    CallBackClass.ControlSSCallBack_SSList.Clear();
                }
                lock (CallBackClass.SsStatusDic)
                {
                    CallBackClass.SsStatusDic.Clear();
                }
                log.Info("controlGUISCS,controlSSLSCS 0");
            }
        }
        /// <summary>
        /// 初始化IP端口配置
        /// </summary>
        public void InitialCBIPPortList()
        {
            MethodFormCppDll.clrCalpHostPort();
            CallBackClass.IPPortList.Clear();
            // Starting at -1 makes the first ConnectDTSServer compute (-1 + 1) % n = 0 and use the
            // first entry.
            CallBackClass.CalpCfgIndex = -1;
            CallBackClass.CalpCfgIndexCount = 1;
            string[] ipPorts = CallBackClass.HostIpList.Split(';');
            string[] ipPort;
            string ip = "";
            int mPort = 0;
            int sslPort = 0;
            string c;
            MethodFormCppDll.clrCalpHostPort();
            CallBackClass.IPPortList.Clear();
            CallBackClass.CalpCfgIndexCount = ipPorts.Length;
            for (int i = 0; i < ipPorts.Length; i++)
            {
                if (ipPorts[i].IndexOf('_') != -1)
                {
                    c = ipPorts[i].Substring(0, ipPorts[i].IndexOf('_'));
                }
                else
                {
                    c = ipPorts[i];
                }

                ipPort = c.Split(':');
                // Each entry needs exactly three parts. An empty HostIpList, an empty entry from a
                // trailing ';' or an address containing extra colons all fail. Entries added
                // before the bad one stay in both lists.
                if (ipPort.Length == 3)
                {
                    if (!int.TryParse(ipPort[1], out mPort) || !int.TryParse(ipPort[2], out sslPort))
                    {
                        MessageBox.Show("服务器端口配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    ip = ipPort[0];
                    LoginIPPort lip = new LoginIPPort();
                    lip.HostIp = ip;
                    lip.HostPort = mPort;
                    lip.SSLPort = sslPort;
                    CallBackClass.IPPortList.Add(lip);

                    // The native list is filled in the same order as IPPortList, so an index means
                    // the same server on both sides.
                    MethodFormCppDll.addCalpHostPort(ip, mPort, sslPort, CallBackClass.SCSGUIEDIT_CALP_SUBJECT, CallBackClass.SCSMONITOR_CALP_SUBJECT, CallBackClass.SCSSSL_CALP_SUBJECT);
                }
                else
                {
                    MessageBox.Show("服务器端口配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }
        /// <summary>
        /// 连接服务器
        /// </summary>
        public bool ConnectDTSServer()
        {
            // With an empty IPPortList, the modulo below divides by zero; the catch turns that
            // into the warning and a false result.
            try
            {
                // Each attempt takes the next server of the list (the first after InitialCBIPPortList).
                int tempCalpCfgIndex = CallBackClass.CalpCfgIndex = (CallBackClass.CalpCfgIndex + 1) % CallBackClass.IPPortList.Count;
                // Worked example with three servers: a current index of 2 becomes (2 + 1) % 3 = 0,
                // so attempts wrap back to the first server.
                CallBackClass.HostIp = CallBackClass.IPPortList[tempCalpCfgIndex].HostIp;
                CallBackClass.HostPort = CallBackClass.IPPortList[tempCalpCfgIndex].HostPort;
                CallBackClass.SSLPort = CallBackClass.IPPortList[tempCalpCfgIndex].SSLPort;
                log.DebugFormat("重置索引：{0} CPS :{1} SCS :{2} SSL :{3} IP: {4} Port:{5} SSLPort:{6}",tempCalpCfgIndex, CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL,
                    CallBackClass.HostIp, CallBackClass.HostPort, CallBackClass.SSLPort);
               
                // The native side is given the same index before the GUI and SSL sessions are
                // opened with 1.
                MethodFormCppDll.setCurCalpCfgIndex(tempCalpCfgIndex);
                MethodFormCppDll.controlGUISCS(1, string.Empty, 0);
                MethodFormCppDll.controlSSLSCS(1, string.Empty, 0);
                log.DebugFormat("HostIp :{0} ,HostPort:{1} ,SSLPort:{2} ,CalpCfgIndex:{3}", CallBackClass.HostIp, CallBackClass.HostPort, CallBackClass.SSLPort, tempCalpCfgIndex);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                BaseMessageBox.Show("连接服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // True means only that none of the calls threw an exception.
            return true;
        }
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created when the type is initialized and returned by GetInstance.
        /// </summary>
        private static ConnectLoginTools instance = new ConnectLoginTools();
       
    }
}

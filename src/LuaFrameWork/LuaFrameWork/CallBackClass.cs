using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using LuaFrameWork.Messages;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SSMessage;
using LuaFrameWork.SystemFile;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;

namespace LuaFrameWork
{
    /// <summary>
    /// The client's global state (who is logged in, to which server, which strategy servers run)
    /// and the callbacks the event library calls: they fill SCSMsgList, SsStatusDic and the other
    /// tables below and hand each message on to the listeners registered for it.
    /// </summary>
    public class CallBackClass
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Portfolio, strategy and version of a strategy server: a value, and a dictionary key
        /// equal when the three IDs are. Callers fill the three fields of an unassigned local.
        /// </summary>
        public struct PSV
        {
            public string portfolioID;
            public string strategyID;
            public string versionID;

            public override bool Equals(object obj)
            {
                if (!(obj is PSV))
                {
                    return false;
                }
                PSV other = (PSV)obj;
                return other.portfolioID == portfolioID && other.strategyID == strategyID && other.versionID == versionID;
            }

            public override int GetHashCode()
            {
                return ToString().GetHashCode();
            }

            public override string ToString()
            {
                return portfolioID + "|" + strategyID + "|" + versionID;
            }
        }

        #region login and server
        public static string OwnerID = string.Empty;
        public static string OwnerName = string.Empty;
        public static string OwnerType = string.Empty;
        public static bool OwnerIsManager;
        public static string HostIp = string.Empty;
        public static int HostPort;
        public static int SSLPort;
        public static string HostName = string.Empty;
        public static string CompalyCode = string.Empty;
        public static string VELRITORConfigDirectory = string.Empty;
        public static string WebServiceURL = string.Empty;
        public static string LoginSequence = string.Empty;
        public static string TestOrProduction = string.Empty;
        public static ClientMode ClientMode = ClientMode.VELRITOR;
        public static int IsuserLB;
        public static string IsSMCheckLoginSS = string.Empty;
        public static string CanOpenDuplicateSM = string.Empty;
        public static string DzhSendOrderStrategyVisible = string.Empty;
        public static string DZHUserID = string.Empty;
        public static string SMHelpURL = string.Empty;
        public static string SCSGUIEDIT_CALP_SUBJECT = string.Empty;
        public static string SCSMONITOR_CALP_SUBJECT = string.Empty;
        public static string SCSSSL_CALP_SUBJECT = string.Empty;
        public static string Loginss_PortfolioID = string.Empty;
        public static string Loginss_StrategyID = string.Empty;
        public static string Loginss_VersionID = string.Empty;
        public static string Loginss_UserID = string.Empty;
        public static bool IsNeedLogs;
        public static bool ScreenIsUnLocked = true;
        public static string ServerDateTime = DateTime.MinValue.ToString();
        public static int HideFormTime;
        public static int HideFormMaxTime;
        public static string SubverionXMLNode = string.Empty;
        public static IntPtr MainControlFormHanlde = IntPtr.Zero;
        public static IntPtr StrategyStudioMainFormHandle = IntPtr.Zero;
        public static IntPtr DZHMainFormHandle = IntPtr.Zero;
        public static Dictionary<int, IntPtr> CurrentScreenActiveSMHandle = new Dictionary<int, IntPtr>();
        public static List<object> LuaToolsList = new List<object>();
        public static List<IDzhKVDataListener> DzhKvDataListernerList = new List<IDzhKVDataListener>();
        /// <summary>
        /// The parameters of a strategy (G41's reply) by "portfolioID#strategyID#versionID".
        /// </summary>
        public static Dictionary<string, G41> SSParameters = new Dictionary<string, G41>();
        public static Dictionary<PSV, G19> G19MsgList = new Dictionary<PSV, G19>();
        public static object Lock4G04 = new object();
        public static object Lock4G05 = new object();
        public static string SystemID = string.Empty;
        public static string EnvironmentType = string.Empty;
        public static string Login_ConnectionStr = string.Empty;
        public static string LoginServerName = string.Empty;
        public static string DZHRun = string.Empty;
        public static string DTSSysEventVersion = string.Empty;
        public static bool DTSIsClosing;
        public static bool LightTradeLoginStatus;
        public static bool StrategyStudioLoginStatus;
        public static bool StrategyStudioUpdateInvestors;
        public static bool DZHLoginReply;
        public static bool IsAdminVersion;
        public static string StartType = string.Empty;
        /// <summary>
        /// "0" when the control bar was started with -needlogin 0 (it then uses the log-in of the
        /// program that started it).
        /// </summary>
        public static string NeedLogin = "1";
        public static bool USBKeyCertify;
        public static string USBkeyPin = string.Empty;
        public static string UsbKeyState = string.Empty;
        public static string LoginUserID = string.Empty;
        public static string LoginPassword = string.Empty;
        public static string LoginInvestorID = string.Empty;
        public static string LoginInvestorType = string.Empty;
        public static string LoginAccountType = string.Empty;
        public static string LoginCounterPartyCode = string.Empty;
        public static string LoginLocalIP = string.Empty;
        public static string SessionGUID = string.Empty;
        public static int OwnerPasswordState;
        public static string CheckUserIsExist = string.Empty;
        public static bool DTSUserIDEmpty;
        public static string DTSLoginMode = string.Empty;
        public static string DTSWebServiceURL = string.Empty;
        public static string DTSClientHelpURL = string.Empty;
        /// <summary>
        /// The terminal (BRIVIFEN) account the control bar was started for: -dzhu, kept in
        /// DZHUserID.
        /// </summary>
        public static string BRIVIFENUserID
        {
            get { return DZHUserID; }
            set { DZHUserID = value; }
        }
        public static IntPtr BRIVIFENMainFormHandle = IntPtr.Zero;
        public static IntPtr MainFormHanlde = IntPtr.Zero;
        public static IntPtr MainControlWindowsFormHandle = IntPtr.Zero;
        public static IntPtr WindowFormHandle = IntPtr.Zero;
        public static IntPtr InvestorIDCheckFormHandle = IntPtr.Zero;
        public static IntPtr LoginSS_Session = IntPtr.Zero;
        /// <summary>
        /// Reference data kept in the environment's DB folder and brought up to date by timestamp: the
        /// log-in dialog's box, ticked at its start, as a start without that dialog keeps it.
        /// </summary>
        public static bool IsGetLocalData = true;
        public static bool IsCheckRoute;
        public static bool IsLoginOtherInvestor;
        public static bool IsLoginedInvestor;
        public static bool IsFirstLoginInvestors;
        public static bool HasCheckLoginInvestor;
        public static bool IsLoadEventTypeFromDB;
        public static bool IsMinimizedLock;
        public static bool LockFormCountdownIsStop;
        public static bool G03MsgOvertimeDialogIsShow;
        public static bool SCSIsInit;
        public static int SMInitScreenIndex;
        /// <summary>
        /// Investor accounts confirmed in this session, by investor ID.
        /// </summary>
        public static Dictionary<string, InvestorInfo> InvestorsLoginCheckedList = new Dictionary<string, InvestorInfo>();
        /// <summary>
        /// Strategies a KV message asked to start before the log-in finished.
        /// </summary>
        public static List<LocalLuaVM.KVDataInfo> CacheStartStrategyList = new List<LocalLuaVM.KVDataInfo>();
        /// <summary>
        /// The strategy server shown on the marker news (GlobalVariableTable MarkerInfoSMPSV).
        /// </summary>
        public static PSV MarkerInfoSMPSV;
        public static string SSManager_PortfolioID = string.Empty;
        public static string SSManager_StrategyID = string.Empty;
        public static string SSManager_VersionID = string.Empty;
        public static string SSManager_UserID = string.Empty;
        #endregion

        #region servers and their timing (ClientConfig.xml SOHS, -hostiplist)
        /// <summary>
        /// "ip:port:sslport;..." of the event servers; IPPortList holds it parsed, CalpCfgIndex
        /// the one connected.
        /// </summary>
        public static string HostIpList = string.Empty;
        public static List<LoginIPPort> IPPortList = new List<LoginIPPort>();
        public static int CalpCfgIndex = -1;
        public static int CalpCfgIndexCount = 1;
        /// <summary>
        /// Milliseconds between resends of a control request, between reconnects, and between
        /// passes of the enforced start and stop; the resends per strategy (-1 without limit).
        /// </summary>
        public static int CONTROLSS_INTERVAL = 5000;
        public static int RECONNECT_INTERVAL = 5000;
        public static int CONTROL_SS_INTERVAL = 5000;
        public static int CONTROL_SS_MAX_COUNT = 3;
        public static int ISEDITMODE;
        public static string ISMANAGERMODE = string.Empty;
        public static string IsUseDynamicCode = string.Empty;
        public static string IsSupportDTSWebSite = string.Empty;
        #endregion

        #region settings of the server's GlobalVariableTable ("1" on, "0" off)
        public static string EncryptType = string.Empty;
        public static string DTSClientEncryptPassword = string.Empty;
        public static string EnableClientRecordLog = "1";
        public static string EnablePriviledgeControl = "1";
        public static string AccoutManager = string.Empty;
        public static string PriviledgeManager = string.Empty;
        public static string EnableUserKick = string.Empty;
        public static string EnableConvertPinYin = string.Empty;
        public static string EnableImportSMOCXLicence = string.Empty;
        public static string IsCheckInTradeMenu = string.Empty;
        public static string IsCheckInvestorPassword = string.Empty;
        public static string IsCheckPSVPassword = string.Empty;
        public static string IsShowPublishVersionMenu = string.Empty;
        public static string ISEnableCreditAmount = string.Empty;
        public static string ISEnableLoginHistoryTable = string.Empty;
        public static string InvestorIDIsOnly = string.Empty;
        public static string LoginSSManager = string.Empty;
        public static string OftenUsedStrategyURL = string.Empty;
        public static string WebTMURL = string.Empty;
        public static string SortedByTradeOrder4TMReport = string.Empty;
        public static string StrategyIsChargeMode = string.Empty;
        public static string GetValidDateBeforeTMStart = string.Empty;
        public static string UserLimitCount = string.Empty;
        public static string UserMustHaveGroup = string.Empty;
        #endregion

        #region event library state
        /// <summary>
        /// The SCS session the event library opened (set by SCSCallBack), and the log-in one.
        /// </summary>
        public static IntPtr ClientSession = IntPtr.Zero;
        public static IntPtr SSLClientSession = IntPtr.Zero;
        public static bool IsConnectState;
        public static bool IsConnectSCS;
        public static bool IsConnectSSL;
        /// <summary>
        /// Market code to connection state (bool) of the order (IM) and quote links; a market not
        /// listed yet reads the link's last state.
        /// </summary>
        public static Hashtable ImMarketCodeInterest = new LinkStateTable();
        public static Hashtable QutoMarketCodeInterest = new LinkStateTable();

        private class LinkStateTable : Hashtable
        {
            public object LinkState;

            public override object this[object key]
            {
                get { return base[key] ?? LinkState; }
                set { base[key] = value; }
            }
        }
        public static Dictionary<PSV, SSInfo> SsStatusDic = new Dictionary<PSV, SSInfo>();
        public static Dictionary<string, List<ISSStatusListener>> SsStatusListenerDic = new Dictionary<string, List<ISSStatusListener>>();
        public static Dictionary<int, SSEventFieldInfo> EventFieldInfoDic = new Dictionary<int, SSEventFieldInfo>();
        public static Dictionary<int, SCSBaseMessage> SCSMsgList = new Dictionary<int, SCSBaseMessage>();
        public static Dictionary<string, SCSBaseMessage> SCSMsgList_ByEventID = new Dictionary<string, SCSBaseMessage>();
        public static Dictionary<string, List<ISCSEventListener>> SCSListenerDic = new Dictionary<string, List<ISCSEventListener>>();
        public static Dictionary<PSV, ReControlSSInfo> ControlSSCallBack_SSList = new Dictionary<PSV, ReControlSSInfo>();
        /// <summary>
        /// Strategies whose start or stop is resent until their status matches EnforceType.
        /// </summary>
        public static Dictionary<PSV, ReControlSSInfo> NeedEnforceControlSS_SSList = new Dictionary<PSV, ReControlSSInfo>();
        /// <summary>
        /// The SCS monitor sessions that are up (SCSMonitorSessionCallback).
        /// </summary>
        public static List<IntPtr> SCSMonitorSessionState = new List<IntPtr>();
        /// <summary>
        /// Re-asks the log-in strategy server for its status while it does not run.
        /// </summary>
        public static Thread checkSSConnectThread = new Thread(CheckSSConnect);
        private static Dictionary<string, List<IEventListener>> m_listenerDic = new Dictionary<string, List<IEventListener>>();
        private static int m_requestID;
        private static object m_lock4RequestID = new object();
        private static int m_overTimeSecond = 30;
        private static Dictionary<string, int> m_requestIDByEvent = new Dictionary<string, int>();
        private static readonly List<Action> m_dispatchQueue = new List<Action>();
        private static volatile Thread m_dispatchThread;
        private static DebugMonitor.DMGui.UnLockFormDialog m_unlockForm;
        #endregion

        #region callbacks handed to the event library (fields, so they live as long as the library holds them)
        public static FPConnectSCSCallbackProc SCSCallBack = OnSCSConnect;
        public static FPRequestCallbackProc RequestCallBack = OnSCSReply;
        public static FPControlSSCallbackProc ControlSSCallBack = OnControlSS;
        public static FPSSStatusCallbackProc SSStatusCallbackProc = OnSSStatus;
        public static FPSSEventCallbackProc SSEventCallbackProc = OnSSEvent;
        public static FPSCSEventCallbackProc SCSEventCallbackProc = OnSCSEvent;
        public static FPStatusCallbackProc ImStatusCallbackProc = OnImStatus;
        public static FPStatusCallbackProc QutoStatusCallbackProc = OnQutoStatus;
        public static FPCALPServerstatusCallbackProc ConnectionCallbackProc = OnCALPServerStatus;
        public static FPSTimeCallbackProc ServerTimeCallback = OnServerTime;
        public static FPSCSSSLSessionCallbackProc SSLSessionCallBack = OnSSLSession;
        public static FPSCSMonitorSessionCallbackProc SCSMonitorSessionCallback = OnMonitorSession;
        public static FPModifyDataCallbackProc ModifDataCallBackMethod = OnModifyData;
        public static FPQueryDataCallbackProc QueryDataCallBack = OnQueryData;
        #endregion

        /// <summary>
        /// Folder of the connected environment (CompanyCode_HostIp_HostPort_SSLPort under the
        /// install folder), where its ClientConfig.xml, event types and DB cache live; the install
        /// folder itself before any environment is known.
        /// </summary>
        public static string GetDBDirectory()
        {
            string dir = VELRITORConfigDirectory;
            if (string.IsNullOrEmpty(dir) && !string.IsNullOrEmpty(HostIp))
            {
                dir = CompalyCode + "_" + HostIp + "_" + HostPort + "_" + SSLPort;
            }
            return string.IsNullOrEmpty(dir) ? Application.StartupPath : Path.Combine(Application.StartupPath, dir);
        }

        /// <summary>
        /// Drops the characters XML 1.0 does not allow, so the text a server sent can be loaded.
        /// </summary>
        public static void ConvertToValidXmlStr(ref string xmlStr)
        {
            if (string.IsNullOrEmpty(xmlStr))
            {
                return;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(xmlStr.Length);
            foreach (char c in xmlStr)
            {
                if (c == 0x9 || c == 0xA || c == 0xD || (c >= 0x20 && c <= 0xD7FF) || (c >= 0xE000 && c <= 0xFFFD) || char.IsSurrogate(c))
                {
                    sb.Append(c);
                }
            }
            xmlStr = sb.ToString();
        }

        public static int GetOverTimeSecond()
        {
            return m_overTimeSecond;
        }

        /// <summary>
        /// A new ID for an out-event subscription, unique in this process.
        /// </summary>
        public static int GetRequestID()
        {
            lock (m_lock4RequestID)
            {
                return ++m_requestID;
            }
        }

        /// <summary>
        /// The request ID an out-event is subscribed under: the same for every request of that
        /// event, so a new request's receivers replace the last one's.
        /// </summary>
        public static int GetRequestID(string eventID)
        {
            lock (m_requestIDByEvent)
            {
                int requestID;
                if (!m_requestIDByEvent.TryGetValue(eventID, out requestID))
                {
                    m_requestIDByEvent[eventID] = requestID = GetRequestID();
                }
                return requestID;
            }
        }

        /// <summary>
        /// The fields of the InvestorIDCheck reply that its receivers read.
        /// </summary>
        public static void AddField4InvestorIDCheckEvent(SSEventFieldInfo info)
        {
            info.FieldNameList.Add("InvestorID");
            info.FieldNameList.Add("Status");
        }

        public static void RemoveNeedEnforceControlSS(PSV psv)
        {
            lock (NeedEnforceControlSS_SSList)
            {
                NeedEnforceControlSS_SSList.Remove(psv);
            }
        }

        /// <summary>
        /// True while the CALP server, the GUI session and the log-in (SSL) session are all up.
        /// </summary>
        public static bool CheckIsDTSServerConnected()
        {
            return IsConnectState && IsConnectSCS && IsConnectSSL;
        }

        /// <summary>
        /// Sends G59 (this log-in, routed to a strategy server) over the strategy server's session.
        /// </summary>
        public static void requestG59Message(SystemDataHanlder systemDataHandler, IntPtr ssSession)
        {
            G59 g59 = new G59();
            g59.UserID = OwnerID;
            g59.PortfolioID = systemDataHandler.PortfolioID;
            g59.CodeID = systemDataHandler.StrategyID;
            g59.VersionID = systemDataHandler.VersionID;
            g59.RouteInfo = CommonClass.GetRouteInfo(Login_ConnectionStr);
            g59.LoginSequence = LoginSequence;
            g59.Client = ssSession;
            g59.SendMsg();
        }

        /// <summary>
        /// A new inventory (order template) model ID: the owner and the time to the millisecond.
        /// </summary>
        public static string GetInventoryModelID()
        {
            return OwnerID + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// A new portfolio ID for a copied strategy whose user has no portfolio of that code: the
        /// time to the millisecond, as GetInventoryModelID builds its IDs.
        /// </summary>
        public static string GetPortfolioID()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// Escapes the ampersands of server text that start no entity, which XML does not allow.
        /// </summary>
        public static string CheckXmlEncoding(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return xml;
            }
            return System.Text.RegularExpressions.Regex.Replace(xml, "&(?!(amp|lt|gt|quot|apos|#[0-9]+|#x[0-9a-fA-F]+);)", "&amp;");
        }

        /// <summary>
        /// Shows the unlock dialog of the locked screen (one at a time) and returns how it closed.
        /// </summary>
        public static DialogResult ShowUnlockForm()
        {
            if (m_unlockForm != null && !m_unlockForm.IsDisposed)
            {
                m_unlockForm.Activate();
                return DialogResult.None;
            }
            using (m_unlockForm = new DebugMonitor.DMGui.UnLockFormDialog())
            {
                DialogResult result = m_unlockForm.ShowDialog();
                m_unlockForm = null;
                return result;
            }
        }

        /// <summary>
        /// Puts the open unlock dialog back where it opens: mid-screen, on the working area's
        /// bottom edge.
        /// </summary>
        public static void UpdateUnlockFormLocation()
        {
            DebugMonitor.DMGui.UnLockFormDialog form = m_unlockForm;
            if (form != null && !form.IsDisposed)
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                form.Location = new Point(area.Width / 2, area.Height - form.Height);
            }
        }

        /// <summary>
        /// Starts the message refresh thread: every refreshInterval milliseconds it hands the
        /// messages the event library brought since to their listeners, so the library's
        /// callbacks return at once.
        /// </summary>
        public static void Initialize(int refreshInterval)
        {
            lock (m_dispatchQueue)
            {
                if (m_dispatchThread != null)
                {
                    return;
                }
                m_dispatchThread = new Thread(() => RunDispatch(refreshInterval));
                m_dispatchThread.IsBackground = true;
                m_dispatchThread.Name = "CallBackClass";
                m_dispatchThread.Start();
            }
        }

        public static bool IsInitialize()
        {
            return m_dispatchThread != null;
        }

        /// <summary>
        /// Ends the refresh thread after it handed on what is queued; later messages are handed on
        /// by the thread that brings them.
        /// </summary>
        public static void Stop()
        {
            Thread thread;
            lock (m_dispatchQueue)
            {
                thread = m_dispatchThread;
                m_dispatchThread = null;
            }
            if (thread != null)
            {
                thread.Join();
            }
            DispatchQueued();
        }

        private static void RunDispatch(int refreshInterval)
        {
            while (m_dispatchThread == Thread.CurrentThread)
            {
                DispatchQueued();
                Thread.Sleep(refreshInterval);
            }
        }

        private static void DispatchQueued()
        {
            List<Action> queued;
            lock (m_dispatchQueue)
            {
                queued = new List<Action>(m_dispatchQueue);
                m_dispatchQueue.Clear();
            }
            foreach (Action dispatch in queued)
            {
                Dispatch(dispatch);
            }
        }

        private static void Dispatch(Action dispatch)
        {
            try
            {
                dispatch();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Hands a message on: through the refresh thread once Initialize ran, else at once.
        /// </summary>
        private static void Post(Action dispatch)
        {
            lock (m_dispatchQueue)
            {
                if (m_dispatchThread != null)
                {
                    m_dispatchQueue.Add(dispatch);
                    return;
                }
            }
            Dispatch(dispatch);
        }

        private static void CheckSSConnect()
        {
            while (true)
            {
                Thread.Sleep(RECONNECT_INTERVAL);
                if (!IsConnectSCS || Loginss_PortfolioID == string.Empty)
                {
                    continue;
                }
                PSV psv = new PSV();
                psv.portfolioID = Loginss_PortfolioID;
                psv.strategyID = Loginss_StrategyID;
                psv.versionID = Loginss_VersionID;
                SSInfo info;
                lock (SsStatusDic)
                {
                    SsStatusDic.TryGetValue(psv, out info);
                }
                if (info == null || info.SsStatus != 1)
                {
                    ControlSS(SSEnum.Query, psv.portfolioID, psv.strategyID, psv.versionID);
                }
            }
        }

        public static void AddEventFieldInfo(int requestID, SSEventFieldInfo info)
        {
            lock (EventFieldInfoDic)
            {
                EventFieldInfoDic[requestID] = info;
            }
        }

        /// <summary>
        /// Takes the listener off the request's receivers; the request goes when none is left.
        /// </summary>
        public static void RemoveEventFieldInfo(int requestID, IEventListener listener)
        {
            lock (EventFieldInfoDic)
            {
                SSEventFieldInfo info;
                if (EventFieldInfoDic.TryGetValue(requestID, out info))
                {
                    info.ReceiverFormList.Remove(listener);
                    if (info.ReceiverFormList.Count == 0)
                    {
                        EventFieldInfoDic.Remove(requestID);
                    }
                }
            }
        }

        /// <summary>
        /// Listens for the messages of one type (a reply such as "G20" or "T02").
        /// </summary>
        public static void AddListener(string messageType, IEventListener listener)
        {
            lock (m_listenerDic)
            {
                List<IEventListener> list;
                if (!m_listenerDic.TryGetValue(messageType, out list))
                {
                    m_listenerDic[messageType] = list = new List<IEventListener>();
                }
                if (!list.Contains(listener))
                {
                    list.Add(listener);
                }
            }
        }

        public static void RemoveListener(string messageType, IEventListener listener)
        {
            lock (m_listenerDic)
            {
                List<IEventListener> list;
                if (m_listenerDic.TryGetValue(messageType, out list))
                {
                    list.Remove(listener);
                }
            }
        }

        public static void AddSCSListener(string messageType, ISCSEventListener listener)
        {
            lock (SCSListenerDic)
            {
                List<ISCSEventListener> list;
                if (!SCSListenerDic.TryGetValue(messageType, out list))
                {
                    SCSListenerDic[messageType] = list = new List<ISCSEventListener>();
                }
                if (!list.Contains(listener))
                {
                    list.Add(listener);
                }
            }
        }

        public static void RemoveSCSListener(string messageType, ISCSEventListener listener)
        {
            lock (SCSListenerDic)
            {
                List<ISCSEventListener> list;
                if (SCSListenerDic.TryGetValue(messageType, out list))
                {
                    list.Remove(listener);
                }
            }
        }

        /// <summary>
        /// Hands a message to the listeners of its type; returns how many got it.
        /// </summary>
        public static int DispatchMessage(string messageType, IEventMessage msg)
        {
            List<IEventListener> list;
            lock (m_listenerDic)
            {
                if (!m_listenerDic.TryGetValue(messageType, out list))
                {
                    return 0;
                }
                list = new List<IEventListener>(list);
            }
            foreach (IEventListener listener in list)
            {
                listener.OnEventMessage(msg);
            }
            return list.Count;
        }

        /// <summary>
        /// Asks the strategy server of a PSV to query, start or stop (SSEnum); the answer comes back
        /// through SSStatusCallbackProc.
        /// </summary>
        public static int ControlSS(SSEnum operation, string portfolioID, string strategyID, string versionID)
        {
            return ControlSS(operation, portfolioID, strategyID, versionID, OwnerID);
        }

        public static int ControlSS(SSEnum operation, string portfolioID, string strategyID, string versionID, string clientID)
        {
            return ControlSSInstance.GetInstance().ControlSSMethod((int)operation, portfolioID, strategyID, versionID, clientID);
        }

        #region event library callbacks
        private static void OnSCSConnect(bool started, IntPtr client)
        {
            log.InfoFormat("SCS session {0}: {1}", client, started);
            IsConnectSCS = started;
            ClientSession = started ? client : IntPtr.Zero;
            if (started)
            {
                MethodFormCppDll.PostMessage(WindowFormHandle, MethodFormCppDll.IsInit, 0, 0);
            }
        }

        /// <summary>
        /// Tells the waiting log-in window that the log-in strategy server runs.
        /// </summary>
        private static void NotifyLoginSS(string portfolioID, string strategyID, string versionID, int status)
        {
            if (status == 1 && portfolioID == Loginss_PortfolioID && strategyID == Loginss_StrategyID && versionID == Loginss_VersionID)
            {
                MethodFormCppDll.PostMessage(WindowFormHandle, MethodFormCppDll.LOGINSSISRUN, 0, 0);
            }
        }

        /// <summary>
        /// An SCS reply: the request it answers (sent by SCSBaseMessage.SendMsg) reads its fields
        /// and is marked called back; then the SCS listeners of its type and the listeners of the
        /// reply type get it.
        /// </summary>
        private static void OnSCSReply(int eventHandle, IntPtr client)
        {
            OnSCSEvent(0, eventHandle, client);
        }

        private static void OnSCSEvent(int requestID, int eventHandle, IntPtr session)
        {
            string eventID = MethodFormCppDll.GetEventID(eventHandle);
            SCSBaseMessage msg = null;
            lock (SCSMsgList)
            {
                SCSMsgList.TryGetValue(requestID, out msg);
            }
            if (msg == null)
            {
                lock (SCSMsgList_ByEventID)
                {
                    SCSMsgList_ByEventID.TryGetValue(eventID, out msg);
                }
            }
            if (msg == null)
            {
                log.InfoFormat("SCS reply {0} to request {1} that nobody waits for", eventID, requestID);
                return;
            }
            msg.ResultHandle = eventHandle;
            msg.GetMsg();
            msg.IsCallBacked = true;
            Post(() => DispatchSCSMessage(eventID, msg));
        }

        private static void DispatchSCSMessage(string eventID, SCSBaseMessage msg)
        {
            List<ISCSEventListener> scsListeners = null;
            lock (SCSListenerDic)
            {
                if (SCSListenerDic.ContainsKey(eventID))
                {
                    scsListeners = new List<ISCSEventListener>(SCSListenerDic[eventID]);
                }
            }
            if (scsListeners != null)
            {
                foreach (ISCSEventListener listener in scsListeners)
                {
                    listener.OnSCSEventMessage(msg);
                }
            }
            DispatchMessage(eventID, msg);
        }

        /// <summary>
        /// An event of a strategy server: a reply to a T message goes to the listeners of its
        /// type; an out-event goes, with the fields its subscription asked for, to the receivers
        /// registered under its request ID.
        /// </summary>
        private static void OnSSEvent(int requestID, int eventHandle, IntPtr session)
        {
            string eventID = MethodFormCppDll.GetEventID(eventHandle);
            if (eventID.Length == 3 && eventID[0] == 'T')
            {
                int number;
                if (int.TryParse(eventID.Substring(1), out number))
                {
                    SSBaseMessage reply = BaseMessage_new.GetMsgByName("T" + (number - 1).ToString("00")) as SSBaseMessage;
                    if (reply != null)
                    {
                        reply.ResultHandle = eventHandle;
                        reply.SsSession = session;
                        reply.RequestNO = requestID;
                        reply.GetMsg();
                        Post(() => DispatchMessage(eventID, reply));
                        return;
                    }
                }
            }
            SSEventFieldInfo info;
            lock (EventFieldInfoDic)
            {
                if (!EventFieldInfoDic.TryGetValue(requestID, out info))
                {
                    return;
                }
            }
            SSMessageContainer container = ReadOutEvent(eventHandle, eventID, requestID, info.FieldNameList);
            Post(() => DispatchOutEvent(info, container));
        }

        private static void DispatchOutEvent(SSEventFieldInfo info, SSMessageContainer container)
        {
            List<IEventListener> receivers;
            lock (EventFieldInfoDic)
            {
                receivers = new List<IEventListener>(info.ReceiverFormList);
            }
            foreach (IEventListener listener in receivers)
            {
                listener.OnSSEventMessage(container);
            }
        }

        /// <summary>
        /// Reads the named fields of an event into a container, by the type the library reports:
        /// 0 int, 1 double, 2 and 3 string; fields of other types are left out.
        /// </summary>
        public static SSMessageContainer ReadOutEvent(int eventHandle, string eventID, int requestID, List<string> fieldNames)
        {
            SSMessageContainer container = new SSMessageContainer();
            container.EventID = eventID;
            container.RequestID = requestID;
            container.SysRequestID = requestID;
            foreach (string fieldName in fieldNames)
            {
                int fieldType = 0;
                int size = 0;
                MethodFormCppDll.getFieldAttr(eventHandle, fieldName, ref fieldType, ref size);
                SSMessageContainer.FieldInfo field = new SSMessageContainer.FieldInfo();
                field.FieldName = fieldName;
                field.FieldType = fieldType;
                switch (fieldType)
                {
                    case 0:
                        int intValue = 0;
                        MethodFormCppDll.getIntField(eventHandle, fieldName, ref intValue);
                        field.FieldValue = intValue;
                        break;
                    case 1:
                        double doubleValue = 0;
                        MethodFormCppDll.getDoubleField(eventHandle, fieldName, ref doubleValue);
                        field.FieldValue = doubleValue;
                        break;
                    case 2:
                    case 3:
                        field.FieldValue = MethodFormCppDll.getCharField(eventHandle, fieldName, ref size).Replace("\0", string.Empty);
                        break;
                    default:
                        continue;
                }
                container.FieldInfoDic[fieldName] = field;
            }
            return container;
        }

        /// <summary>
        /// A strategy server's status: kept in SsStatusDic with its session, and told to the
        /// status listeners of its portfolio and strategy.
        /// </summary>
        private static void OnSSStatus(string portfolioID, string strategyID, string versionID, int status, IntPtr client)
        {
            PSV psv = new PSV();
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID;
            lock (SsStatusDic)
            {
                SSInfo info;
                if (!SsStatusDic.TryGetValue(psv, out info))
                {
                    SsStatusDic[psv] = info = new SSInfo();
                }
                info.LastSSStatus = info.SsStatus;
                info.SsStatus = status;
                info.SsSession = client;
            }
            Post(() => DispatchSSStatus(portfolioID, strategyID, versionID, status, client));
        }

        private static void DispatchSSStatus(string portfolioID, string strategyID, string versionID, int status, IntPtr client)
        {
            List<ISSStatusListener> listeners = null;
            lock (SsStatusListenerDic)
            {
                string key = portfolioID + "|" + strategyID;
                if (SsStatusListenerDic.ContainsKey(key))
                {
                    listeners = new List<ISSStatusListener>(SsStatusListenerDic[key]);
                }
            }
            // The out-event dispatchers of the open monitors send their subscriptions of this
            // strategy once it runs with a session.
            lock (SMGui.BaseForm.DicSystemDataHanlder)
            {
                listeners = listeners ?? new List<ISSStatusListener>();
                foreach (SystemDataHanlder handler in SMGui.BaseForm.DicSystemDataHanlder.Values)
                {
                    foreach (StrategyMonitor.SMGui.Common.DialogWorkSpace workSpace in handler.DicDialogWorkSpace.Values)
                    {
                        listeners.Add(workSpace.OutEventDispatcher);
                    }
                }
            }
            foreach (ISSStatusListener listener in listeners)
            {
                listener.OnSSStatusCallBack(portfolioID, strategyID, versionID, status, client);
            }
        }

        /// <summary>
        /// The answer to a control request: its status is kept for the re-control thread.
        /// </summary>
        private static void OnControlSS(int operatorType, string portfolioID, string strategyID, string versionID, int status)
        {
            PSV psv = new PSV();
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID;
            lock (ControlSSCallBack_SSList)
            {
                ReControlSSInfo info;
                if (!ControlSSCallBack_SSList.TryGetValue(psv, out info))
                {
                    ControlSSCallBack_SSList[psv] = info = new ReControlSSInfo();
                }
                info.ControlSSCallBackStatus = status;
            }
            NotifyLoginSS(portfolioID, strategyID, versionID, status);
        }

        private static void OnImStatus(int status)
        {
            SetMarketStatus(ImMarketCodeInterest, status);
            MethodFormCppDll.PostMessage(MainControlFormHanlde, MethodFormCppDll.MainFormlmStatus, status, 0);
        }

        private static void OnQutoStatus(int status)
        {
            SetMarketStatus(QutoMarketCodeInterest, status);
            MethodFormCppDll.PostMessage(MainControlFormHanlde, MethodFormCppDll.MainFormQutoStatus, status, 0);
        }

        /// <summary>
        /// The library tells one state for the order (or quote) link: every market takes it, also one
        /// listed later (the link's state may come before the market table).
        /// </summary>
        private static void SetMarketStatus(Hashtable table, int status)
        {
            lock (table)
            {
                ((LinkStateTable)table).LinkState = status != 0;
                System.Data.DataTable markets = StrategyMonitor.SMGui.Utils.GetDataTable.MarketCodeInfo;
                if (markets != null && markets.Columns.Contains("MarketCode"))
                {
                    foreach (System.Data.DataRow row in markets.Rows)
                    {
                        table[row["MarketCode"].ToString()] = status != 0;
                    }
                }
                foreach (object key in new ArrayList(table.Keys))
                {
                    table[key] = status != 0;
                }
            }
        }

        private static void OnCALPServerStatus(int status)
        {
            log.InfoFormat("CALP server status {0}", status);
            IsConnectState = status != 0;
            MethodFormCppDll.PostMessage(MainControlFormHanlde, MethodFormCppDll.MainFormConnectState, status, 0);
        }

        /// <summary>
        /// The server's time: the event library hands it on as yyyyMMdd#HHmmss (the control bar's
        /// form), the monitor's clock (BaseForm) keeps it as DateTime text.
        /// </summary>
        public static DateTime GetServerDateTime()
        {
            DateTime time;
            return DateTime.TryParseExact(ServerDateTime, "yyyyMMdd#HHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time)
                ? time : DateTime.Parse(ServerDateTime);
        }

        private static void OnServerTime(string serverTime)
        {
            ServerDateTime = serverTime;
            MethodFormCppDll.PostMessage(MainControlFormHanlde, MethodFormCppDll.ServerTime, 0, 0);
        }

        private static void OnSSLSession(bool started, IntPtr session)
        {
            log.InfoFormat("SSL session {0}: {1}", session, started);
            IsConnectSSL = started;
            SSLClientSession = started ? session : IntPtr.Zero;
            if (started)
            {
                MethodFormCppDll.PostMessage(WindowFormHandle, MethodFormCppDll.SSLSESSION_ISINIT, 0, 0);
            }
        }

        private static void OnMonitorSession(bool started, IntPtr session)
        {
            log.InfoFormat("SCS monitor session {0}: {1}", session, started);
            lock (SCSMonitorSessionState)
            {
                SCSMonitorSessionState.Remove(session);
                if (started)
                {
                    SCSMonitorSessionState.Add(session);
                }
            }
        }

        private static void OnModifyData(string clientMessageID, int result)
        {
            log.InfoFormat("DBLib modify {0}: {1}", clientMessageID, result);
        }

        private static void OnQueryData(string clientMessageID, int dbType, int dataCount)
        {
            log.InfoFormat("DBLib query {0}: {1} rows", clientMessageID, dataCount);
        }
        #endregion
    }
}

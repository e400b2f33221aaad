using System;
using System.Collections;
using System.Collections.Generic;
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
        /// Portfolio, strategy and version of a strategy server: a dictionary key, equal when the
        /// three IDs are.
        /// </summary>
        public class PSV
        {
            public string portfolioID = string.Empty;
            public string strategyID = string.Empty;
            public string versionID = string.Empty;
            public string strategyName = string.Empty;

            public override bool Equals(object obj)
            {
                PSV other = obj as PSV;
                return other != null && other.portfolioID == portfolioID && other.strategyID == strategyID && other.versionID == versionID;
            }

            public override int GetHashCode()
            {
                return (portfolioID + "|" + strategyID + "|" + versionID).GetHashCode();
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
        /// Market code to connection state (bool) of the order (IM) and quote links.
        /// </summary>
        public static Hashtable ImMarketCodeInterest = new Hashtable();
        public static Hashtable QutoMarketCodeInterest = new Hashtable();
        public static Dictionary<PSV, SSInfo> SsStatusDic = new Dictionary<PSV, SSInfo>();
        public static Dictionary<string, List<ISSStatusListener>> SsStatusListenerDic = new Dictionary<string, List<ISSStatusListener>>();
        public static Dictionary<int, SSEventFieldInfo> EventFieldInfoDic = new Dictionary<int, SSEventFieldInfo>();
        public static Dictionary<int, SCSBaseMessage> SCSMsgList = new Dictionary<int, SCSBaseMessage>();
        public static Dictionary<string, SCSBaseMessage> SCSMsgList_ByEventID = new Dictionary<string, SCSBaseMessage>();
        public static Dictionary<string, List<ISCSEventListener>> SCSListenerDic = new Dictionary<string, List<ISCSEventListener>>();
        public static Dictionary<PSV, ReControlSSInfo> ControlSSCallBack_SSList = new Dictionary<PSV, ReControlSSInfo>();
        private static Dictionary<string, List<IEventListener>> m_listenerDic = new Dictionary<string, List<IEventListener>>();
        private static int m_requestID;
        private static object m_lock4RequestID = new object();
        private static int m_overTimeSecond = 30;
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
                        DispatchMessage(eventID, reply);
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
            List<ISSStatusListener> listeners = null;
            lock (SsStatusListenerDic)
            {
                string key = portfolioID + "|" + strategyID;
                if (SsStatusListenerDic.ContainsKey(key))
                {
                    listeners = new List<ISSStatusListener>(SsStatusListenerDic[key]);
                }
            }
            if (listeners != null)
            {
                foreach (ISSStatusListener listener in listeners)
                {
                    listener.OnSSStatusCallBack(portfolioID, strategyID, versionID, status, client);
                }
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
        }

        private static void OnImStatus(int status)
        {
            SetMarketStatus(ImMarketCodeInterest, status);
        }

        private static void OnQutoStatus(int status)
        {
            SetMarketStatus(QutoMarketCodeInterest, status);
        }

        /// <summary>
        /// The library tells one state for the order (or quote) link: every market takes it.
        /// </summary>
        private static void SetMarketStatus(Hashtable table, int status)
        {
            lock (table)
            {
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
        }

        private static void OnServerTime(string serverTime)
        {
            ServerDateTime = serverTime;
        }

        private static void OnSSLSession(bool started, IntPtr session)
        {
            IsConnectSSL = started;
            SSLClientSession = started ? session : IntPtr.Zero;
        }

        private static void OnMonitorSession(bool started, IntPtr session)
        {
            log.InfoFormat("SCS monitor session {0}: {1}", session, started);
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

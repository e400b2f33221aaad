/*
 * Bridges a key-value message queue and the locally run Lua strategies. A singleton registers
 * itself as a data listener and subscribes to the inbound DZH2DTS queue. Incoming data arrives in
 * ProcessDZHData, which parses the URL-encoded param block, drops messages for other environment
 * ids, and routes each one either to system-command handling or to a named strategy's Lua
 * callback. Strategy routing depends on m_strategyNamePSVMapping, which is filled from web-service
 * settings and a local XML file and marked initialised when a strategy opens its order channel;
 * messages for strategies not yet running are retried on a pool thread for up to 300 seconds.
 * Outbound replies are built as name=value pairs, URL-encoded and put synchronously on the DTS2DZH
 * queue, while login requests that arrive during a disconnect are cached and only the newest is
 * replayed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Web;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui;
using StrategyMonitor.Server;
using SMLibrary.SMGui;
using SMLibrary.SMGui.Utils;
using SMLibrary;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.Utils;
using log4net;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
namespace LuaFrameWork.LocalLuaVM
{
    /// <summary>
    /// The constructor is private and the single instance is created eagerly, so callers go through
    /// GetInstance. Two kinds of lock are in use: m_lockobj serialises channel registration and
    /// inbound message handling, while the strategy map is locked on the dictionary object itself
    /// wherever this class reads or writes it.
    /// </summary>
    public class LinkDTS2DZH : IDzhKVDataListener
    {
        /// <summary>
        /// VELRITOR marks the fixed system commands listed in GetMessteType; every other message,
        /// including one with no MessageType, is a Strategy message.
        /// </summary>
        public enum KVMessageType { VELRITOR, Strategy }
        /// <summary>
        /// Result of CheckSSStatusByStrategyName. Start sends the message at once, Stop holds or
        /// refuses it, and NotExist marks an unmapped name; the retry thread treats NotExist like
        /// Start, and the send step then only logs that no mapping exists.
        /// </summary>
        public enum StrategyStatus { Start = 1, Stop = 2, NotExist = 3 }
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created when the type is first used; GetInstance adds it to the listener list on demand.
        /// </summary>
        private static LinkDTS2DZH m_Instance = new LinkDTS2DZH();

        /// <summary>
        /// Stamped by SendDTSConnectionStatus each time a status reply goes out; stays at MinValue
        /// until the first one.
        /// </summary>
        private DateTime m_HeartbeatTime = DateTime.MinValue;

        /// <summary>
        /// Windows message id used to pass a COPYDATASTRUCT buffer to another window in
        /// SendMsg2ControlBar.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Common order strategy name, loaded by InitCommonSid. Messages without StrategyName are
        /// routed to it, and the not-ready prompt is suppressed for its fund and position queries.
        /// </summary>
        private string m_commonSname = "";

        /// <summary>
        /// Maps a strategy name to its ids, Lua VM, callback, client mode and initialised flag. The
        /// dictionary object doubles as the lock for every access in this class.
        /// </summary>
        private Dictionary<string, KVDataInfo> m_strategyNamePSVMapping = new Dictionary<string, KVDataInfo>();

        /// <summary>
        /// Outbound put template; {0} receives the URL-encoded name=value payload built by
        /// OnSendDataToDzh.
        /// </summary>
        private const string m_DTS2DZH = "service=msgqueue&type=put&msg=DTS2DZH&param={0}&response_times=1&cache_timeout=0";
        /// <summary>
        /// Same put, used only for StrategyList replies, whose URL-encoded payload is additionally
        /// Base64-encoded and flagged by paramencode=base64.
        /// </summary>
        private const string m_DTS2DZH_BASE64 = "service=msgqueue&type=put&msg=DTS2DZH&param={0}&response_times=1&cache_timeout=0&paramencode=base64";
        /// <summary>
        /// Inbound get on DZH2DTS registered by both InitialDZH2DTS overloads; the request id it
        /// returns links incoming data to the matching DZHDataHandler.
        /// </summary>
        private const string m_DZH2DTS = "service=msgqueue&type=get&msg=DZH2DTS&response_times=-1&response_mode=0";

        //<<Server连接状态. 1:正常，0:异常
        private string m_DTSConnectionStatus = "0";

        private DZHDataHandler m_commonServerdataHandler;
        /// <summary>
        /// Set by a LOGOUT that follows a LOGIN and cleared only when a login request is processed.
        /// While it is set, strategy messages are dropped and only the commands accepted by
        /// IsCanResponse are handled.
        /// </summary>
        private bool m_isLogout = false;
        /// <summary>
        /// Set by the first LOGIN and not reset anywhere in this class; LOGOUT and EXITDTS are
        /// ignored until it is true.
        /// </summary>
        private bool m_isLogin = false;

        /// <summary>
        /// Used to marshal LOCK, EXITDTS and the login account check onto its UI thread. It must be
        /// assigned before any of those messages arrive, because the handlers call InvokeRequired
        /// on it.
        /// </summary>
        private Form m_controlBarForm;
        /// <summary>
        /// Guards channel registration and ProcessDZHData, so registration and inbound message
        /// handling never overlap.
        /// </summary>
        private object m_lockobj = new object();

        //Key柜台名称，用来判断当前是否有尚未初始化完成
        private Dictionary<string, int> m_InitChannelDic = new Dictionary<string, int>();
        /// <summary>
        /// Receives the system commands. It must be set before any VELRITOR message arrives or
        /// CheckSmallStrategyStatus runs, since those paths call it without a null check.
        /// </summary>
        public IDTSSysKVMsgHandler iDTSSysKVMsgHandler;

        /// <summary>
        /// Serialises InitSendOrderStrategyAll, so a second concurrent caller sees the map count
        /// left behind by the first load.
        /// </summary>
        private object m_lock4InitSendOrderStrategyList = new object();
        //<<存储DTSServer主动发来的登录消息
        private Stack<Dictionary<string, string>> m_LoginRequestStack=new Stack<Dictionary<string,string>>();

        private List<string> m_DisplayMessageBoxList = new List<string>();

        private LinkDTS2DZH()
        {
        }
        /// <summary>
        /// Each call re-adds the singleton to CallBackClass.DzhKvDataListernerList if it is
        /// missing, so the instance is registered as a listener once any caller has fetched it.
        /// </summary>
        public static LinkDTS2DZH GetInstance()
        {
            if(!CallBackClass.DzhKvDataListernerList.Contains(m_Instance))
            {
                CallBackClass.DzhKvDataListernerList.Add(m_Instance);
            }

            return m_Instance;
        }
        public DateTime HeartbeatTime
        {
            get { return m_HeartbeatTime; }
            set { m_HeartbeatTime = value; }
        }
        public string CommonSname
        {
            get { return m_commonSname; }
            set { m_commonSname = value; }
        }
        public string DTSConnectionStatus
        {
            get { return m_DTSConnectionStatus; }
            set { m_DTSConnectionStatus = value; }
        }
        public Form ControlBarForm
        {
            get { return m_controlBarForm; }
            set { m_controlBarForm = value; }
        }
        /// <summary>
        /// Callers that enumerate or edit the returned dictionary lock on it, as this class does;
        /// assigning a new dictionary also replaces that lock object.
        /// </summary>
        public Dictionary<string, KVDataInfo> StrategyNamePSVMapping
        {
            get
            {
                return m_strategyNamePSVMapping;
            }
            set
            {
                m_strategyNamePSVMapping = value;
            }
        }
        /// <summary>
        /// Makes sure the common strategy name is loaded, then registers an inbound subscription
        /// whose handler has no Lua VM or callback, and returns the request id. Unlike the other
        /// overload, this one records nothing in m_InitChannelDic, so each call issues a new
        /// request and listener.
        /// </summary>
        public int InitialDZH2DTS()
        {
            InitCommonSid();
            DZHDataHandler dataHandler = new DZHDataHandler(null, "", DZHDataHandlerType.DZHClientKVDB);
            int request_id = DZHDataManager.GetInstance().AsyncReqData(m_DZH2DTS, null);
            // The handler must carry the request id before it is added as the listener for that
            // id.
            dataHandler.RequestID = request_id;
            DZHDataManager.GetInstance().AddListener(request_id, dataHandler);
            return request_id;
        }

        /// <summary>
        /// Registers one inbound subscription per strategy, keyed by the strategy name from the
        /// VM's system data handler. For example, the first call for strategy A stores A→1 and
        /// returns the new request id, while any later call for A returns -1 without issuing a
        /// request.
        /// </summary>
        public int InitialDZH2DTS(LuaTools luaVM, string luaCallBackFunction)
        {
            lock (m_lockobj)
            {
                if (m_InitChannelDic.ContainsKey(SMGui.BaseForm.GetSystemDataHandler(luaVM.Guid).StrategyName))
                {
                    return -1;
                }
                m_InitChannelDic[SMGui.BaseForm.GetSystemDataHandler(luaVM.Guid).StrategyName] = 1;
                DZHDataHandler dataHandler = new DZHDataHandler(luaVM, luaCallBackFunction, DZHDataHandlerType.DZHClientKVDB);
                int request_id = DZHDataManager.GetInstance().AsyncReqData(m_DZH2DTS, null);
                dataHandler.RequestID = request_id;
                DZHDataManager.GetInstance().AddListener(request_id, dataHandler);
                log.InfoFormat("InitialDZH2DTS smName:{0} requestID:{1}", SMGui.BaseForm.GetSystemDataHandler(luaVM.Guid).StrategyName, request_id);
                return request_id;
            }
        }

        //处理大s交易服务器发来的消息
        public void ProcessDZHData(string smguid, DZHDataHandler dataHandler, params object[] p_params)
        {
            // The payload text is the third parameter; fewer than three parameters, or a process
            // that is closing, ends handling early. Everything below runs under m_lockobj, so
            // messages are handled one at a time. Any exception from parsing or routing, such as a
            // repeated name in the param block, is logged and swallowed here.
            lock (m_lockobj)
            {
                string data;

                if (p_params == null || p_params.Length < 3)
                {
                    return;
                }
                data = p_params[2].ToString();
                log.InfoFormat("ProcessDZHData data :{0}", data);
                if (CallBackClass.DTSIsClosing)
                {
                    log.Info("process is closing ,does not deal current message !");
                    return;
                }

                Dictionary<string, string> dzhdata;
                try
                {
                    // A null result means no comma-separated segment started with ["PARAM"], and
                    // an empty result means the segment held no name=value pair. Either case, like
                    // a foreign EnvironmentID, drops the message with only a log line.
                    dzhdata = SpliteDZHParams(data);
                    if (dzhdata == null || dzhdata.Count == 0 || !CheckIsMineMessage(dzhdata))
                    {
                        return;
                    }
                    if (GetMessteType(dzhdata) == KVMessageType.VELRITOR)
                    {
                        ProcessEventByVELRITOR(dzhdata);
                    }
                    else
                    {
                        // The whole raw text goes to strategy routing rather than the parsed
                        // dictionary alone, because the Lua callback receives that text
                        // URL-decoded. isShowMessageBox is true here, so a strategy that is not
                        // ready both prompts the user and gets its message queued for retry.
                        ProcessEventByStrategy(dzhdata, data, true);
                    }
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }

        /// <summary>
        /// Returns VELRITOR only for the fixed set of system commands, compared case-insensitively. A
        /// missing MessageType or an unknown type is routed to a strategy.
        /// </summary>
        private KVMessageType GetMessteType(Dictionary<string, string> dzhdata)
        {
            if (dzhdata.ContainsKey("MessageType"))
            {
                string msgkey = dzhdata["MessageType"].ToUpper();
                if (msgkey == "GETUSERINVESTORIDLIST" ||
                    msgkey == "GETSTRATEGYLIST" ||
                    msgkey == "LOGIN" ||
                    msgkey == "LOCK" ||
                    msgkey == "UNLOCK" ||
                    msgkey == "LOGOUT" ||
                    msgkey == "GETDTSCONNECTIONSTATUS" ||
                    msgkey == "GETSTRATEGYSTATUS" ||
                    msgkey == "EXITDTS" ||
                    msgkey == "STARTSTRATEGYSTUDIO"||
                    msgkey == "STARTTASKMANAGER" || 
                    msgkey == "OPENSM"
                    )
                {
                    return KVMessageType.VELRITOR;
                }
            }
            return KVMessageType.Strategy;
        }

        /// <summary>
        /// Handles one system command. While logged out, only LOGIN, GETDTSCONNECTIONSTATUS and
        /// EXITDTS get through. Handlers that touch the UI post to m_controlBarForm's thread with
        /// BeginInvoke and return at once, so their work completes after this method returns.
        /// </summary>
        private void ProcessEventByVELRITOR(Dictionary<string, string> dzhdata)
        {
            string msgKey = null;
            msgKey = dzhdata["MessageType"].ToUpper();
            if (m_isLogout && !IsCanResponse(dzhdata["MessageType"].ToUpper()))
            {
                //The request is from dzh dts plugin and we have done logout and it did not happen now.
                return;
            }
            switch (msgKey)
            {
                case "GETUSERINVESTORIDLIST":
                    iDTSSysKVMsgHandler.GetInvestorIDList();
                    break;
                case "GETSTRATEGYLIST":
                    iDTSSysKVMsgHandler.GetOrderStrategyList();
                    break;
                case "LOGIN":
                    // Set before the connection check, so a login that is only cached still lets a
                    // later LOGOUT or EXITDTS take effect.
                    m_isLogin = true;
                    if (CallBackClass.CheckIsDTSServerConnected())
                    {
                        //connected
                        ProcessLoginMsg(dzhdata);
                    }
                    else
                    {
                        //unconnected
                        SaveCachedLoginRequestIfUnConnected(dzhdata);
                    }
                    break;
                case "LOCK":
                {
                    if (m_controlBarForm.InvokeRequired)
                    {
                        m_controlBarForm.BeginInvoke(new EventHandler(
                            delegate(object a, EventArgs b)
                            {
                                iDTSSysKVMsgHandler.LockScrean();
                            }));
                        return;
                    }
                    iDTSSysKVMsgHandler.LockScrean();
                    break;
                }
                case "UNLOCK":
                    // UNLOCK is recognised as a system command but triggers no action.
                    break;
                case "LOGOUT":
                    if (!m_isLogin)
                    {
                        log.Info("还没有Login,忽略Logout消息!");
                        break;
                    }
                    // Only flags change here and no reply is sent. m_isLogout stays set until
                    // ProcessLoginMsg handles the next login.
                    m_isLogout = true;
                    CallBackClass.LightTradeLoginStatus = false;
                    break;
                case "GETDTSCONNECTIONSTATUS":
                    // Replies immediately with the combined connection state; this is one of the
                    // commands still answered after logout.
                    SendDTSConnectionStatus();
                    break;
                case "GETSTRATEGYSTATUS":
                {
                    // A query without StrategyName gets no reply; SendStrategyStatus also stays
                    // silent for empty or unmapped names.
                    if (!dzhdata.ContainsKey("StrategyName"))
                    {
                        break;
                    }
                    string strategyName = dzhdata["StrategyName"];
                    SendStrategyStatus(strategyName);
                    break;
                }
                case "EXITDTS":
                    if (!m_isLogin)
                    {
                        log.Info("还没有Login,忽略ExitDTS消息!");
                        break;
                    }
                    if (m_controlBarForm.InvokeRequired)
                    {
                        m_controlBarForm.BeginInvoke(new EventHandler(
                            delegate(object a, EventArgs b)
                            {
                                iDTSSysKVMsgHandler.ExitDTS();
                            }));
                        return;
                    }
                    iDTSSysKVMsgHandler.ExitDTS();
                    break;
                case "STARTSTRATEGYSTUDIO":
                    // Without a Token the tool is not launched.
                    if (!dzhdata.ContainsKey("Token"))
                    {
                        break;
                    }
                    string strToken = dzhdata["Token"];
                    string accountCodeCryto = AESHelper.EncryptDZHAccountCode(CallBackClass.DZHUserID);
                    // Only the token goes through QuoteArgument; the handles and system id are
                    // inserted as formatted, and the account code is encrypted first. For example,
                    // the token ab cd is passed wrapped in double quotes, while a token without
                    // whitespace or quotes is passed unchanged.
                    string strParams = string.Format("-h {0} -u {1} -t {2} -logonID {3} -DTSH {4}", CallBackClass.DZHMainFormHandle, accountCodeCryto, QuoteArgument(strToken), CallBackClass.SystemID, CallBackClass.MainControlFormHanlde);
                    string file = Application.StartupPath + @"\StrategyStudio.exe";
                    // A missing executable is skipped without any message.
                    if (File.Exists(file))
                    { 
                        System.Diagnostics.Process.Start(file, strParams);
                    }
                    break;
                case "STARTTASKMANAGER":
                    {
                        // An absent InvestorID is passed on as an empty string.
                        string investorID = "";
                        if (dzhdata.ContainsKey("InvestorID"))
                        {
                            investorID = dzhdata["InvestorID"];
                        }
                        iDTSSysKVMsgHandler.StartTaskManager(investorID);
                        break;
                    }
                case "OPENSM":
                    {
                        string investorID = "";
                        string strategyName = "";
                        string mode = "";
                        // Every field defaults to empty except StrategyVisible, which defaults to
                        // "1" when the message omits it.
                        string StrategyVisible = "1";
                        string strategyGUID = "";
                        string showCheckInvestorForm = "";
                        if (dzhdata.ContainsKey("InvestorID"))
                            investorID = dzhdata["InvestorID"];
                        if (dzhdata.ContainsKey("StrategyName"))
                            strategyName = dzhdata["StrategyName"];
                        if (dzhdata.ContainsKey("Mode"))
                            mode = dzhdata["Mode"];
                        if (dzhdata.ContainsKey("StrategyVisible"))
                            StrategyVisible = dzhdata["StrategyVisible"];
                        if (dzhdata.ContainsKey("StrategyGUID"))
                            strategyGUID = dzhdata["StrategyGUID"];
                        if (dzhdata.ContainsKey("ShowCheckInvestorForm"))
                            showCheckInvestorForm = dzhdata["ShowCheckInvestorForm"];
                        iDTSSysKVMsgHandler.OpenSM(investorID, strategyName, mode, StrategyVisible, strategyGUID, showCheckInvestorForm);
                        break;
                    }
                default:
                    break;
            }
        }


        /// <summary>
        /// 实现和DTS服务器传送过来的Login请求
        /// </summary>
        /// <param name="dzhdata"></param>
        private void ProcessLoginMsg(Dictionary<string, string> dzhdata)
        {
            // The strategy-list load and the small-strategy start-up are queued on a pool thread
            // before the account check, so they run alongside the login itself.
            ThreadPool.QueueUserWorkItem(new WaitCallback(CheckSmallStrategyStatus));
            log.Info("Process DZH Login Request");
            // Processing a login is the only place that ends the logged-out state set by LOGOUT.
            if (m_isLogout)
            {
                m_isLogout = false;
            }
            string password = "";
            string loginModel = "0";
            string investorType = "S";
            string counterPartyCode = "";
            if (dzhdata.ContainsKey("Pwd"))
            {
                password = dzhdata["Pwd"];
                // The password arrives encrypted and is decrypted before being passed on; without
                // a Pwd key, an empty password is used.
                password = AESHelper.DecryptDZHAccountCode(password);
            }

            if (dzhdata.ContainsKey("LoginModel"))
            {
                //0：正常代理交易 1：极速交易 2：风险管理
                loginModel = dzhdata["LoginModel"];
            }

            if (dzhdata.ContainsKey("InvestorType"))
            {
                //S：产品 A：内部账户
                investorType = dzhdata["InvestorType"];
            }


            if (dzhdata.ContainsKey("CounterPartyCode"))
            {
                //对手方交易员ID
                counterPartyCode = dzhdata["CounterPartyCode"];
            }

            // InvestorID is read without a check, so a login without it throws
            // KeyNotFoundException. Via ProcessDZHData that exception is caught and logged; via
            // ProcessCachedLoginRequest it reaches the caller. The array order is fixed: id,
            // password, login model, investor type, counterparty code.
            string[] param = { dzhdata["InvestorID"], password, loginModel, investorType, counterPartyCode };

            //设置SS状态
            iDTSSysKVMsgHandler.CheckLoginSSStatus();
            // CheckLoginSSStatus runs on the calling thread. The account check is posted to the UI
            // thread when the caller is on another thread, and then completes after this method
            // returns.
            if (m_controlBarForm.InvokeRequired)
            {
                m_controlBarForm.BeginInvoke(new EventHandler(
                    delegate(object a, EventArgs b)
                    {
                        iDTSSysKVMsgHandler.DZHCheckAccount(param);
                    }));
                return;
            }

            //验证/登录账户，设置闪电交易授权，自动下单环境
            iDTSSysKVMsgHandler.DZHCheckAccount(param);
        }

        /// <summary>
        /// 如果DTS服务器没有连接上，则把Login请求存储到本地缓存起来，等连接上DTS后再处理
        /// </summary>
        /// <param name="dzhdata"></param>
        private void SaveCachedLoginRequestIfUnConnected(Dictionary<string, string> dzhdata)
        {
            // Requests are stacked so that a burst of logins during a disconnect collapses to the
            // newest one when replayed.
            log.Info("Save Cached Login Request If DTS Server UnConnected");
            lock (m_LoginRequestStack)
            {
                m_LoginRequestStack.Push(dzhdata);
            }
            
        }

        /// <summary>
        /// Pops the newest request and discards all older ones under the stack lock, and returns
        /// null when nothing is cached. For example, logins L1, L2 and L3 pushed while disconnected
        /// yield L3 and leave the stack empty.
        /// </summary>
        private Dictionary<string, string> GetLastCachedLoginRequest()
        {
            Dictionary<string, string> dzhDataLast=null;
            lock (m_LoginRequestStack)
            {
                if (m_LoginRequestStack.Count > 0)
                {
                    dzhDataLast = m_LoginRequestStack.Pop();
                    m_LoginRequestStack.Clear();
                }
            }

            return dzhDataLast;
        }

        /// <summary>
        /// 当和DTS服务器连接上时，处理以前未处理的登录请求
        /// </summary>
        public void ProcessCachedLoginRequest()
        {
            Dictionary<string, string> dzhDataLast=GetLastCachedLoginRequest();
            if (dzhDataLast == null)
            {
                return;
            }

            // The request has already left the cache, so if the connection dropped again in the
            // meantime, the request is not kept for a later retry.
            if (CallBackClass.CheckIsDTSServerConnected())
            {
                //connected
                ProcessLoginMsg(dzhDataLast);
            }
        }


        /// <summary>
        /// 处理和软件关联的SS传送过来的请求
        /// </summary>
        /// <param name="dzhdata"></param>
        /// <param name="strdzhdata"></param>
        /// <param name="isShowMessageBox"></param>
        public void ProcessEventByStrategy(Dictionary<string, string> dzhdata, string strdzhdata, bool isShowMessageBox)
        {
            // Routes a message to a named strategy, or to the common strategy when StrategyName is
            // absent. Start sends the message at once, and NotExist also reaches the send step,
            // which logs the missing mapping. Stop with isShowMessageBox queues the message for
            // ProcCachedDZHMsgThread, while Stop without it drops the message.
            if (m_isLogout)
            {
                log.InfoFormat("当前是登出状态，不响应下单请求");
                //当前处于登出状态，忽略下单请求
                return;
            }
            //Get strategyName
            string strategyName = m_commonSname;
            if (dzhdata.ContainsKey("StrategyName"))
            {
                strategyName = dzhdata["StrategyName"];
            }

            //处理
            StrategyStatus strategyStatus = CheckSSStatusByStrategyName(strategyName, dzhdata, isShowMessageBox);
            //如果策略没有起来的话，缓存起消息，并且创建一个线程来专门处理该msg
            if (strategyStatus == StrategyStatus.Stop)
            {
                if (isShowMessageBox)
                {
                    log.Info("缓存了请求，启动线程处理");
                    // The pool thread unpacks this three-element array in the same order: name,
                    // parsed dictionary, raw text.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ProcCachedDZHMsgThread), new object[] { strategyName, dzhdata,strdzhdata });
                }
                return;
            }

            ProcessEventByStrategy_Sub(strategyName, strdzhdata);
        }

        /// <summary>
        /// 当SS相关的等策略起来后，再具体的处理策略里发来的消息
        /// </summary>
        /// <param name="strategyName"></param>
        /// <param name="strdzhdata"></param>
        private void ProcessEventByStrategy_Sub(string strategyName,string strdzhdata)
        {
            // The entry is read under the map lock, but the Lua function is called after the lock
            // is released, so a slow callback does not block other users of the map.
            KVDataInfo kvdata = null;
            lock (m_strategyNamePSVMapping)
            {
                if (m_strategyNamePSVMapping.ContainsKey(strategyName))
                {
                    //赋值当前DTSSS的状态
                    kvdata = m_strategyNamePSVMapping[strategyName];
                }
                else
                {
                    log.InfoFormat("未找到策略名为:'{0}'的策略",strategyName);
                    return;
                }
            }
            SendInfo2Strategy(kvdata, strdzhdata);
        }

        /// <summary>
        /// 处理因为策略没起来等被缓存起来的消息，轮询等待策略起来，并且超过5分钟后，抛弃该消息
        /// </summary>
        /// <param name="obj"></param>
        private void ProcCachedDZHMsgThread(object obj)
        {
            // Polls the strategy status every 800 ms without prompting and sends the message once
            // the status is Start or NotExist. The elapsed-time check follows the sleep, so a
            // strategy that never starts gets roughly 375 attempts before the message is dropped
            // after 300 seconds.
            DateTime startDateTime = DateTime.Now;
            // The argument must be the three-element object array queued by
            // ProcessEventByStrategy.
            string strategyName= ((obj as object[])[0]).ToString();
            Dictionary<string, string> dzhdata = (obj as object[])[1] as Dictionary<String, string>;
            string dzhData = ((obj as object[])[2]).ToString();
            do
            {
                StrategyStatus straStatus=CheckSSStatusByStrategyName(strategyName, dzhdata, false);
                switch (straStatus)
                {
                    case StrategyStatus.Start:
                    case StrategyStatus.NotExist:
                        ProcessEventByStrategy_Sub(strategyName, dzhData);
                        return;
                    default:
                        Thread.Sleep(800);
                        break;
                }
                TimeSpan ts = DateTime.Now - startDateTime;
                if (ts.TotalSeconds > 300)
                {
                    log.InfoFormat("处理缓存请求超时,策略:{0},data:{1}", strategyName, dzhData);
                    return;
                }
            } while (true);
        }


        /// <summary>
        /// Quotes a value so that a Windows command-line parser reads it back as one argument. A
        /// non-empty value without whitespace or double quotes is returned unchanged. Otherwise the
        /// value is wrapped in double quotes; backslashes are counted and emitted only once the
        /// next character is known. For example, a b with a trailing backslash becomes the quoted a
        /// b followed by two backslashes, and an empty string becomes a pair of double quotes.
        /// </summary>
        private static string QuoteArgument(string arg)
        {
            if (arg.Length > 0 && arg.IndexOfAny(new char[] { ' ', '\t', '\n', '\v', '"' }) < 0)
            {
                return arg;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append('"');
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Before a double quote, the pending backslashes are doubled and one escaping
                    // backslash is added. For example, two backslashes followed by a quote emit
                    // five backslashes and then the quote, which the parser reads back as two
                    // literal backslashes and a literal quote.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Backslashes that are not followed by a quote are literal to the parser, so
                    // they are copied unchanged.
                    sb.Append('\\', backslashes);
                }
                sb.Append(c);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so the closing quote added next stays a delimiter;
            // for example, one trailing backslash becomes two.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Lists the system commands still answered after LOGOUT. The argument must already be
        /// upper case, as ProcessEventByVELRITOR passes it.
        /// </summary>
        private bool IsCanResponse(string response)
        {
            if (response == "LOGIN"	||
                response == "GETDTSCONNECTIONSTATUS"||
                response == "EXITDTS")
            {
                return true;
            }
            return false;
        }

        #region 取系统持久化数据

        #endregion

        #region 内存缓存的参数管理
        
        /// <summary>
        /// Returns true only when the name is mapped, the strategy's system data handler exists and
        /// the entry is initialised. Otherwise it queues a five-element prompt with empty ids, so
        /// choosing Retry passes empty ids to ControlSS.
        /// </summary>
        private bool IsSSSMOpen(string smguid, Dictionary<string, string> dzhdata)
        {
            if (!dzhdata.ContainsKey("StrategyName"))
            {
                log.Info("当前消息没有策略名字段!");
                return false;
            }

            string strategyName = dzhdata["StrategyName"];
            String message =  String.Format("当前策略'{0}'的状态未知,未能完成该操作,选择'是'则启动策略,并请稍后重试!", strategyName == m_commonSname ? "公共策略" : strategyName);
            lock (m_strategyNamePSVMapping)
            {
                if (!m_strategyNamePSVMapping.ContainsKey(strategyName)
                    || SMGui.BaseForm.GetSystemDataHandler(smguid) == null
                    || m_strategyNamePSVMapping[strategyName].isInitialed == false)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ShowMessageBox), new string[] { strategyName, message,"","","" });
                    log.Info("m_strategyNamePSVMapping 未找到策略名，"+message);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Accepts a message only if its environment id equals CallBackClass.SystemID. Both key
        /// spellings are checked, and EnvirmentID wins when both are present; for example,
        /// EnvironmentID=1 together with EnvirmentID=2 is compared as 2.
        /// </summary>
        private bool CheckIsMineMessage(Dictionary<string, string> dzhdata)
        {
            if (!dzhdata.ContainsKey("EnvironmentID") && !dzhdata.ContainsKey("EnvirmentID"))
            {
                log.InfoFormat("当前消息中不包含EnvironmentID!");
                return false;
            }

            string envirmentID = "";
            if (dzhdata.ContainsKey("EnvironmentID"))
            {
                envirmentID = dzhdata["EnvironmentID"];
            }
            if (dzhdata.ContainsKey("EnvirmentID"))
            {
                //为了兼容大智慧交易客户端独立下单组件
                envirmentID = dzhdata["EnvirmentID"];
            }

            if (envirmentID != CallBackClass.SystemID)
            {
                log.InfoFormat("当前消息不是当前环境的消息!当前环境ID为:{0},消息环境为:{1}", CallBackClass.SystemID, envirmentID);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds and sends one put request synchronously and returns the response text, or an
        /// empty string while the process is closing. The payload is URL-encoded with the system
        /// default code page first; for a StrategyList reply, that encoded text is then
        /// Base64-encoded, so the two encodings are layered in that order.
        /// </summary>
        public string SendData2DZH(Dictionary<string, string> message,string data)
        {
            if (CallBackClass.DTSIsClosing)
            {
                return "";
            }
            data = HttpUtility.UrlEncode(data, Encoding.Default);

            string strReq = "";
            if (message != null && message.ContainsKey("MessageType")
                && message["MessageType"] == "StrategyList")
            {
                byte[] bytes = Encoding.Default.GetBytes(data);
                strReq = Convert.ToBase64String(bytes);

                strReq = string.Format(m_DTS2DZH_BASE64, strReq);
            }
            else
            {
                strReq = string.Format(m_DTS2DZH, data);
            }

            string recv = string.Empty;
            DZHDataManager.GetInstance().SyncReqData(strReq, out recv);

            return recv;
        }

        /// <summary>
        /// 把大智慧发给DTS的消息加工成Dictionary
        /// </summary>
        /// <param name="parameters"></param>
        private Dictionary<string, string> SpliteDZHParams(string parameters)
        {
            // The raw data is split on commas, and the first segment that begins with ["PARAM"],
            // compared in any case, is parsed. That segment therefore ends at the next comma in
            // the raw text. Returns null when no segment matches.
            string[] strs = parameters.Split(',');

            foreach (string s in strs)
            {
                if (s.ToUpper().StartsWith("[\"PARAM\"]"))
                {
                    return SpliteDZHParams_sub(s);
                }
            }

            return null;
        }

        /// <summary>
        /// 把大智慧发给DTS的消息加工成Dictionary
        /// </summary>
        /// <param name="parameters"></param>
        private Dictionary<string, string> SpliteDZHParams_sub(string parameters)
        {
            // Splitting on =, { and } and dropping empty pieces leaves the encoded parameters as
            // the second piece. For example, ["param"]={MessageType%3dLOGIN%26EnvironmentID%3d7}
            // gives a second piece that decodes to MessageType=LOGIN&EnvironmentID=7, which yields
            // two entries.
            string[] strs = parameters.Split(new char[] { '=', '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> param = new Dictionary<string, string>();

            if (strs.Length >= 2)
            {
                string[] strQuestList =
                    HttpUtility.UrlDecode(strs[1], Encoding.Default).Split('&');
                char[] chartDelimiter = new char[] { '=' };
                foreach (string strQuest in strQuestList)
                {
                    // Splitting on the first = only keeps any further = signs inside the value.
                    // Pairs without an = are skipped, and a repeated name makes Add throw, which
                    // ProcessDZHData catches.
                    string[] strNameValue =
                        strQuest.Split(chartDelimiter, 2);
                    if (strNameValue.Length == 2)
                    {
                        param.Add(strNameValue[0], strNameValue[1]);
                    }
                }
            }

            return param;
        }

        /// <summary>
        /// Sends a UTF-16 string to the control bar window as WM_COPYDATA. msgID travels in dwData,
        /// and cbData is the byte length without a terminator; for example, abc gives 6.
        /// SendMessage returns only after the target window has handled the message, which is why
        /// the unmanaged buffer is freed only after the call.
        /// </summary>
        private void SendMsg2ControlBar(int msgID, string strSend)
        {
            IntPtr ptrSend = Marshal.StringToHGlobalUni(strSend);
            SystemFile.MethodFormCppDll.COPYDATASTRUCT cdsend;
            cdsend.dwData = (IntPtr)msgID;
            cdsend.cbData = (strSend.Length * 2);
            cdsend.lpData = ptrSend;

            log.Debug("dwData:" + cdsend.dwData + " cbData:" + cdsend.cbData + " lpData:" + cdsend.lpData + " ph: " + CallBackClass.MainControlFormHanlde);

            SystemFile.MethodFormCppDll.SendMessage(CallBackClass.MainControlFormHanlde, WM_COPYDATA, 0, ref cdsend);
            Marshal.FreeHGlobal(ptrSend);
        }

        /// <summary>
        /// Joins the pairs as name=value separated by &amp; in dictionary enumeration order,
        /// without encoding individual values. The whole string then goes to SendData2DZH, whose
        /// response is discarded. For example, MessageType=StrategyStatus, EnvironmentID=7,
        /// Status=1 gives MessageType=StrategyStatus&amp;EnvironmentID=7&amp;Status=1.
        /// </summary>
        public void OnSendDataToDzh(Dictionary<string, string> message)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in message)
            {
                if (sb.Length > 0)
                {
                    sb.Append("&");
                }
                sb.AppendFormat("{0}={1}", kv.Key, kv.Value);
            }
            log.Debug(sb.ToString());
            SendData2DZH(message, sb.ToString());
        }

        public void OnSendDataToStrategy(Dictionary<string, string> message)
        {
        }

        #endregion Process Message

        #region Interactions
        /// <summary>
        /// 把大智慧发来的消息转发给策略
        /// </summary>
        /// <param name="kvdata"></param>
        /// <param name="data"></param>
        public void SendInfo2Strategy(KVDataInfo kvdata, string data)
        {
            // Without a Lua VM the message cannot be delivered. Only message text containing
            // submitorder, compared in any case, produces an OK-only prompt, and the message is
            // dropped either way.
            if (kvdata.luaTools == null)
            {
                log.Info("kvdata.luaTools is null");
                if (!string.IsNullOrEmpty(data) && data.ToLower().IndexOf("submitorder") >= 0)
                {
                    String message = String.Format("策略'{0}'正在准备中，请稍后重试！",kvdata.strategyName);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ShowMessageBox), new string[] { kvdata.strategyName, message });
                }
                return;
            }
            LuaTools tools = kvdata.luaTools;
            string func = kvdata.luaCallBackFunction;
            string strategyName=kvdata.strategyName;
            // The whole raw message text is URL-decoded and passed as the single argument to the
            // Lua function named in the entry.
            data = HttpUtility.UrlDecode(data, Encoding.Default);
            log.InfoFormat("SendInfo2Strategy:{0}", data);
            tools.ExecuteFunction(func, new Object[] { data });
        }
        
        //如果DZH会话的对应的DTS策略已经起来了，则把消息发给策略，否则把消息发送给设控中心，设控中心将启动策略，并且在好了之后再调用拿一句
        private StrategyStatus CheckSSStatusByStrategyName(string strategyName, Dictionary<string, string> dzhdata,bool isShowMessageBox)
        {

            // Decides whether a strategy can take a message now. A mapped but uninitialised entry
            // gives Start for LocalHostSM and Stop otherwise. A mapped, initialised entry gives
            // Start for LocalHostSM; for other modes, the SsStatusDic entry decides, where status
            // 1 gives Start and any other value or no entry gives Stop. An unmapped name gives
            // Stop for the common strategy and NotExist otherwise. Stops for mapped strategies
            // queue a Retry/Cancel prompt when isShowMessageBox is true, except for the common
            // strategy's fund and position queries.
            string messageType = "";
            if (dzhdata.ContainsKey("MessageType"))
            {
                messageType = dzhdata["MessageType"];
            }

            // The ids are copied out under the map lock, so the status dictionary is checked after
            // that lock is released and this method never holds both locks at once.
            CallBackClass.PSV psv=new CallBackClass.PSV();
            lock (m_strategyNamePSVMapping)
            {
                //如果策略是未初始化，则把消息发给设控中心，设控中心将启动策略，并且在好了之后再调用拿一句
                if (m_strategyNamePSVMapping.ContainsKey(strategyName))
                {
                    psv.portfolioID = m_strategyNamePSVMapping[strategyName].portfolioID;
                    psv.strategyID = m_strategyNamePSVMapping[strategyName].strategyID;
                    psv.versionID = m_strategyNamePSVMapping[strategyName].versionID;
                    if (!m_strategyNamePSVMapping[strategyName].isInitialed)
                    {
                        if (m_strategyNamePSVMapping[strategyName].clientMode == ClientMode.LocalHostSM)
                        {
                            return StrategyStatus.Start;
                        }
                        log.InfoFormat("当前策略'{0}'尚未初始化完成,未能完成当前请求'{1}',并请稍后重试!", strategyName == m_commonSname ? "公共策略" : strategyName,messageType);
                        log.DebugFormat("参数isShowMessageBox，{0}",isShowMessageBox);
                        String message = String.Format("策略'{0}'正在准备中，请稍后重试！", strategyName);
                        if (!IsCommonSSFundPositionMsg(strategyName, messageType))
                        {
                            if(isShowMessageBox)
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ShowMessageBox), new string[] { strategyName, message ,psv.portfolioID,psv.strategyID,psv.versionID});
                        }
                        return StrategyStatus.Stop;
                    }

                    psv.portfolioID = m_strategyNamePSVMapping[strategyName].portfolioID;
                    psv.strategyID = m_strategyNamePSVMapping[strategyName].strategyID;
                    psv.versionID = m_strategyNamePSVMapping[strategyName].versionID;

                    if (m_strategyNamePSVMapping[strategyName].clientMode == ClientMode.LocalHostSM)
                    {
                        return StrategyStatus.Start;
                    }
                }
                else
                {
                    if(strategyName == m_commonSname)
                    {
                        log.Info("公共策略没起来，忽略查询资金和持仓信息");
                        return StrategyStatus.Stop;
                    }
                    log.InfoFormat("没有找到策略'{0}',未能完成当前请求'{1}',并请稍后重试!", strategyName == m_commonSname ? "公共策略" : strategyName, messageType);
                    return StrategyStatus.NotExist;
                    
                }
            }

            
            lock (CallBackClass.SsStatusDic)
            {
                if (CallBackClass.SsStatusDic.ContainsKey(psv))
                {
                    // Only status 1 counts as running; status 2 and any other value differ only in
                    // the log text.
                    if (CallBackClass.SsStatusDic[psv].SsStatus == 1)
                    {
                        return StrategyStatus.Start;
                    }
                    else if (CallBackClass.SsStatusDic[psv].SsStatus == 2)
                    {
                        log.InfoFormat("当前策略'{0}'状态为停止状态,未能完成当前请求'{1}',PID:'{2}' SID:'{3}' VID:'{4}'",
                            strategyName == m_commonSname ? "公共策略" : strategyName, messageType,
                            psv.portfolioID, psv.strategyID, psv.versionID);
                    }
                    else
                    {
                        log.InfoFormat("当前策略'{0}'状态为未知状态,未能完成当前请求'{1}',PID:'{2}' SID:'{3}' VID:'{4}'",
                            strategyName == m_commonSname ? "公共策略" : strategyName, messageType,
                            psv.portfolioID, psv.strategyID, psv.versionID);
                    }
                    string mess = String.Format("策略'{0}'正在准备中，请稍后重试！", strategyName);
                    if (!IsCommonSSFundPositionMsg(strategyName, messageType))
                    {
                        if (isShowMessageBox)
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ShowMessageBox), new string[] { strategyName, mess, psv.portfolioID, psv.strategyID, psv.versionID });
                    }
                    return StrategyStatus.Stop;
                }
                else
                {
                    log.InfoFormat("当前策略'{0}'的状态未知,未能完成当前请求'{1}',PID:'{2}' SID:'{3}' VID:'{4}'",
                            strategyName == m_commonSname ? "公共策略" : strategyName,messageType,
                            psv.portfolioID, psv.strategyID, psv.versionID);
                    
                    string mess = String.Format("策略'{0}'正在准备中，请稍后重试！", strategyName);
                    if (!IsCommonSSFundPositionMsg(strategyName, messageType))
                    {
                        if (isShowMessageBox)
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ShowMessageBox), new string[] { strategyName, mess, psv.portfolioID, psv.strategyID, psv.versionID});
                    }
                    return StrategyStatus.Stop;
                }
            }
        }

        /// <summary>
        /// Returns true only for the common strategy when the lowercased type contains one of the
        /// listed query names, so a longer type such as GetFundInfoEx also matches. These queries
        /// fail quietly instead of prompting the user.
        /// </summary>
        private bool IsCommonSSFundPositionMsg(string strategyName,string messageType)
        {
            if (strategyName == m_commonSname)
            {
                string msgType = messageType.ToLower();
                if (msgType.IndexOf("getfundinfo") >= 0
                    || msgType.IndexOf("getpositioninfo") >= 0
                    || msgType.IndexOf("gethisdzhmessage") >= 0
                    || msgType.IndexOf("getmarginpos") >= 0
                    || msgType.IndexOf("getcreditaccount") >= 0
                    || msgType.IndexOf("getmargintarget") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive substring test for submitorder in the message type.
        /// </summary>
        private bool IsSendOrderMsg(string messageType)
        {
            string msgType = messageType.ToLower();
            if (msgType.IndexOf("SubmitOrder".ToLower()) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 在外部启动ss后，不能再MoniterOut中判断ss是否已经起来了，不然会出现两个小窗口
        /// </summary>
        /// <param name="obj"></param>
        private void ShowMessageBox(Object obj)
        {
            // Runs on the thread-pool thread queued by the status checks, and the dialog uses
            // DefaultDesktopOnly instead of an owner window.
            UIThreadShowMessageBox(obj);
        }
        private delegate void ShowMessageBoxHandle(Object obj);

        /// <summary>
        /// The length of the argument picks the dialog. Five elements give Retry/Cancel, where
        /// Retry asks ControlSS to start the strategy with the portfolio, strategy and version ids
        /// in elements 2 to 4. Two elements give an OK-only notice, and any other length shows
        /// nothing.
        /// </summary>
        private void UIThreadShowMessageBox(Object obj)
        {
            string strategyName = "";
            string message = "";
            string[] strs = obj as string[];
            if (strs.Length == 5)
            {
                strategyName = strs[0];
                message = strs[1];
                string strPortfolioID = strs[2];
                string strStrategyID = strs[3];
                string strVersionID = strs[4];

                log.InfoFormat("MessageBox.Show, message:{0}, strategyName:{1}",message,strategyName);
                DialogResult dResult = BaseMessageBox.Show(message, CommonClass.DtsMsgTitle, MessageBoxButtons.RetryCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                if (dResult == DialogResult.Retry)
                {
                    CallBackClass.ControlSS(SSEnum.Start, strPortfolioID, strStrategyID, strVersionID);
                }
            }
            else if (strs.Length == 2)
            {
                strategyName = strs[0];
                message = strs[1];

                log.InfoFormat("MessageBox.Show, message:{0}, strategyName:{1}", message, strategyName);
                BaseMessageBox.Show(message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }
        #endregion  方法集合

        #region 消息的产生和发送
        /// <summary>
        /// 在初始化后发送给DZH和ControlBar系统是否能正常工作
        /// </summary>
        /// <param name="status"></param>
        public void SendEnvironmentInfo(string status)
        {
            // The status is passed through as given. EnvironmentID is the same SystemID that
            // CheckIsMineMessage requires on incoming messages.
            Dictionary<string, string> message = new Dictionary<string, string>();
            message["MessageType"] = "EnvironmentInfo";
            message["EnvironmentID"] = CallBackClass.SystemID;
            message["EnvironmentName"] = CallBackClass.HostName;
            message["EnvironmentType"] = CallBackClass.EnvironmentType;
            message["Status"] = status;
            OnSendDataToDzh(message);
        }

        /// <summary>
        /// 在初始化后发送给DZH和ControlBar系统是否能正常工作
        /// </summary>
        /// <param name="strategyName"></param>
        /// <param name="status"></param>
        public void SendKVConnectStatus(string strategyName, string status)
        {
            // The strategy name is sent under the key StrategeName exactly as spelled here, unlike
            // the StrategyName key used in other replies, so renaming the key changes the message
            // format.
            Dictionary<string, string> message = new Dictionary<string, string>();
            message["MessageType"] = "KVConnectStatus";
            message["EnvironmentID"] = CallBackClass.SystemID;
            message["StrategeName"] = strategyName;
            message["Status"] = status;
            OnSendDataToDzh(message);
        }

        /// <summary>
        /// 初始化策略的工作
        /// </summary>
        /// <param name="smguid"></param>
        /// <param name="callBackFunctionName"></param>
        /// <param name="luatools"></param>
        public void InitDZHOrderChannel(string smguid, string callBackFunctionName, LuaTools luatools)
        {
            //初始化控盘中心CommonSname
            InitCommonSid();
            // Registers a strategy when it opens its order channel, but only when its system data
            // handler reports IsDzhSm "2". Registration marks the entry initialised and stores the
            // Lua VM and callback, which lets CheckSSStatusByStrategyName report Start and lets
            // SendInfo2Strategy deliver. A new entry gets BackgroundRunVM, while an existing
            // LocalHostSM entry keeps its mode.
            string strategyName = SMGui.BaseForm.GetSystemDataHandler(smguid).StrategyName;
            if (SMGui.BaseForm.GetSystemDataHandler(smguid).IsDzhSm != "2")
            {
                log.InfoFormat("策略{0}不是从大智慧闪电交易模式打开",strategyName);
                return;
            }

            lock (m_strategyNamePSVMapping)
            {
                if (!m_strategyNamePSVMapping.ContainsKey(strategyName))
                {
                    KVDataInfo kvdata = new KVDataInfo();
                    kvdata.portfolioID = SMGui.BaseForm.GetSystemDataHandler(smguid).PortfolioID;
                    kvdata.strategyID = SMGui.BaseForm.GetSystemDataHandler(smguid).StrategyID;
                    kvdata.strategyName = strategyName;
                    kvdata.versionID = SMGui.BaseForm.GetSystemDataHandler(smguid).VersionID;
                    kvdata.guid = smguid;
                    kvdata.luaCallBackFunction = callBackFunctionName;
                    kvdata.isInitialed = true;
                    kvdata.luaTools = luatools;
                    kvdata.dzhRunVELRITOR = "2";//大智慧捆绑交易
                    kvdata.clientMode = LuaFrameWork.ClientMode.BackgroundRunVM;
                    m_strategyNamePSVMapping[strategyName] = kvdata;
                }
                else
                {
                    KVDataInfo kvdata = m_strategyNamePSVMapping[strategyName];
                    kvdata.portfolioID = SMGui.BaseForm.GetSystemDataHandler(smguid).PortfolioID;
                    kvdata.strategyID = SMGui.BaseForm.GetSystemDataHandler(smguid).StrategyID;
                    kvdata.strategyName = strategyName;
                    kvdata.versionID = SMGui.BaseForm.GetSystemDataHandler(smguid).VersionID;
                    kvdata.guid = smguid;
                    kvdata.luaCallBackFunction = callBackFunctionName;
                    kvdata.isInitialed = true;
                    kvdata.luaTools = luatools;
                    kvdata.dzhRunVELRITOR = "2";//大智慧捆绑交易
                    if (kvdata.clientMode != LuaFrameWork.ClientMode.LocalHostSM)
                    { 
                        kvdata.clientMode = LuaFrameWork.ClientMode.BackgroundRunVM;
                    }
                    m_strategyNamePSVMapping[strategyName] = kvdata;
                }
            }
            log.InfoFormat("策略'{0}',初始化完成!", strategyName);
            //发送KV初始化的信息
            SendKVConnectStatus(SMGui.BaseForm.GetSystemDataHandler(smguid).StrategyName, "1");
        }

        /// <summary>
        /// Loads the common strategy name from Data\CommonConfig\CommonConfig.xml under the startup
        /// folder. While the name is still empty, the file is read again on each call, so a missing
        /// file or missing SendOrderStrategyName node leaves the name empty and is retried on the
        /// next call.
        /// </summary>
        private void InitCommonSid()
        {
            if (m_commonSname == "" && System.IO.File.Exists(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml"))
            {
                log.Info("InitCommonSid");
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Application.StartupPath + "\\Data\\CommonConfig\\CommonConfig.xml");
                XmlNode node = null;
                node = xmldoc.SelectSingleNode("CommonConfig/SendOrderStrategyName");
                if (node != null)
                {
                    m_commonSname = node.InnerText;
                }
            }
        }

        /// <summary>
        /// 在开启心跳线程是轮询发送DTS连接状态给大智慧客户端
        /// </summary>
        public void SendDTSConnectionStatus()
        {

            // ServerStatus is "1" only when all three connection flags are true, and "0"
            // otherwise.
            m_DTSConnectionStatus = CallBackClass.IsConnectState
                 && (CallBackClass.IsConnectSCS)
                 && CallBackClass.IsConnectSSL ? "1" : "0";
            Dictionary<string, string> message = new Dictionary<string, string>();
            message["MessageType"] = "DTSConnectionStatus";
            message["EnvironmentID"] = CallBackClass.SystemID;
            message["ServerStatus"] = m_DTSConnectionStatus;

            // The heartbeat time records when a status reply was last sent.
            m_HeartbeatTime = DateTime.Now;

            OnSendDataToDzh(message);
        }

        /// <summary>
        /// 查询策略状态，如果返回2才允许转发消息给策略
        /// </summary>
        /// <param name="strategyName"></param>
        private void SendStrategyStatus(string strategyName)
        {
            // Replies only for mapped names. LocalHostSM strategies always report 1 and also
            // resend KVConnectStatus 1; other strategies report their stored status value as text.
            if (string.IsNullOrEmpty(strategyName))
            {
                return;
            }
            lock (m_strategyNamePSVMapping)
            {
                if (m_strategyNamePSVMapping.ContainsKey(strategyName))
                {
                    Dictionary<string, string> message = new Dictionary<string, string>();
                    message["MessageType"] = "StrategyStatus";
                    message["EnvironmentID"] = CallBackClass.SystemID;
                    message["StrategyName"] = strategyName;
                    //1 表示自动下单运行中  2：表示下单策略未运行或不存在
                    //开启了trumpet插件，启动的策略将在服务进程中运行，在dzh上显示为策略正在运行中，此时取消挂起状态的功能。
                    string status = m_strategyNamePSVMapping[strategyName].status.ToString();
                    if(m_strategyNamePSVMapping[strategyName].clientMode == LuaFrameWork.ClientMode.LocalHostSM)
                    {
                        status = "1";
                    }
                    message["Status"] = status;
                    OnSendDataToDzh(message);

                    if (m_strategyNamePSVMapping[strategyName].clientMode == LuaFrameWork.ClientMode.LocalHostSM)
                    {
                        //发送KV初始化的信息
                        SendKVConnectStatus(strategyName, "1");
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否是大智慧交易终端模式
        /// </summary>
        public bool IsDZHLightTradeMode(string opensmMode)
        {
            // True only when the main window handle still refers to a window and the open mode is
            // "1".
            if (!SystemFile.MethodFormCppDll.IsWindow(CallBackClass.DZHMainFormHandle) || (opensmMode != "1"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 从PSVMapping移除数据
        /// </summary>
        /// <param name="strategyName"></param>
        public void RemoveInfoFromPSVMapping(string strategyName)
        {
            // Removing an unmapped name does nothing. Later messages for a removed name get
            // NotExist, or Stop if the name is the common strategy.
            lock (m_strategyNamePSVMapping)
            {
                if (m_strategyNamePSVMapping.ContainsKey(strategyName))
                {
                    m_strategyNamePSVMapping.Remove(strategyName);
                }
            }
        }

        /// <summary>
        /// 初始化DTSSmallVM，把服务器端的策略信息加载到本地内存
        /// </summary>
        /// <param name="userID"></param>
        public int InitSendOrderStrategyAll(string userID)
        {
            log.Info("start InitSendOrderStrategyAll");
            // Loads the list only while the map holds at most one entry, such as just the common
            // strategy, and returns the count seen before loading. For example, a count of 0 or 1
            // triggers a load, while a count of 5 skips it and returns 5.
            lock (m_lock4InitSendOrderStrategyList)
            {
                int count = 0;
                count = GetInstance().StrategyNamePSVMapping.Count;
                if (count <= 1)
                {
                    GetInstance().InitSendOrderStrategyList(userID);
                }
                return count;
            }
        }

        /// <summary>
        /// 检测小的策略是否正常
        /// </summary>
        /// <param name="obj"></param>
        private void CheckSmallStrategyStatus(object obj)
        {
            // Runs on a pool thread after each processed login. It loads the strategy list if
            // needed, snapshots the map, and starts every strategy that is not LocalHostSM. It
            // then queues PrepareStrategyListMsg with the same snapshot and polls SsStatusDic
            // until every started strategy reports status 1.
            log.Info("start CheckSmallStrategyStatus");

            InitSendOrderStrategyAll(CallBackClass.OwnerID);

            //从DTS服务器取得账户下的所有策略
            //加线程安全
            List<KVDataInfo> pids = new List<KVDataInfo>();
            // The copy lets the start and poll loops run without holding the map lock.
            lock (GetInstance().StrategyNamePSVMapping)
            {
                pids.AddRange(GetInstance().StrategyNamePSVMapping.Values);
            }

            //启动小策略
            foreach (KVDataInfo item in pids)
            {
                if (item.clientMode != ClientMode.LocalHostSM)
                {
                    CallBackClass.ControlSS(SSEnum.Start, item.portfolioID, item.strategyID, item.versionID,CallBackClass.OwnerID);
                    log.InfoFormat("Start small vm strategy pName:{0} pid:{1} sid:{2} vid:{3}",
                        item.strategyName, item.portfolioID, item.strategyID, item.versionID);
                }
            }

            //order by client process
            int time = 0;
            ThreadPool.QueueUserWorkItem(new WaitCallback(iDTSSysKVMsgHandler.PrepareStrategyListMsg), pids);

            //检测小策略是否启动成功
            bool isSuccess = false;
            CallBackClass.PSV _psv = new CallBackClass.PSV();
            // Makes four passes, with time running from 0 to 3, and sleeps one second after every
            // failed pass. If the strategies never report running, the method gives up after about
            // four seconds and only logs the end.
            for (; time <= 3; time++)
            {
                isSuccess = true;
                foreach (KVDataInfo item in pids)
                {
                    if (item.clientMode != ClientMode.LocalHostSM)
                    {
                        _psv.portfolioID = item.portfolioID;
                        _psv.strategyID = item.strategyID;
                        _psv.versionID = item.versionID;
                        lock (CallBackClass.SsStatusDic)
                        {
                            if (CallBackClass.SsStatusDic.ContainsKey(_psv))
                            {
                                // A strategy with no status entry yet also counts as not started.
                                if (CallBackClass.SsStatusDic[_psv].SsStatus != 1)
                                {
                                    isSuccess = false;
                                }
                            }
                            else
                            {
                                log.InfoFormat("not started,p:{0},s:{1},v:{2}", _psv.portfolioID, _psv.strategyID, _psv.versionID);
                                isSuccess = false;
                            }
                        }
                    }
                }
                if (isSuccess)
                {
                    log.Info("all small strategy start success !");
                    break;
                }
                //如果没有启动成功则延时1秒后继续
                Thread.Sleep(1000);
            }
            log.Info("CheckSmallStrategyStatus end ! ");
        }

        /// <summary>
        /// 初始化DTSSmallVM，把服务器端的策略信息加载到本地内存
        /// </summary>
        /// <param name="userID"></param>
        public void InitSendOrderStrategyList(string userID)
        { 
            // Builds the strategy map from server data. Settings 13 and 22 supply the strategy
            // entries, the common strategy is added, the web service returns ids for those names,
            // and local XML entries are applied last.
            log.Info("start InitSendOrderStrategyList");
            // Creates the service client for the configured URL on first use.
            if (WebServices4SM.Instance[CallBackClass.WebServiceURL] == null)
            {
                WebServices4SM.Instance.AddServicesInstance(CallBackClass.WebServiceURL);
            }
            string strUseOnlineStrategyList = "";
            string strUseOnlineIndex = "";
            // A failing settings call is only logged, and any value read before the failure is
            // kept.
            try
            {
                //获取配置，13,22号配置
                strUseOnlineStrategyList = WebServices4SM.Instance[CallBackClass.WebServiceURL].GetWebSettings("13").Trim();
                strUseOnlineIndex = WebServices4SM.Instance[CallBackClass.WebServiceURL].GetWebSettings("22").Trim();
            }
            catch (Exception ee)
            { 
                log.Debug(ee);
            }
            // Setting 22 is appended to setting 13 with exactly one comma between them. For
            // example, A|x, and B give A|x,B; A|x and B also give A|x,B; an empty setting 13 gives
            // just B.
            if (!string.IsNullOrEmpty(strUseOnlineIndex))
            {
                if (string.IsNullOrEmpty(strUseOnlineStrategyList))
                {
                    strUseOnlineStrategyList = strUseOnlineIndex;
                }
                else
                {
                    if (strUseOnlineStrategyList[strUseOnlineStrategyList.Length - 1] == ',')
                    {
                        strUseOnlineStrategyList = strUseOnlineStrategyList + strUseOnlineIndex;
                    }
                    else
                    {
                        strUseOnlineStrategyList = strUseOnlineStrategyList + "," + strUseOnlineIndex;
                    }
                }
            }
            if (string.IsNullOrEmpty(strUseOnlineStrategyList))
            {
                log.Info("未找到微策略列表的配置项!");
                return;
            }
            string[] strUseOnlineStrategys = strUseOnlineStrategyList.Split(',');
            log.InfoFormat("GetWebSettings(13), count:{0} ", strUseOnlineStrategys.Length);

            List<string> strategyNames = new List<string>();
            Dictionary<string, SendOrderStrategy> sendOrderStrategyMapping = new Dictionary<string, SendOrderStrategy>();
            string[] arr = null;
            foreach (string p in strUseOnlineStrategys)
            {
                SendOrderStrategy sos = new SendOrderStrategy();

                // Each entry has the form Name|Type|SendFlag|ClientMode|Visible, and the trailing
                // parts are optional. For example, Alpha|T1|0|LocalHostSM|1 gives name Alpha, type
                // T1, sending off, LocalHostSM mode and visible 1, while Beta alone gives name
                // Beta with sending on. An empty entry gives an empty name.
                arr = p.Split('|');
                if (arr.Length > 0)
                {
                    sos.StrategyName = arr[0];
                    strategyNames.Add(sos.StrategyName);
                }
                if (arr.Length > 1)
                {
                    sos.StrategyType = arr[1];
                }
                sos.IsSend2DZH = true;//默认发送消息给dzh
                if (arr.Length > 2)
                {
                    // Only "0" turns sending off; any other text keeps it on.
                    sos.IsSend2DZH = (arr[2] == "0" ? false : true) ;
                }
                if (arr.Length > 3)
                {
                    sos.ClientMode = arr[3];
                }
                if (arr.Length > 4)
                {
                    sos.StrategyVisible = arr[4];
                }
                // A repeated name keeps the settings of its last entry, but the name is added to
                // the request list once per occurrence.
                sendOrderStrategyMapping[sos.StrategyName] = sos;
            }


            //加进公共策略 
            SendOrderStrategy sosCommon = new SendOrderStrategy();
            // The common strategy is always requested, is never flagged for sending, and overrides
            // any configured entry with the same name.
            sosCommon.StrategyName = GetInstance().CommonSname;
            sosCommon.IsSend2DZH = false;
            sendOrderStrategyMapping[GetInstance().CommonSname] = sosCommon;
            strategyNames.Add(GetInstance().CommonSname);

            // A null result ends the load and leaves the map unchanged.
            DataSet dataSet = DTSTools.GetUserSmallVMSSByWebServices(strategyNames);

            if (dataSet == null)
            { 
                return;
            }
            string strategyName;
            KVDataInfo kvi;
            foreach (DataRow itemRow in dataSet.Tables[0].Rows)
            {
                strategyName = itemRow["StrategyName"].ToString();
                // Existing entries are updated in place, so a registered Lua VM, callback and
                // initialised flag survive the reload. New entries start uninitialised until
                // InitDZHOrderChannel runs for them.
                lock (GetInstance().StrategyNamePSVMapping)
                {
                    if (GetInstance().StrategyNamePSVMapping.ContainsKey(strategyName))
                    {
                        kvi = GetInstance().StrategyNamePSVMapping[strategyName];
                    }
                    else
                    {
                        kvi = new KVDataInfo();
                        kvi.isInitialed = false;
                    }
                    kvi.portfolioID = itemRow["PortfolioID_DTSServer"].ToString().Trim();
                    kvi.strategyID = itemRow["StrategyID_DTSServer"].ToString().Trim();
                    kvi.strategyName = strategyName;
                    kvi.versionID = itemRow["VersionID_DTSServer"].ToString().Trim();
                    kvi.strategyGUID = itemRow["StrategyGUID"].ToString().Trim();
                    kvi.strategyVersion = itemRow["StrategyVersion"].ToString().Trim();
                    kvi.dzhRunVELRITOR = "2";//大智慧捆绑交易
                    if (sendOrderStrategyMapping.ContainsKey(strategyName))
                    {
                        kvi.isSend2DZH = sendOrderStrategyMapping[strategyName].IsSend2DZH;
                        kvi.strategyType = sendOrderStrategyMapping[strategyName].StrategyType;
                        // Enum.IsDefined with a string checks member names, so the ClientMode part
                        // must be a name such as LocalHostSM. A number or unknown text leaves the
                        // mode unchanged.
                        if (Enum.IsDefined(typeof(ClientMode), sendOrderStrategyMapping[strategyName].ClientMode))
                        {
                            kvi.clientMode = (ClientMode)Enum.Parse(typeof(ClientMode), sendOrderStrategyMapping[strategyName].ClientMode);
                        }
                        kvi.strategyVisible = sendOrderStrategyMapping[strategyName].StrategyVisible;
                    }
                    //如果已经有客户端过来创建了对象，再覆盖时，保留对象
                    GetInstance().StrategyNamePSVMapping[strategyName] = kvi;
                }
            }

            //增加加载不在数据库中的本地配置
            List<KVDataInfo> localVmlua = GetLocalStrategyConfig();
            // Local entries replace whatever the map held for the same name, including an entry
            // loaded just above.
            if (localVmlua.Count > 0)
            {
                lock (GetInstance().StrategyNamePSVMapping)
                {
                    foreach (KVDataInfo item in localVmlua)
                    {
                        GetInstance().StrategyNamePSVMapping[item.strategyName] = item;
                    }
                }
            }

            // The data set is cleared and disposed only after all its rows have been copied into
            // the map.
            dataSet.Tables[0].Clear();
            dataSet.Tables[0].Dispose();
            dataSet.Clear();
            dataSet.Dispose();
        }

        /// <summary>
        /// 获取本地策略配置，为了让本地的smallvmss能接收消息，并且载入交易通道
        /// </summary>
        /// <returns></returns>
        private List<KVDataInfo> GetLocalStrategyConfig()
        {
            // Reads lua\system\VmluaSSList4DZH.xml under the startup folder. A missing file yields
            // an empty list, and a read error is logged and returns whatever entries were gathered
            // before it.
            List<KVDataInfo> result = new List<KVDataInfo>();
            string vmluaSSList4DZH = Application.StartupPath.ToString() + @"\lua\system\VmluaSSList4DZH.xml";
            if (File.Exists(vmluaSSList4DZH))
            {
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(vmluaSSList4DZH);
                    XmlNodeList nodelist = xmlDocument.SelectNodes("Strategys/Strategy");
                    if (nodelist == null) return result;
                    foreach (XmlNode node in nodelist)
                    {
                        // Defaults applied before the child nodes are read: empty name and type,
                        // sending off and visible "0".
                        KVDataInfo kvdata = new KVDataInfo();
                        kvdata.strategyName = "";
                        kvdata.strategyType = "";
                        kvdata.isSend2DZH = false;
                        kvdata.strategyVisible = "0";
                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            // Child node names match in any case. Inside the switch, continue
                            // moves on to the next child node, not to the next strategy.
                            switch (subNode.Name.ToLower())
                            {
                                case "strategyname":
                                    kvdata.strategyName = subNode.InnerText.Trim();
                                    if (string.IsNullOrEmpty(kvdata.strategyName))
                                    {
                                        continue;
                                    }
                                    // A strategy is added to the result when its name node is
                                    // read, and only if that name is non-empty and found in the
                                    // local strategy library.
                                    StrategyNode strategyInfo = DTSTools.GetStrategyInfoByStrategyNameFirstSystem(kvdata.strategyName, true, true);
                                    if (string.IsNullOrEmpty(strategyInfo.StrategyName))
                                    {
                                        log.InfoFormat("本地策略库里没找到 '{0}'", kvdata.strategyName);
                                        continue;
                                    }
                                    kvdata.dzhRunVELRITOR = "2";//大智慧捆绑交易
                                    result.Add(kvdata);
                                    break;
                                case "strategytype":
                                    kvdata.strategyType = subNode.InnerText.Trim();
                                    break;
                                case "issend2dzh":
                                    kvdata.isSend2DZH = subNode.InnerText.Trim() == "0" ? false : true;
                                    break;
                                case "clientmode":
                                    int clientMode = 0;
                                    // clientmode must parse as an integer that is a defined
                                    // ClientMode value; otherwise the node is skipped and the mode
                                    // keeps its default.
                                    if (!int.TryParse(subNode.InnerText.Trim(), out clientMode) || !Enum.IsDefined(typeof(LuaFrameWork.ClientMode), clientMode))
                                    {
                                        continue;
                                    }
                                    kvdata.clientMode = (LuaFrameWork.ClientMode)clientMode;
                                    break;
                                case "strategyvisible":
                                    kvdata.strategyVisible = subNode.InnerText.Trim();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    log.Info("read VmluaSSList4DZH.xml");
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
            return result;
        }
        #endregion
    }
}

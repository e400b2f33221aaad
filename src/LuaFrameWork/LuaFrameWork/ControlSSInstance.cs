using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using log4net;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui;

namespace LuaFrameWork
{
    /// <summary>
    /// Redraws a monitor's strategy-server status lights on its UI thread.
    /// </summary>
    public delegate void ControlSSStatusLightDel();

    /// <summary>
    /// Sends what the monitor asks of a strategy server through the event library: control
    /// requests (query, start, stop), out-event subscriptions and in-events. The calls that may
    /// wait on the library (SendInEvent, SendAsynRequestMethod) run in order on one worker thread,
    /// which StopExcuteDllMethod ends.
    /// </summary>
    public class ControlSSInstance
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static ControlSSInstance m_instance;
        private static readonly object m_lock4Instance = new object();
        private readonly object m_lock4Send = new object();
        private BlockingCollection<Action> m_dllCalls = new BlockingCollection<Action>();
        private Thread m_dllThread;

        /// <summary>
        /// An in-event for a strategy: its fields by type, and, for a request that waits for a
        /// reply event, the reply's event and the strategy and session it comes from.
        /// </summary>
        public class ControlSSBean
        {
            public string PortfolioID = string.Empty;
            public string StrategyID = string.Empty;
            public string VersionID = string.Empty;
            public string EventID = string.Empty;
            public IntPtr Session = IntPtr.Zero;
            public string InEventPortfolioID = string.Empty;
            public string InEventStrategyID = string.Empty;
            public string InEventVersionID = string.Empty;
            public string InEventEventID = string.Empty;
            public Dictionary<string, string> InEventCharDic = new Dictionary<string, string>();
            public Dictionary<string, int> InEventIntDic = new Dictionary<string, int>();
            public Dictionary<string, double> InEventDoubleDic = new Dictionary<string, double>();
            /// <summary>
            /// Only subscribe the reply event; the in-event is sent later.
            /// </summary>
            public bool IsOnlyRegistOutEvent;
            /// <summary>
            /// The script whose function LuaCBFunction is called with the event ID and the send's
            /// result once the in-event went out.
            /// </summary>
            public SMLibrary.SMGui.Utils.LuaTools luaTools;
            public string LuaCBFunction = string.Empty;
        }

        public static ControlSSInstance GetInstance()
        {
            lock (m_lock4Instance)
            {
                if (m_instance == null)
                {
                    m_instance = new ControlSSInstance();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Sends a control request and keeps the PSV in CallBackClass.ControlSSCallBack_SSList, so
        /// the control bar resends it while the strategy server does not come up.
        /// </summary>
        public int ControlSSMethod(int operatorType, string portfolioID, string strategyID, string versionID, string clientID)
        {
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID;
            lock (CallBackClass.ControlSSCallBack_SSList)
            {
                if (!CallBackClass.ControlSSCallBack_SSList.ContainsKey(psv))
                {
                    CallBackClass.ControlSSCallBack_SSList[psv] = new ReControlSSInfo();
                }
            }
            return ControlSSMethodNotInitSSList(operatorType, portfolioID, strategyID, versionID, clientID);
        }

        public int ControlSSMethodNotInitSSList(int operatorType, string portfolioID, string strategyID, string versionID, string clientID)
        {
            lock (m_lock4Send)
            {
                return MethodFormCppDll.controlSS(operatorType, portfolioID, strategyID, versionID, clientID);
            }
        }

        /// <summary>
        /// Subscribes an out-event of a strategy under a request ID, then sends the in-event that
        /// asks for it, if any.
        /// </summary>
        public void SendSynRequestMethod(string eventID, string strategyID, string versionID, string condition, IntPtr session, int requestID, ControlSSBean inEvent = null)
        {
            lock (m_lock4Send)
            {
                MethodFormCppDll.sendRequest(eventID, strategyID, versionID, condition, session, requestID);
                if (inEvent != null && !inEvent.IsOnlyRegistOutEvent)
                {
                    DealInEvent(inEvent);
                }
            }
        }

        public void SendAsynRequestMethod(string eventID, string strategyID, string versionID, string condition, IntPtr session, int requestID)
        {
            Enqueue(() => SendSynRequestMethod(eventID, strategyID, versionID, condition, session, requestID));
        }

        public int SendUnrequestMethod(string eventID, string strategyID, string versionID, IntPtr session, int requestID)
        {
            lock (m_lock4Send)
            {
                return MethodFormCppDll.sendUnrequest(eventID, strategyID, versionID, session, requestID);
            }
        }

        public void SendInEvent(ControlSSBean bean)
        {
            Enqueue(() => DealInEvent(bean));
        }

        /// <summary>
        /// Builds the in-event from the bean's fields and sends it to the strategy's session.
        /// </summary>
        public int DealInEvent(ControlSSBean bean)
        {
            int result;
            lock (m_lock4Send)
            {
                int eventHandle = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, bean.InEventStrategyID, bean.InEventEventID, bean.InEventVersionID);
                result = SendFields(eventHandle, bean, MethodFormCppDll.findSSClient(bean.InEventPortfolioID, bean.InEventStrategyID, bean.InEventVersionID));
            }
            if (bean.luaTools != null && !string.IsNullOrEmpty(bean.LuaCBFunction))
            {
                bean.luaTools.ExecuteFunctionInUIThread(bean.LuaCBFunction, bean.InEventEventID, result);
            }
            return result;
        }

        /// <summary>
        /// A T message (T01, T03, T05, T09) to a strategy: an event of that name whose fields are
        /// the bean's.
        /// </summary>
        public int sendTMessage(ControlSSBean bean)
        {
            lock (m_lock4Send)
            {
                int eventHandle = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", bean.InEventEventID, "*");
                MethodFormCppDll.setCharField(eventHandle, "MessageType", bean.InEventEventID);
                return SendFields(eventHandle, bean, MethodFormCppDll.findSSClient(bean.InEventPortfolioID, bean.InEventStrategyID, bean.InEventVersionID));
            }
        }

        private int SendFields(int eventHandle, ControlSSBean bean, IntPtr session)
        {
            if (eventHandle < 0)
            {
                log.InfoFormat("in-event {0} of {1} not known to the event library", bean.InEventEventID, bean.InEventStrategyID);
                return eventHandle;
            }
            foreach (KeyValuePair<string, string> field in bean.InEventCharDic)
            {
                MethodFormCppDll.setCharField(eventHandle, field.Key, field.Value);
            }
            foreach (KeyValuePair<string, int> field in bean.InEventIntDic)
            {
                MethodFormCppDll.setIntField(eventHandle, field.Key, field.Value);
            }
            foreach (KeyValuePair<string, double> field in bean.InEventDoubleDic)
            {
                MethodFormCppDll.setDoubleField(eventHandle, field.Key, field.Value);
            }
            int result = MethodFormCppDll.sendEvent(eventHandle, session);
            MethodFormCppDll.deleteEvent(eventHandle);
            return result;
        }

        private void Enqueue(Action call)
        {
            lock (m_lock4Instance)
            {
                if (m_dllThread == null)
                {
                    if (m_dllCalls.IsAddingCompleted)
                    {
                        m_dllCalls = new BlockingCollection<Action>();
                    }
                    BlockingCollection<Action> calls = m_dllCalls;
                    m_dllThread = new Thread(() => RunDllCalls(calls));
                    m_dllThread.IsBackground = true;
                    m_dllThread.Name = "ControlSSInstance";
                    m_dllThread.Start();
                }
                m_dllCalls.Add(call);
            }
        }

        private static void RunDllCalls(BlockingCollection<Action> calls)
        {
            foreach (Action call in calls.GetConsumingEnumerable())
            {
                try
                {
                    call();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Lets the calls already queued finish, then ends the worker thread.
        /// </summary>
        public void StopExcuteDllMethod()
        {
            Thread thread;
            lock (m_lock4Instance)
            {
                thread = m_dllThread;
                m_dllThread = null;
                m_dllCalls.CompleteAdding();
            }
            if (thread != null)
            {
                thread.Join();
            }
        }
    }
}

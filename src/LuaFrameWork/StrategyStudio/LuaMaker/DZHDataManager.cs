/*
 * Connects a single shared data proxy to per-request listeners. The private constructor creates a
 * worker queue whose handler is OnDataGot, subscribes to the proxy's update, root-created and
 * error events, and initializes the proxy with a fixed configuration string. AsyncReqData and
 * SyncReqData need a positive sub handle, which is created once the proxy root ID is positive.
 * Update and error events are wrapped in DZHDataCallBack objects and enqueued; OnDataGot later
 * finds the listener registered through AddListener under the same request ID and calls it.
 * AddListener and OnDataGot both lock on the listener dictionary, which event threads and callers
 * share.
 */
using System;
using System.Collections.Generic;
using Pridedor.Liger.Utils.Queue;
using LuaInterface;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using LuaFrameWork.LocalLuaVM;

namespace StrategyStudio.LuaMaker
{
    public class DZHDataManager
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created eagerly during type initialization, so the proxy is initialized on the first use
        /// of the class.
        /// </summary>
        private static DZHDataManager m_Instance = new DZHDataManager();
        const string configStr = "server_address=127.0.0.1&server_port=30767&app_name=TestServiceTool&app_developer=大智慧&app_ver=1.0&app_build=0001&user_name=test&user_password=test";

        public MelriRia.DataProxy_CLIWrapper DataProxyInstance;

        /// <summary>
        /// Passes each enqueued callback to OnDataGot, so listener code runs apart from the proxy's
        /// event threads.
        /// </summary>
        private ThreadQueue<DZHDataCallBack> m_ThreadQueue4LuaVM;

        public static DZHDataManager GetInstance()
        {
            return m_Instance;
        }

        Lua m_LuaVM = null;
        public Lua LuaVM
        {
            get
            {
                return m_LuaVM;
            }
            set
            {
                m_LuaVM = value;
            }
        }

        /// <summary>
        /// Maps request IDs from AsyncReqData to listeners. OnDataGot logs and drops any callback
        /// whose request ID has no entry here.
        /// </summary>
        Dictionary<int, IDZHDataListener> m_DZHDataListenerDic = new Dictionary<int, IDZHDataListener>();
        public Dictionary<int, IDZHDataListener> DZHDataListenerDic
        {
            get
            {
                return m_DZHDataListenerDic;
            }
        }
        
        private DZHDataManager()
        {
            if (m_ThreadQueue4LuaVM == null)
            {
                m_ThreadQueue4LuaVM = new ThreadQueue<DZHDataCallBack>(this.OnDataGot);
            }
            // The handlers are attached before the proxy's Initialize is called, so events raised
            // during or right after that call reach them.
            FirstInitialize();
        }

        public void Initial()
        {
        }

        private bool IsRootInitialized()
        {
            if (MelriRia.DataProxy_CLIWrapper.GetInstance().ProxyRootID > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private void FirstInitialize()
        {
            DataProxyInstance = MelriRia.DataProxy_CLIWrapper.GetInstance();
            DataProxyInstance.ObjUpdated += new MelriRia.ObjUpdatedCallBack(DataProxyInstance_ObjUpdated);
            DataProxyInstance.ProxyRootIsCreated += new MelriRia.RootCreatedCallBack(DataProxyInstance_ProxyRootIsCreated);
            DataProxyInstance.ReqErrorOccur += new MelriRia.ReqErrorCallBack(DataProxyInstance_ReqErrorOccur);
            log.DebugFormat("DataProxyInstance.Initialize,configStr:{0}", configStr);
            DataProxyInstance.Initialize(configStr);
        }

        int m_subHandle = 0;
        int m_root = 0;
        /// <summary>
        /// Creates the sub handle only when the root ID is positive, and otherwise returns the
        /// non-positive root ID. The request methods ignore this return value and read m_subHandle
        /// instead.
        /// </summary>
        private int Initialize()
        {
            m_root = DataProxyInstance.ProxyRootID;
            if (m_root > 0)
            {
                m_subHandle = DataProxyInstance.ProxyCreateSub();
                return m_subHandle;
            }
            else
            {
                return m_root;
            }
        }

        internal int GetProxyRootID()
        {
            return m_root;
        }

        /// <summary>
        /// ParamData carries the int error code, which OnDataGot unboxes with a cast. ParamData2
        /// carries the message.
        /// </summary>
        private void DataProxyInstance_ReqErrorOccur(int reqSeq, int errorCode, string errorMsg)
        {
            if (GlobalVariables.LogInType == LogType.DZH)
            {
                log.ErrorFormat("大智慧终端接口回调错误：requestID:{0},errorCode:{1},errorMsg:{2}", reqSeq, errorCode, errorMsg);
            }
            DZHDataCallBack callBack = new DZHDataCallBack();
            // A request sequence of 0 is only logged, and only when the login type is DZH. It is
            // never queued.
            if (reqSeq == 0)
                return;
            callBack.requestID = reqSeq;
            callBack.ParamData = errorCode;
            callBack.ParamData2 = errorMsg;
            callBack.EnumDZHDataType = DZHDataType.OnError;
            m_ThreadQueue4LuaVM.Enqueue(callBack);
        }

        /// <summary>
        /// Records the root ID and creates the sub handle that the polling loops in AsyncReqData
        /// and SyncReqData wait for.
        /// </summary>
        void DataProxyInstance_ProxyRootIsCreated()
        {
            log.Info("DataProxy's ProxyRoot Is Created");
            m_root = DataProxyInstance.ProxyRootID;
            if (m_root > 0)
            {
                m_subHandle = DataProxyInstance.ProxyCreateSub();
            }
        }

        /// <summary>
        /// Quote updates are dropped while MainForm has no script loaded. m_Event4Lua is reset
        /// before the callback is queued and set again in finally, so it is set again even if
        /// queueing throws.
        /// </summary>
        void DataProxyInstance_ObjUpdated(int ReqSeq, string changedObjs, string luaScript)
        {
            //通知脚本更新

            try
            {
                //判断脚本是否与交易脚本有关，无关退出
                if (MainForm.Instance.LuaScript == String.Empty)
                    return;

                //以下逻辑的目的是避免on_order_update和有时onquote回调有延迟的情况
                //后收到行情，乱序执行导致的错误
                MainForm.m_Event4Lua.Reset();

                DZHDataCallBack callBack = new DZHDataCallBack();
                callBack.requestID = ReqSeq;
                callBack.ParamData = changedObjs;
                callBack.ParamData2 = luaScript;
                callBack.EnumDZHDataType = DZHDataType.OnQuoteChanged;
                m_ThreadQueue4LuaVM.Enqueue(callBack);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                MainForm.m_Event4Lua.Set();
            }
        }



        /// <summary>
        /// Runs on the queue's worker thread. Only the listener lookup holds the lock; the listener
        /// is called after the lock is released, so its code never runs while holding the
        /// dictionary.
        /// </summary>
        private void OnDataGot(DZHDataCallBack dzhDataCallBack)
        {
            lock (m_DZHDataListenerDic)
            {
                if (m_DZHDataListenerDic.ContainsKey(dzhDataCallBack.requestID))
                {
                    dzhDataCallBack.DZHListener = m_DZHDataListenerDic[dzhDataCallBack.requestID];
                }
                else
                {
                    log.ErrorFormat("can not find listener for requestID:{0}, this should be an error case", dzhDataCallBack.requestID);
                    return;
                }
            }
         
            // For updates, the listener is called when ParamData is not null. The changed-objects
            // string and the script string are passed through ToString.
            if (dzhDataCallBack.EnumDZHDataType == DZHDataType.OnQuoteChanged)
            {
                if (dzhDataCallBack.ParamData != null)
                    dzhDataCallBack.DZHListener.OnQuoteChanged(dzhDataCallBack.requestID, dzhDataCallBack.ParamData.ToString(), dzhDataCallBack.ParamData2.ToString());
            }
            else if (dzhDataCallBack.EnumDZHDataType == DZHDataType.OnError)
            {
                // A listener stored as null is found by the lookup but lands here. The error is
                // then only logged.
                if (dzhDataCallBack.DZHListener != null)
                    dzhDataCallBack.DZHListener.OnError(dzhDataCallBack.requestID, (int)dzhDataCallBack.ParamData, dzhDataCallBack.ParamData2.ToString());
                else
                {
                    log.ErrorFormat("OnError,errorCode:{0},errorMsg:{1}", dzhDataCallBack.ParamData.ToString(), dzhDataCallBack.ParamData2.ToString());
                }
            }
        }

        public void AddListener(int reqSeq, IDZHDataListener listener)
        {
            lock(m_DZHDataListenerDic)
            {
                // The indexer replaces any listener already stored for the same reqSeq instead of
                // throwing, as Add would.
                m_DZHDataListenerDic[reqSeq] = listener;
            }
        }

        System.Threading.ManualResetEvent m_event4AsyncReq = new System.Threading.ManualResetEvent(true);//多线程请求异步接口
        /// <summary>
        /// Each call reuses the worker queue, creating it only if it does not exist yet, so
        /// callbacks still waiting in the queue are delivered to listeners.
        /// </summary>
        public int AsyncReqData(string requestString)
        {
            if (m_ThreadQueue4LuaVM == null)
            {
                m_ThreadQueue4LuaVM = new ThreadQueue<DZHDataCallBack>(this.OnDataGot);
            }

            if (!IsRootInitialized())
            {
                Initialize();
                // Polls up to five times, 100 ms apart, for about 500 ms in total. It waits for
                // DataProxyInstance_ProxyRootIsCreated to set m_subHandle and stops early once the
                // handle is positive.
                for (int i = 0; m_subHandle <= 0 && i < 5; i++)
                {
                    System.Threading.Thread.Sleep(100);
                }

                if (m_subHandle == 0)
                {
                    return -1;
                }
            }

            // Stays -1 when m_subHandle is not positive after the readiness check.
            int requestID = -1;
            if (m_subHandle > 0)
            {
                requestID = MelriRia.DataProxy_CLIWrapper.GetInstance().AsyncReqData(m_subHandle, requestString);
                log.InfoFormat("AsyncReqData : RequestString :{0},requestID :{1}", requestString, requestID);
            }

            return requestID;
        }

        /// <summary>
        /// Uses the same readiness steps as AsyncReqData but returns the data through lt. lt is
        /// empty whenever the method returns -1 early.
        /// </summary>
        public int SyncReqData(string requestString,out string lt)
        {
            lt = "";
            if (!IsRootInitialized())
            {
                Initialize();
                for (int i = 0; m_subHandle <= 0 && i < 5; i++)
                {
                    System.Threading.Thread.Sleep(100);
                }

                if (m_subHandle == 0)
                {
                    return -1;
                }
            }

            int requestID = -1;
            if (m_subHandle > 0)
            {
                requestID = MelriRia.DataProxy_CLIWrapper.GetInstance().SyncReqData(m_subHandle, requestString,out lt);
                log.InfoFormat("SyncReqData : RequestString :{0},requestID :{1}", requestString, requestID);
            }

            return requestID;
        }

        public void CancelReq(int requestID)
        {
            MelriRia.DataProxy_CLIWrapper.GetInstance().CancelReq(requestID);
        }

        /// <summary>
        /// The proxy cancel is issued only when a sub handle exists and ObjToLock is non-null. The
        /// listener dictionary is cleared in every case, so callbacks for earlier requests are then
        /// dropped by OnDataGot.
        /// </summary>
        public void CancelAllReq()
        {
            if (m_subHandle > 0)
            {
                if (GetInstance().DataProxyInstance != null && GetInstance().DataProxyInstance.ObjToLock != null)
                {
                    MelriRia.DataProxy_CLIWrapper.GetInstance().ProxyCancelAllReq(m_subHandle);
                }
            }

            m_DZHDataListenerDic.Clear();
        }

        /// <summary>
        /// Destroys the sub handle first. The root is destroyed only when IsWindow reports
        /// LogInfo.DZHHandle as a window, but m_root is reset to 0 in either case. The worker queue
        /// is disposed last.
        /// </summary>
        ~DZHDataManager()
        {
            if (m_subHandle > 0)
            {
                MelriRia.DataProxy_CLIWrapper.GetInstance().ProxyDestroy(m_subHandle);
                log.InfoFormat("IsWindow(LogInfo.DZHHandle) : {0}", CommonFunction.IsWindow(LogInfo.DZHHandle));
                if (CommonFunction.IsWindow(LogInfo.DZHHandle))
                {
                    MelriRia.DataProxy_CLIWrapper.GetInstance().ProxyDestroy(m_root);
                }
                m_root = 0;
            }
            if (m_ThreadQueue4LuaVM != null)
            {
                m_ThreadQueue4LuaVM.Dispose();
            }
        }
    }
}

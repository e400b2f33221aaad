using System;
using System.Collections.Generic;
using System.Threading;
using LuaInterface;
using Pridedor.Liger.Utils.Queue;

namespace LuaFrameWork.LocalLuaVM
{
    /// <summary>
    /// The monitor's link to the DZH quote data proxy (MelriRia.DataProxy_CLIWrapper over DataProxy.dll,
    /// the local quote service on 127.0.0.1:30767): it opens the proxy's root, sends the scripts' and
    /// the control bar's data requests and hands each update or error to the listener registered for
    /// its request, on one worker thread in arrival order. A synchronous request waits for the first
    /// answer to it.
    /// </summary>
    public class DZHDataManager
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly DZHDataManager instance = new DZHDataManager();
        private const string configStr = "server_address=127.0.0.1&server_port=30767&app_name=TestServiceTool&app_developer=大智慧&app_ver=1.0&app_build=0001&user_name=test&user_password=test";
        private const int SyncTimeoutMilliseconds = 10000;

        public MelriRia.DataProxy_CLIWrapper DataProxyInstance;
        private readonly Dictionary<int, IDZHDataListener> m_DZHDataListenerDic = new Dictionary<int, IDZHDataListener>();
        private readonly Dictionary<int, SyncRequest> m_SyncRequests = new Dictionary<int, SyncRequest>();
        private ThreadQueue<DZHDataCallBack> m_ThreadQueue;
        private int m_root;

        private class SyncRequest
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public string Result = string.Empty;
            public bool Failed;
        }

        private DZHDataManager()
        {
        }

        public static DZHDataManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The proxy's root (positive once the proxy is connected).
        /// </summary>
        public int Root
        {
            get { return m_root; }
        }

        public Dictionary<int, IDZHDataListener> DZHDataListenerDic
        {
            get { return m_DZHDataListenerDic; }
        }

        public int GetProxyRootID()
        {
            return m_root;
        }

        /// <summary>
        /// Connects to the proxy the first time (later calls keep the connection).
        /// </summary>
        public void Initial()
        {
            lock (this)
            {
                if (DataProxyInstance != null)
                {
                    return;
                }
                m_ThreadQueue = new ThreadQueue<DZHDataCallBack>(OnDataGot);
                DataProxyInstance = MelriRia.DataProxy_CLIWrapper.GetInstance();
                DataProxyInstance.ObjUpdated += new MelriRia.ObjUpdatedCallBack(DataProxyInstance_ObjUpdated);
                DataProxyInstance.ReqErrorOccur += new MelriRia.ReqErrorCallBack(DataProxyInstance_ReqErrorOccur);
                DataProxyInstance.ProxyRootIsCreated += new MelriRia.RootCreatedCallBack(DataProxyInstance_ProxyRootIsCreated);
                Connect();
            }
        }

        private void Connect()
        {
            try
            {
                DataProxyInstance.Initialize(configStr);
                m_root = DataProxyInstance.ProxyRootID;
            }
            catch (Exception ex)
            {
                // DataProxy.dll or the quote service is missing: the monitor runs without quotes.
                log.Error("DataProxy Initialize", ex);
                m_root = 0;
            }
            log.InfoFormat("DataProxy root:{0}", m_root);
        }

        /// <summary>
        /// Connects again (the control bar does this while the root is missing).
        /// </summary>
        public void ReConnect()
        {
            Initial();
            lock (this)
            {
                Connect();
            }
        }

        private void DataProxyInstance_ProxyRootIsCreated()
        {
            m_root = DataProxyInstance.ProxyRootID;
            log.InfoFormat("DataProxy's ProxyRoot Is Created:{0}", m_root);
        }

        /// <summary>
        /// Sends a request; its updates go to the listener added for the returned ID. luaVM is the script
        /// VM that asks (none for the control bar's own requests): its callbacks reach it through that
        /// listener. -1 when the proxy isn't connected.
        /// </summary>
        public int AsyncReqData(string requestString, Lua luaVM)
        {
            Initial();
            if (m_root <= 0)
            {
                return -1;
            }
            int requestID;
            try
            {
                requestID = DataProxyInstance.AsyncReqData(m_root, requestString);
            }
            catch (Exception ex)
            {
                log.Error("AsyncReqData", ex);
                return -1;
            }
            log.InfoFormat("AsyncReqData : RequestString :{0},requestID :{1}", requestString, requestID);
            return requestID;
        }

        /// <summary>
        /// Sends a request and waits for its first answer, which comes back in result (the Lua table
        /// text of the data, or the error message). The request ID, or -1 when there is no answer.
        /// </summary>
        public int SyncReqData(string requestString, out string result)
        {
            result = string.Empty;
            SyncRequest request = new SyncRequest();
            int requestID;
            lock (m_SyncRequests)
            {
                requestID = AsyncReqData(requestString, null);
                if (requestID <= 0)
                {
                    return -1;
                }
                m_SyncRequests[requestID] = request;
            }
            bool answered = request.Done.WaitOne(SyncTimeoutMilliseconds);
            lock (m_SyncRequests)
            {
                m_SyncRequests.Remove(requestID);
            }
            CancelReq(requestID);
            result = request.Result;
            return answered && !request.Failed ? requestID : -1;
        }

        public void AddListener(int reqSeq, IDZHDataListener listener)
        {
            lock (m_DZHDataListenerDic)
            {
                m_DZHDataListenerDic[reqSeq] = listener;
            }
        }

        /// <summary>
        /// Stops a request; its listener gets nothing more.
        /// </summary>
        public void CancelReq(int requestID)
        {
            lock (m_DZHDataListenerDic)
            {
                m_DZHDataListenerDic.Remove(requestID);
            }
            if (DataProxyInstance != null && requestID > 0)
            {
                try
                {
                    DataProxyInstance.CancelReq(requestID);
                }
                catch (Exception ex)
                {
                    log.Error("CancelReq", ex);
                }
            }
        }

        /// <summary>
        /// Stops every request and closes the proxy (the control bar does this when it exits).
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                lock (m_DZHDataListenerDic)
                {
                    m_DZHDataListenerDic.Clear();
                }
                if (DataProxyInstance != null)
                {
                    try
                    {
                        DataProxyInstance.Dispose();
                    }
                    catch (Exception ex)
                    {
                        log.Error("Dispose", ex);
                    }
                    DataProxyInstance = null;
                }
                if (m_ThreadQueue != null)
                {
                    m_ThreadQueue.Dispose();
                    m_ThreadQueue = null;
                }
                m_root = 0;
            }
        }

        private void DataProxyInstance_ObjUpdated(int reqSeq, string changedObjs, string luaScript)
        {
            if (Answer(reqSeq, luaScript, false))
            {
                return;
            }
            DZHDataCallBack callBack = new DZHDataCallBack();
            callBack.requestID = reqSeq;
            callBack.ParamData = changedObjs;
            callBack.ParamData2 = luaScript;
            callBack.EnumDZHDataType = DZHDataType.OnQuoteChanged;
            Enqueue(callBack);
        }

        private void DataProxyInstance_ReqErrorOccur(int reqSeq, int errorCode, string errorMsg)
        {
            log.ErrorFormat("DataProxy error: requestID:{0},errorCode:{1},errorMsg:{2}", reqSeq, errorCode, errorMsg);
            if (reqSeq == 0 || Answer(reqSeq, errorMsg, true))
            {
                return;
            }
            DZHDataCallBack callBack = new DZHDataCallBack();
            callBack.requestID = reqSeq;
            callBack.ParamData = errorCode;
            callBack.ParamData2 = errorMsg;
            callBack.EnumDZHDataType = DZHDataType.OnError;
            Enqueue(callBack);
        }

        /// <summary>
        /// Hands an answer to a waiting synchronous request; false when none waits for it.
        /// </summary>
        private bool Answer(int reqSeq, string text, bool failed)
        {
            lock (m_SyncRequests)
            {
                SyncRequest request;
                if (!m_SyncRequests.TryGetValue(reqSeq, out request))
                {
                    return false;
                }
                request.Result = text ?? string.Empty;
                request.Failed = failed;
                request.Done.Set();
                return true;
            }
        }

        private void Enqueue(DZHDataCallBack callBack)
        {
            ThreadQueue<DZHDataCallBack> queue = m_ThreadQueue;
            if (queue != null)
            {
                queue.Enqueue(callBack);
            }
        }

        /// <summary>
        /// Runs on the worker thread: the listener of the request gets the update or the error.
        /// </summary>
        private void OnDataGot(DZHDataCallBack callBack)
        {
            lock (m_DZHDataListenerDic)
            {
                if (!m_DZHDataListenerDic.TryGetValue(callBack.requestID, out callBack.DZHListener))
                {
                    log.InfoFormat("no listener for requestID:{0}", callBack.requestID);
                    return;
                }
            }
            try
            {
                if (callBack.EnumDZHDataType == DZHDataType.OnQuoteChanged)
                {
                    callBack.DZHListener.OnQuoteChanged(callBack.requestID, Convert.ToString(callBack.ParamData), Convert.ToString(callBack.ParamData2));
                }
                else if (callBack.EnumDZHDataType == DZHDataType.OnError)
                {
                    callBack.DZHListener.OnError(callBack.requestID, (int)callBack.ParamData, Convert.ToString(callBack.ParamData2));
                }
            }
            catch (Exception ex)
            {
                log.Error("OnDataGot", ex);
            }
        }
    }
}

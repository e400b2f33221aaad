/*
 * Wraps the native DataProxy.dll functions in instance methods and lets managed code subscribe to
 * three callback events. A caller gets the shared object from GetInstance and calls Initialize,
 * which creates a proxy root and keeps its integer ID. Requests are then issued and cancelled
 * against that root or against group sequence numbers. Dispose or the finalizer cancels all
 * requests on the root, destroys it and uninitializes the library. Each event is stored in a
 * delegate field, and the matching raise_ method invokes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;



namespace MelriRia
{
    public partial class DataProxy_CLIWrapper : IDisposable
    {

        /// <summary>
        /// All native entry points use the cdecl calling convention, and string arguments use
        /// default P/Invoke string marshalling.
        /// </summary>
        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe private static extern void DataProxyInitialize(string fileName);

        /// <summary>
        /// Native code sees only a function pointer for the delegate, so the caller must keep the
        /// delegate referenced for as long as the library may call it, or the garbage collector can
        /// reclaim it.
        /// </summary>
        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe private static extern void SetEventNotifiers(OnEvent callback);

        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe private static extern void DataProxyUninitialize();

        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int proxyCreateRoot();

        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe private static extern int proxyCancelAllReq(int proxy);

        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe private static extern int cancelReq(int req_seq);

        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int proxyDestroy(int proxy);

        /// <summary>
        /// pCompletionPort may be IntPtr.Zero; the two-argument AsyncReqData overload passes that
        /// value.
        /// </summary>
        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe private static extern int asyncReqData(int proxy, string requestString, IntPtr pCompletionPort);

        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe private static extern int groupReqEnd(int group_seq);

        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int groupDestroy(int group_seq);

        /// <summary>
        /// Each of these fields backs one event and stays null while the event has no subscribers.
        /// </summary>
        protected ObjUpdatedCallBack myObjUpdatedCallback;
        protected ReqErrorCallBack myReqErrorCallback;
        protected RootCreatedCallBack myRootCreatedCallback;
        private string m_configString;


        /// <summary>
        /// GetInstance creates this lazily on its first call.
        /// </summary>
        private static DataProxy_CLIWrapper m_instance = null;

        private int m_TableID;  //主推表的数组索引

        /// <summary>
        /// This stays 0 until Initialize sets it, and ReleaseProxy passes it to the native cancel
        /// and destroy calls.
        /// </summary>
        private int m_proxyRootID;  //代理根节点ID 

        object m_objToLock;

        /// <summary>
        /// IsWholePush looks up request sequence numbers in this list.
        /// </summary>
        List<int> m_List_Whole_Push_Reqs;

        /// <summary>
        /// Requests under the root are cancelled before the root is destroyed, and the library is
        /// uninitialized last, after the final use of the root handle. The native return codes are
        /// ignored.
        /// </summary>
        private void ReleaseProxy()
        {
            ProxyCancelAllReq(m_proxyRootID);
            ProxyDestroy(m_proxyRootID);
            DataProxyUninitialize();
        }

        /// <summary>
        /// This runs the same three-step release sequence on the finalizer path.
        /// </summary>
        private void ReleaseProxyOnFinalize()
        {
            ProxyCancelAllReq(m_proxyRootID);
            ProxyDestroy(m_proxyRootID);
            DataProxyUninitialize();
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer.
        /// Both branches release the native root because it is unmanaged.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseProxy();
            }
            else
            {
                ReleaseProxyOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This stops the finalizer from running the release sequence a second time after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }

        ~DataProxy_CLIWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// 代理根节点ID
        /// </summary>
        public int ProxyRootID
        {
            get { return m_proxyRootID; }
        }


        public object ObjToLock
        {
            get { return m_objToLock; }
        }
        /// <summary>
        /// 获取代理对象
        /// </summary>
        public static DataProxy_CLIWrapper GetInstance()
        {
            // The first call constructs the object, and later calls return the same one. Disposing
            // does not reset this field.
            if (m_instance == null)
            {
                m_instance = new DataProxy_CLIWrapper();
            }
            return m_instance;
        }

        /// <summary>
        /// 初始化引擎
        /// </summary>
        public void Initialize(string configString)
        {
            // A second call replaces the stored root ID without destroying the earlier root.
            m_configString = configString;

            m_proxyRootID = ProxyCreateRoot();
        }

        /// <summary>
        /// 取消异步请求
        /// </summary>
        /// <param name="req_seq">请求序列号</param>
        /// <returns>取消成功返回 0</returns>
        public int CancelReq(int req_seq)
        {
            return cancelReq(req_seq);
        }

        /// <summary>
        /// 取消代理下的所有异步请求
        /// </summary>
        /// <param name="proxy">代理对象 Root</param>
        /// <returns>取消成功返回 0</returns>
        public int ProxyCancelAllReq(int proxy)
        {
            return proxyCancelAllReq(proxy);
        }
        
        /// <summary>
        /// 销毁代理根节点
        /// </summary>
        /// <param name="proxy">根节点对象</param>
        /// <returns>成功返回 0</returns>
        public int ProxyDestroy(int proxy)
        {
            return proxyDestroy(proxy);
        }

        /// <summary>
        /// 异步获取数据，不带完成端口
        /// </summary>
        /// <param name="proxy">代理</param>
        /// <param name="requestString">请求字符串</param>
        /// <returns>请求的序列号 0 或者 负数为执行失败</returns>
        public int AsyncReqData(int proxy, string requestString)
        {
           // IntPtr.Zero means the request is made without a completion port.
           return AsyncReqData(proxy, requestString, IntPtr.Zero);
        }

        /// <summary>
        /// 批量异步获取数据，将多个请求合并为一个数据包请求
        /// </summary>
        /// <param name="group_seq">分组对象</param>
        /// <param name="requestString">请求字符串</param>
        /// <param name="mresponse">响应对象</param>
        /// <returns>始终返回 0</returns>
        public int GroupAsyncReqData(int group_seq, string requestString, MDSResponse mresponse)
        {
            return 0;
        }

        /// <summary>
        /// 开启分组对象
        /// </summary>
        /// <param name="group_seq">分组对象</param>
        /// <returns>为0 则发送成功,否则发送错误</returns>
        public int GroupReqEnd(int group_seq)
        {
            return groupReqEnd(group_seq);
        }

        /// <summary>
        /// 取消分组内数据
        /// </summary>
        /// <param name="group_seq">分组对象</param>
        /// <returns>为0 则取消成功,否则取消不成功</returns>
        public int GroupCancel(int group_seq)
        {
            return -1;
        }

        /// <summary>
        /// 销毁分组对象
        /// </summary>
        /// <param name="group_seq">对象id</param>
        /// <returns>为0 则销毁成功,否则销毁失败</returns>
        public int GroupDestroy(int group_seq)
        {
            return groupDestroy(group_seq);
        }

        /// <summary>
        /// 是否全推的请求号
        /// </summary>
        public bool IsWholePush(int reqseq)
        {
            // List.Contains does a linear scan, so a lookup in a list of n sequence numbers costs
            // up to n comparisons.
            return m_List_Whole_Push_Reqs.Contains(reqseq);
        }

        #region 事件处理定义
        public event ObjUpdatedCallBack ObjUpdated
        {
            // Delegate.Combine appends the handler to the invocation list. Delegate.Remove drops
            // its last occurrence and leaves the list unchanged if the handler was never added.
            add { this.myObjUpdatedCallback = (ObjUpdatedCallBack)Delegate.Combine(this.myObjUpdatedCallback, value); }
            remove { this.myObjUpdatedCallback = (ObjUpdatedCallBack)Delegate.Remove(this.myObjUpdatedCallback, value); }
        }

        public void raise_ObjUpdated(int ReqSeq, string changedObjs, string luaScript)
        {
            // The null check covers the case with no subscribers. Handlers run synchronously on
            // the calling thread, in subscription order.
            if (this.myObjUpdatedCallback != null)
            {
                this.myObjUpdatedCallback(ReqSeq, changedObjs, luaScript);
            }
        }


        public event ReqErrorCallBack ReqErrorOccur
        {
            add { this.myReqErrorCallback = (ReqErrorCallBack)Delegate.Combine(this.myReqErrorCallback, value); }
            remove { this.myReqErrorCallback = (ReqErrorCallBack)Delegate.Remove(this.myReqErrorCallback, value); }
        }

        /// <summary>
        /// This invokes the error subscribers with the sequence number, code and message it
        /// receives, and does nothing if none are attached.
        /// </summary>
        public void raise_ReqErrorOccur(int reqSeq, int errorCode, string errorMsg)
        {
            if (this.myReqErrorCallback != null)
            {
                this.myReqErrorCallback(reqSeq, errorCode, errorMsg);

            }
        }

        public event RootCreatedCallBack ProxyRootIsCreated
        {
            add { this.myRootCreatedCallback = (RootCreatedCallBack)Delegate.Combine(this.myRootCreatedCallback, value); }
            remove { this.myRootCreatedCallback = (RootCreatedCallBack)Delegate.Remove(this.myRootCreatedCallback, value); }
        }
        /// <summary>
        /// This takes no arguments, so subscribers read the new root through ProxyRootID.
        /// </summary>
        public void raise_ProxyRootIsCreated()
        {
            if (this.myRootCreatedCallback != null)
            {
                this.myRootCreatedCallback();
            }
        }
        #endregion

    }
}

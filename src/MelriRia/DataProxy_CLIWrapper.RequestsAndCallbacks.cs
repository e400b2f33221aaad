using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace MelriRia
{
    /// <summary>数据更新回调：请求号、变化的对象、数据描述脚本(Lua Table)</summary>
    public delegate void ObjUpdatedCallBack(int ReqSeq, string changedObjs, string luaScript);

    /// <summary>请求错误回调</summary>
    public delegate void ReqErrorCallBack(int reqSeq, int errorCode, string errorMsg);

    /// <summary>代理根节点已创建</summary>
    public delegate void RootCreatedCallBack();

    /// <summary>
    /// The library's one notifier: kind 0 the root is created (id is the root), 1 data arrived for
    /// request id (text the changed objects), 2 request id failed (code, text the message).
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void OnEvent(int kind, int id, int code, string text, string luaScript);

    /// <summary>分组请求的响应对象</summary>
    public class MDSResponse
    {
    }

    public partial class DataProxy_CLIWrapper
    {
        [DllImport("DataProxy.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int proxyCreateSub(int root);

        /// <summary>Kept in a field so the collector never frees the delegate the library calls.</summary>
        private readonly OnEvent m_onEvent;

        /// <summary>The synchronous requests waiting for their first answer: request number -> answer.</summary>
        private readonly Dictionary<int, string[]> m_syncAnswers = new Dictionary<int, string[]>();

        private const int SyncTimeoutMilliseconds = 10000;

        private DataProxy_CLIWrapper()
        {
            m_objToLock = new object();
            m_List_Whole_Push_Reqs = new List<int>();
            m_onEvent = new OnEvent(OnProxyEvent);
            // The library takes its own file name in the install folder and works from that folder.
            DataProxyInitialize(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataProxy.dll"));
            SetEventNotifiers(m_onEvent);
        }

        /// <summary>
        /// 创建代理根节点；ProxyRootIsCreated 在根节点就绪后触发
        /// </summary>
        /// <returns>根节点ID，0 或负数为失败</returns>
        public int ProxyCreateRoot()
        {
            return proxyCreateRoot();
        }

        /// <summary>
        /// 在根节点下创建子节点
        /// </summary>
        /// <returns>子节点ID，0 或负数为失败</returns>
        public int ProxyCreateSub()
        {
            return proxyCreateSub(m_proxyRootID);
        }

        /// <summary>
        /// 异步获取数据，带完成端口
        /// </summary>
        /// <returns>请求的序列号 0 或者 负数为执行失败</returns>
        public int AsyncReqData(int proxy, string requestString, IntPtr pCompletionPort)
        {
            return asyncReqData(proxy, requestString, pCompletionPort);
        }

        /// <summary>
        /// 同步获取数据：等待第一次应答，lt 为数据描述脚本(Lua Table)，出错时为错误信息
        /// </summary>
        /// <returns>请求的序列号，失败或超时返回 -1</returns>
        public int SyncReqData(int proxy, string requestString, out string lt)
        {
            lt = "";
            int reqSeq;
            lock (m_syncAnswers)
            {
                // Registered under the lock the notifier takes, so the answer cannot come first.
                reqSeq = asyncReqData(proxy, requestString, IntPtr.Zero);
                if (reqSeq <= 0)
                {
                    return -1;
                }
                m_syncAnswers[reqSeq] = null;
                DateTime until = DateTime.Now.AddMilliseconds(SyncTimeoutMilliseconds);
                while (m_syncAnswers[reqSeq] == null && DateTime.Now < until)
                {
                    Monitor.Wait(m_syncAnswers, until - DateTime.Now);
                }
                string[] answer = m_syncAnswers[reqSeq];
                m_syncAnswers.Remove(reqSeq);
                cancelReq(reqSeq);
                if (answer == null || answer[0] != null)
                {
                    lt = answer == null ? "timeout" : answer[0];
                    return -1;
                }
                lt = answer[1];
            }
            return reqSeq;
        }

        /// <summary>
        /// Answers to synchronous requests go back to their caller; the others raise the events.
        /// </summary>
        private void OnProxyEvent(int kind, int id, int code, string text, string luaScript)
        {
            if (kind == 0)
            {
                m_proxyRootID = id;
                raise_ProxyRootIsCreated();
                return;
            }
            lock (m_syncAnswers)
            {
                if (m_syncAnswers.ContainsKey(id))
                {
                    m_syncAnswers[id] = kind == 2 ? new string[] { text ?? "" } : new string[] { null, luaScript ?? "" };
                    Monitor.PulseAll(m_syncAnswers);
                    return;
                }
            }
            if (kind == 2)
            {
                raise_ReqErrorOccur(id, code, text);
            }
            else
            {
                raise_ObjUpdated(id, text, luaScript);
            }
        }
    }
}

/*
 * Runs messages of type T through a ThreadQueue. The constructor builds the queue with Execute as
 * its callback, MsgDataEnqueue hands each message to that queue, and Execute passes it to the
 * delegate given at construction. Dispose disposes the queue and clears both fields, after which
 * MsgDataEnqueue does nothing.
 */
using System;
using Pridedor.Liger.Utils.Queue;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
    /// 消息分拣类，所有需要统一处理的事件注册到实例的事件上，本类做统一的线程队列处理
    /// 
    /// </summary>
    /// <typeparam name="T">队列参数类型</typeparam>
    /// <summary>
    /// Handles one queued message on the dispatcher's worker thread.
    /// </summary>
    public delegate void TWMMsgDelegate<T>(T msg);

    public class TMsgDispatcher<T> : System.IDisposable
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public TMsgDispatcher(TWMMsgDelegate<T> WMMsgEvent)
        {
            if (m_ThreadQueue4Msg == null)
            {
                m_ThreadQueue4Msg = new ThreadQueue<T>(Execute);
            }
            m_WMMsgEvent = WMMsgEvent;
        }

        public void MsgDataEnqueue(T msg)
        {
            if (m_ThreadQueue4Msg != null)
            {
                m_ThreadQueue4Msg.Enqueue(msg);
            }    
        }
        private void Execute(T msg)
        {
            // The delegate is checked for null because Dispose clears it, and a message may still
            // reach Execute around that point.
            if (m_WMMsgEvent != null)
            {
                m_WMMsgEvent(msg);
            }
        }
        #region IDisposable 成员
        public void Dispose()
        {
            try
            {
                if (m_ThreadQueue4Msg != null)
                {
                    m_ThreadQueue4Msg.Dispose();
                    m_ThreadQueue4Msg = null;
                }
                m_WMMsgEvent = null;
            }
            catch (Exception e)
            {
                // Errors while disposing the queue are logged instead of thrown, so Dispose never
                // fails its caller.
                log.Error(e);
            }
        }
        #endregion

        private ThreadQueue<T> m_ThreadQueue4Msg = null;
        private TWMMsgDelegate<T> m_WMMsgEvent = null;
    }
}

/*
 * Passes window-message requests from any caller to a form's UI thread. MsgDataEnqueue wraps the
 * arguments in a WMMsgDataBody and puts it on a ThreadQueue that was built with Execute as its
 * handler. Execute then posts the stored delegate to the form with BeginInvoke, so the handler
 * runs on the form's thread and the queue does not wait for it. After Dispose the queue is gone
 * and any further messages are dropped without error.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Pridedor.Liger.Utils.Queue;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
	/// 消息请求
	/// </summary>
	public class WMMsgDataBody
	{
		/// <summary>
		/// Caller-chosen code that tells the handler which request this is; MsgDataEnqueue copies
		/// it as given.
		/// </summary>
		public int index;
		/// <summary>
		/// Starts empty, but MsgDataEnqueue overwrites it with whatever it is passed, null
		/// included.
		/// </summary>
		public string str_params = string.Empty;
        public string[] param_array;
	}

    /// <summary>
    /// Handles one queued window message on the form's thread.
    /// </summary>
    public delegate void WMMsgDelegate(WMMsgDataBody msg);

    public class MsgDispatcher : IDisposable
    {
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 报单请求队列数据
        /// </summary>
        private ThreadQueue<WMMsgDataBody> m_ThreadQueue4Msg;

        /// <summary>
        /// 父窗体
        /// </summary>
        private Form m_Parent;

        /// <summary>
        /// 用户界面处理delegate方法
        /// </summary>
        private WMMsgDelegate m_WMMsgEvent;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="WMMsgEvent"></param>
        public MsgDispatcher(Form parent, WMMsgDelegate WMMsgEvent)
        {
            this.m_Parent = parent;
            if (null == this.m_ThreadQueue4Msg)
            {
                // The queue hands each body to Execute; this wiring is the only route by which a
                // message reaches the form.
                this.m_ThreadQueue4Msg = new ThreadQueue<WMMsgDataBody>(this.Execute);
            }

            this.m_WMMsgEvent = WMMsgEvent;
        }

        /// <summary>
        /// 将消息放入请求队列
        /// </summary>
        /// <param name="index"></param>
        /// <param name="param"></param>
        /// <param name="param_array"></param>
        public void MsgDataEnqueue(int index, String param, string[] param_array)
        {
            WMMsgDataBody wmmd = new WMMsgDataBody();
            wmmd.index = index;
            wmmd.str_params = param;
            wmmd.param_array = param_array;
            // Once Dispose has nulled the queue, the new body is discarded without an error.
            if (null != this.m_ThreadQueue4Msg)
            {
                this.m_ThreadQueue4Msg.Enqueue(wmmd);
            }
        }

        /// <summary>
        /// 执行消息
        /// </summary>
        /// <param name="msg"></param>
        private void Execute(WMMsgDataBody msg)
        {
            // BeginInvoke needs a live window handle, so messages that arrive before the handle
            // exists or after the form is disposed are dropped, not retried.
            if (this.m_Parent.IsHandleCreated && !this.m_Parent.IsDisposed)
            {
                this.m_Parent.BeginInvoke(this.m_WMMsgEvent, msg);
            }
        }

        #region IDisposable メンバ

        public void Dispose()
        {
            try
            {
                if (null != this.m_ThreadQueue4Msg)
                {
                    // Any exception from tearing down the queue is logged below and not passed on
                    // to the caller of Dispose.
                    this.m_ThreadQueue4Msg.Dispose();
                    this.m_ThreadQueue4Msg = null;
                }

                this.m_WMMsgEvent = null;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion
    }
}

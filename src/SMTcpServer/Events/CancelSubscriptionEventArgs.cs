/*
 * Event data carrying the integer ID of a cancelled subscription request. RequestID and QueryID
 * read and write the same field, so setting either one changes both; the constructor sets its
 * first value.
 */
using System;
using System.Net.Sockets;

namespace SMTcpServer.Server.Events
{
    /// <summary>
    /// 取消订阅事件信息。
    /// </summary>
    public class CancelSubscriptionEventArgs : EventArgs
    {
        private int requestID;

        public CancelSubscriptionEventArgs(int requestID)
        {
            this.requestID = requestID;
        }

        /// <summary>
        /// 标志一个请求的id
        /// </summary>
        public int RequestID
        {
            get { return requestID; }
            set { requestID = value; }
        }

        /// <summary>
        /// The query ID of the cancelled subscription.
        /// </summary>
        public int QueryID
        {
            get
            {
                return this.requestID;
            }
            set
            {
                this.requestID = value;
            }
        }
    }
}

using System;

namespace SMTcpServer.Server.Events
{
    /// <summary>
    /// This event will create when someone request a cancel subscription message.
    /// </summary>
    public class CancelSubscriptionEventArgs : EventArgs
    {
        private int queryID;
        public CancelSubscriptionEventArgs(int queryID)
        {
            this.queryID = queryID;
        }

        /// <summary>
        /// The query ID of the cancelled subscription.
        /// </summary>
        public int QueryID
        {
            get
            {
                return this.queryID;
            }
            set
            {
                this.queryID = value;
            }
        }

    }
}

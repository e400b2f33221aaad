/*
 * Event data carrying one SubscriptionInfo reference; the property reads and replaces the
 * reference given to the constructor, with no null check.
 */
using System;
using System.Net.Sockets;

namespace SMTcpServer.Server.Events
{
    public class SubscriptionEventArgs : EventArgs
    {
        private SubscriptionInfo subscriptionInfo;
        public SubscriptionEventArgs(SubscriptionInfo subscriptionInfo)
        {
            this.subscriptionInfo = subscriptionInfo;
        }
        public SubscriptionInfo SubscriptionInfo
        {
            get { return subscriptionInfo; }
            set { subscriptionInfo = value; }
        }
    }
}

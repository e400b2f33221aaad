/*
 * Pairs a parsed header with its decoded body text, plus an optional SubscriptionInfo.
 * ClientSession builds one per received message; the body defaults to an empty string, which is
 * also what body-less messages receive.
 */
namespace SMTcpServer.Server
{
    /// <summary>
    /// 消息类
    /// </summary>
    public class MessageInfo
    {
        private MessageHead messageHead;
        /// <summary>
        /// 报文体
        /// </summary>
        private string messageBody = string.Empty;
        private SubscriptionInfo subscriptionInfo;

        public MessageHead MessageHead
        {
            get { return messageHead; }
            set { messageHead = value; }
        }

        public string MessageBody
        {
            get { return messageBody; }
            set { messageBody = value; }
        }


        public SubscriptionInfo SubscriptionInfo
        {
            get { return subscriptionInfo; }
            set { subscriptionInfo = value; }
        }
    }
}

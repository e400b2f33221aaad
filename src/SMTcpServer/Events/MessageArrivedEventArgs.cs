/*
 * Event data wrapping one received MessageInfo; ClientSession raises PacketArrival with it after
 * MessageHandler has handled the message.
 */
using System;
using System.Net.Sockets;

namespace SMTcpServer.Server.Events
{
    public class MessageArrivedEventArgs : EventArgs
    {
        private MessageInfo messageInfo;
        public MessageArrivedEventArgs(MessageInfo messageInfo)
        {
            this.messageInfo = messageInfo;
        }
        public MessageInfo MessageInfo
        {
            get { return messageInfo; }
            set { messageInfo = value; }
        }
    }
}

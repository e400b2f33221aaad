using System;
using System.Net.Sockets;

namespace SMTcpServer.Server.Events
{
    /// <summary>
    /// When one Send message arrive, this event will created and send,
    /// inlcuding sending socket and message bytes arrived
    /// </summary>
    public class SendMessageEventArgs : EventArgs
    {
        Socket clientSocket;
        byte[] messageBytes;

        /// <summary>
        /// Construction of class SendMessageEventArgs
        /// </summary>
        /// <param name="clientSocket"></param>
        /// <param name="messageBytes"></param>
        public SendMessageEventArgs(Socket clientSocket, byte[] messageBytes)
        {
            this.clientSocket = clientSocket;
            this.messageBytes = messageBytes;
        }

        /// <summary>
        /// Tthe socket the send message 
        /// </summary>
        public Socket ClientSocket
        {
            get
            {
                return this.clientSocket;
            }
            set
            {
                this.clientSocket = value;
            }
        }

        
        /// <summary>
        /// the message bytes 
        /// </summary>
        public byte[] MessageBytes
        {
            get
            {
                return this.messageBytes;
            }
            set
            {
                this.messageBytes = value;
            }
        }
    }
}

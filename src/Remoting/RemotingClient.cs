/*
 * Callback object whose BroadCast, invoked remotely, raises ReceiveMessageEvent in the owning
 * process.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    public class RemotingClient : MarshalByRefObject
    {
        public event BroadCastEventHandler ReceiveMessageEvent;
        public void BroadCast(MessageType messageType, object value)
        {
            ReceiveMessageEvent(messageType, value);
        }
        /// <summary>
        /// A null lease never expires.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}

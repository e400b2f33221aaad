/*
 * Defines the broadcast contract and the published object that implements it. BroadCastInfo calls
 * each subscriber of BroadCastEvent separately; a subscriber that throws is logged and then
 * skipped on every later broadcast, so one unreachable client does not stop delivery to the
 * others.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections.Generic;
    using log4net;
    using System.Reflection;
    using System.Collections.Generic;
    public interface IBroadCast
    {
        event BroadCastEventHandler BroadCastEvent;
        void BroadCastInfo(MessageType messageType, object value);
    }
    public delegate void BroadCastEventHandler(MessageType messageType, object value);
    public class RemotingServer : MarshalByRefObject, IBroadCast
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Delegates that have thrown; entries are never removed.
        /// </summary>
        private List<Delegate> m_CorruptDelegate = new List<Delegate>();
        public event BroadCastEventHandler BroadCastEvent;
        /// <summary>
        /// A null lease keeps the published object from expiring.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        public void BroadCastInfo(MessageType messageType, object value)
        {
            if (this.BroadCastEvent != null)
            {
                log.Info(messageType.ToString());
               
                BroadCastEventHandler BroadCastEventTemp = null;
                // Walking the invocation list instead of raising the event once is what lets each
                // failure be caught without skipping the remaining subscribers.
                foreach (Delegate del in BroadCastEvent.GetInvocationList())
                {
                    BroadCastEventTemp = (BroadCastEventHandler)del;                    
                    if (m_CorruptDelegate.Contains(BroadCastEventTemp))
                        continue;
                    try
                    {
                        BroadCastEventTemp(messageType, value);
                    }
                    catch (Exception exc)
                    {
                        log.Error("BroadCastInfo has errors : ", exc);
                        m_CorruptDelegate.Add(del);
                    }
                }
            }
        }
    }
}

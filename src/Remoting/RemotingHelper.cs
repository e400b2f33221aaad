/*
 * Base for the client and server helpers, holding the registered IPC channel and the
 * RemotingServer reference; Dispose unregisters the channel at most once.
 */
namespace Pridedor.Liger.Remoting
{
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Serialization.Formatters;

    public class RemotingHelper
    {
        protected IpcChannel m_ipc_Channel;
        protected bool IsDisposed = false;
        protected RemotingServer server;
        public RemotingServer RM_Server
        {
            get
            {
                return this.server;
            }
        }
        ~RemotingHelper()
        {
            Dispose();
        }
        public virtual void Dispose()
        {
            // The flag turns repeat calls, such as the finalizer's after an explicit Dispose, into
            // no-ops.
            if (this.IsDisposed == true)
                return;
            if (m_ipc_Channel != null)
            {
                ChannelServices.UnregisterChannel(m_ipc_Channel);
            }
            this.IsDisposed = true;
        }
    }
}

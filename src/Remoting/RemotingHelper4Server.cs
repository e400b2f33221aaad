/*
 * Singleton that publishes one RemotingServer over IPC for a guid and raises broadcasts on it from
 * the host. Until StartIpcServer has run, server is null and BroadCastInfo_Server drops messages
 * silently.
 */
namespace Pridedor.Liger.Remoting
{
    using System.Collections;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Serialization.Formatters;
    using System.Security.Principal;

    public class RemotingHelper4Server : RemotingHelper
    {
        private static RemotingHelper4Server instance = new RemotingHelper4Server();
        public static RemotingHelper4Server GetInstance()
        {
            return instance;
        }
        public void BroadCastInfo_Server(MessageType messageType, object value)
        {
            if (server != null)
                server.BroadCastInfo(messageType, value);
        }
        public void StartIpcServer(string guid)
        {
            BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
            // Full filter level is what lets clients pass delegates when subscribing to
            // BroadCastEvent.
            serverProv.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["name"] = "ipc";
            //服务器端的PortName设置为guid标识符，这可以唯一确定服务器
            props["portName"] = guid + "_S";
            //授权组为当前用户，这样同一用户的进程都能访问远程对象。
            props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
            m_ipc_Channel = new IpcChannel(props, clientProv, serverProv);
            ChannelServices.RegisterChannel(m_ipc_Channel, false);
            server = new RemotingServer();
            // Marshal publishes this one instance under the URI RemotingServer, so every client of
            // the guid shares its event and subscriber list.
            RemotingServices.Marshal(server, "RemotingServer");
        }
    }
}

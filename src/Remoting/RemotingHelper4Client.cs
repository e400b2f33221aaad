/*
 * Singleton that connects to the RemotingServer published for a guid and routes its broadcasts to
 * a handler in this process. It registers its own IPC channel because the server calls back: the
 * server's event gets a delegate to a local RemotingClient, whose BroadCast raises the caller's
 * handler.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Serialization.Formatters;
    using System.Security.Principal;
    public class RemotingHelper4Client : RemotingHelper
    {
        private static RemotingHelper4Client instance = new RemotingHelper4Client();
        private RemotingClient client = null;
        private BroadCastEventHandler m_clientReceiveMessageHandler;
        public RemotingClient RM_Client
        {
            get
            {
                return this.client; 
            }
        }
        public static RemotingHelper4Client GetInstance()
        {
            return instance;
        }
        public void ConnectIpcServer(string guid, BroadCastEventHandler clientReceiveMessageHandler)
        {
            BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
            // Full filter level lets delegates and object references sent by the server be
            // deserialized here.
            serverProv.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["name"] = "ipc";
            props["portName"] = guid + "_C";
            //授权组为当前用户，这样同一用户的进程都能访问远程对象。
            props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
            m_ipc_Channel = new IpcChannel(props, clientProv, serverProv);
            // Registering another channel named ipc in the same process throws, so this method can
            // succeed only once.
            ChannelServices.RegisterChannel(m_ipc_Channel, false);
            string url = "ipc://" + guid + "_S/" + "RemotingServer";
            server = (RemotingServer)Activator.GetObject(typeof(RemotingServer), url);
            this.client = new RemotingClient();
            client.ReceiveMessageEvent += clientReceiveMessageHandler;
            m_clientReceiveMessageHandler = new BroadCastEventHandler(client.BroadCast);
            server.BroadCastEvent += m_clientReceiveMessageHandler;
        }
    }
}

/*
 * A process-wide singleton that publishes one RemotingServer4SM object per GUID over a Windows IPC
 * channel. Starting a GUID registers a channel named the GUID plus "_SM_S" and marshals a new
 * server object under "SMServer" plus the GUID. Three dictionaries keyed by GUID hold the channel,
 * the object and its ObjRef, so that stopping can later unregister the channel and disconnect that
 * object. Stopping a GUID that was never started does nothing.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting;
    using System.Collections;
    using System.Runtime.Serialization.Formatters;
    using log4net;
    using System.Reflection;
    using System.Security.Principal;

    public class RMServer4SM
    {
        private static RMServer4SM instance = new RMServer4SM();
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected Dictionary<string, RemotingServer4SM> m_SM_ServerDic = new Dictionary<string, RemotingServer4SM>();
        public Dictionary<string, RemotingServer4SM> SM_ServerDic
        {
            get
            {
                return m_SM_ServerDic;
            }
        }

        protected Dictionary<string, IpcChannel> m_Channel4SMServerDic = new Dictionary<string, IpcChannel>();

        protected Dictionary<string, ObjRef> m_ObjRefDic = new Dictionary<string, ObjRef>();

        public static RMServer4SM GetInstance()
        {
            return instance;
        }

        public void StartIpcSMServer(string p_guid)
        {
            BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
            // At the Full filter level the server formatter also deserializes object references
            // and delegates passed by clients, which the Low level rejects.
            serverProv.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["name"] = p_guid + "_SM_S";
            props["portName"] = p_guid + "_SM_S";
            log.Info(p_guid + "_SM_S");
            // The pipe accepts only the current Windows identity, so client processes must run as
            // the same user.
            props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
            // If the same GUID is started twice, these entries are overwritten. Registering a
            // second channel with the same name makes RegisterChannel throw, and that exception
            // reaches the caller.
            m_Channel4SMServerDic[p_guid] = new IpcChannel(props, clientProv, serverProv);
            ChannelServices.RegisterChannel(m_Channel4SMServerDic[p_guid], false);
            m_SM_ServerDic[p_guid] = new RemotingServer4SM();
            m_ObjRefDic[p_guid] = RemotingServices.Marshal(m_SM_ServerDic[p_guid], "SMServer" + p_guid);
        }

        public void StopIpcSMServer(string p_guid)
        {
            if (m_Channel4SMServerDic.ContainsKey(p_guid))
            {
                IpcChannel m_ipcChannel = m_Channel4SMServerDic[p_guid];
                if (m_ipcChannel != null)
                {
                    log.InfoFormat("stop ipcchannel,key:{0}", p_guid);
                    // A failure to unregister is only logged, so the server object below is still
                    // disconnected.
                    try
                    {
                        ChannelServices.UnregisterChannel(m_ipcChannel);
                    }
                    catch (Exception exc)
                    {
                        log.Error(exc);
                    }
                }
                RemotingServer4SM m_server;
                if (m_SM_ServerDic.TryGetValue(p_guid, out m_server) && m_server != null)
                {
                    // Disconnect stops the object from taking further calls. The dictionary
                    // entries for the GUID stay in place.
                    RemotingServices.Disconnect(m_server);
                }
            }
        }
    }
}

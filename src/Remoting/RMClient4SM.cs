/*
 * Process-wide singleton that creates remoting proxies to RemotingServer4SM objects published over
 * IPC and keeps them in SM_ServerDic keyed by guid; callers connect once per guid, then reach the
 * server through the dictionary.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Channels.Ipc;
    using log4net;
    using System.Reflection;

    public class RMClient4SM
    {
        private static RMClient4SM instance = new RMClient4SM();
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected Dictionary<string, RemotingServer4SM> m_SM_ServerDic = new Dictionary<string, RemotingServer4SM>();
        public Dictionary<string, RemotingServer4SM> SM_ServerDic
        {
            get
            {
                return m_SM_ServerDic;
            }
        }

        protected IpcChannel m_Channel4SMClient;

        private BroadCastEventHandler m_clientReceiveMessageHandler;

        public static RMClient4SM GetInstance()
        {
            return instance;
        }

        public bool ConnectIpcSMServer(string p_guid)
        {
            bool result = true;
            string url = "ipc://" + p_guid + "_SM_S/SMServer" + p_guid;
            log.Info(url);
            try
            {
                // Assigning through the indexer replaces any proxy already stored for the guid
                // instead of throwing on the duplicate key.
                m_SM_ServerDic[p_guid] =
                (RemotingServer4SM)Activator.GetObject(typeof(RemotingServer4SM), url);
            }
            catch (Exception exc)
            {
                result = false;
                log.Error(exc);
            }
            // True unless creating the proxy threw; the exception is logged, not rethrown.
            return result;
        }
    }
}

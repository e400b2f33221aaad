/*
 * Process-wide singleton that creates remoting proxies to RemotingServer4VMLua objects over IPC
 * and keeps them in VMLua_ServerDic keyed by guid, replacing any earlier proxy for the same guid.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Channels.Ipc;
    using log4net;
    using System.Reflection;

    public class RMClient4VMLua
    {
        private static RMClient4VMLua instance = new RMClient4VMLua();
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected Dictionary<string, RemotingServer4VMLua> m_VMLua_ServerDic = new Dictionary<string, RemotingServer4VMLua>();
        public Dictionary<string, RemotingServer4VMLua> VMLua_ServerDic
        {
            get
            {
                return m_VMLua_ServerDic;
            }
        }

        protected IpcChannel m_Channel4VMLuaClient;

        public static RMClient4VMLua GetInstance()
        {
            return instance;
        }

        public void ConnectIpcVMLuaServer(string p_guid)
        {
            string url = "ipc://" + p_guid + "_VMLUA_S/VMLua" + p_guid;
            try
            {
                m_VMLua_ServerDic[p_guid] = (RemotingServer4VMLua)Activator.GetObject(typeof(RemotingServer4VMLua), url);
            }
            catch (Exception exc)
            {
                // Failures are only logged: the caller gets no result, and the dictionary keeps
                // whatever it held for the guid before.
                log.Error(exc);
            }
        }
    }
}

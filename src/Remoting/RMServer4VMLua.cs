/*
 * A process-wide singleton that publishes one RemotingServer4VMLua object per GUID over an IPC
 * channel named the GUID plus "_VMLUA_S". The channel and the object are kept in dictionaries
 * keyed by GUID. Starting returns false when channel registration throws, and in that case no
 * object is created or marshalled. Otherwise the object becomes reachable at the URI "VMLua" plus
 * the GUID. Stopping uses the same dictionaries to disconnect the object and unregister the
 * channel. It returns false for an unknown GUID or when either step throws.
 */
namespace Pridedor.Liger.Remoting
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Remoting.Channels;
    using System.Collections;
    using System.Runtime.Serialization.Formatters;
    using log4net;
    using System.Reflection;
    using System.Security.Principal;

    public class RMServer4VMLua
    {
        private static RMServer4VMLua instance = new RMServer4VMLua();
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected Dictionary<string, RemotingServer4VMLua> m_VMLua_ServerDic = new Dictionary<string, RemotingServer4VMLua>();
        public Dictionary<string, RemotingServer4VMLua> VMLua_ServerDic
        {
            get
            {
                return m_VMLua_ServerDic;
            }
        }

        protected Dictionary<string, IpcChannel> m_Channel4VMLuaServerDic = new Dictionary<string, IpcChannel>();

        public static RMServer4VMLua GetInstance()
        {
            return instance;
        }

        public bool StartIpcVMLuaServer(string p_guid)
        {
            bool result = true;
            BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
            serverProv.TypeFilterLevel = TypeFilterLevel.Full;
            //因为一个vmlua只有一个ipchannel，所以这里的名称可以不唯一，但必须确定跟客户端是匹配的
            string m_ipcChannelName = p_guid + "_VMLUA_S";
            IDictionary props = new Hashtable();
            props["name"] = m_ipcChannelName;
            props["portName"] = m_ipcChannelName;
            // Only the current Windows identity may connect, so the VMLua client must run as the
            // same user.
            props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
            // The channel is stored before it is registered, so a failed start still leaves it in
            // the dictionary. A later stop for that GUID will then try to unregister it, logging
            // any exception and returning false.
            m_Channel4VMLuaServerDic[p_guid] = new IpcChannel(props, clientProv, serverProv);
            try
            {
                ChannelServices.RegisterChannel(m_Channel4VMLuaServerDic[p_guid], false);
            }
            catch (Exception exc)
            {
                log.Error(exc);
                result = false;
            }
            if (!result)
            {
                return result;
            }
            //服务器端向客户端注册，客户端可以通过remotingName直接访问远程对象。
            m_VMLua_ServerDic[p_guid] = new RemotingServer4VMLua();
            // The ObjRef returned here is not kept, unlike in the SM server.
            RemotingServices.Marshal(m_VMLua_ServerDic[p_guid], "VMLua" + p_guid);
            return result;
        }

        public bool StopIpcVMLuaServer(string p_guid)
        {
            bool result = true;
            if (!m_Channel4VMLuaServerDic.ContainsKey(p_guid) || m_Channel4VMLuaServerDic[p_guid] == null)
            {
                return false;
            }
            try
            {
                if (m_VMLua_ServerDic.ContainsKey(p_guid) && m_VMLua_ServerDic[p_guid] != null)
                {
                    // The object is disconnected before its channel is removed. If Disconnect
                    // throws, the unregister step is skipped, the error is logged and false is
                    // returned.
                    RemotingServices.Disconnect(m_VMLua_ServerDic[p_guid]);
                }
                ChannelServices.UnregisterChannel(m_Channel4VMLuaServerDic[p_guid]);                
            }
            catch (Exception exc)
            {
                log.Error(exc);
                result = false;
            }
            return result;
        }
    }
}

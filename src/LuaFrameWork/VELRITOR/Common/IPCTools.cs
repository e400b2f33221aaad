using System;
using System.Collections.Generic;
using System.Reflection;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

namespace VELRITOR.Common
{
    #region 服务
    /// <summary>
    /// 通信对象 
    /// </summary>
    public class Server_Studio : MarshalByRefObject
    {
        /// <summary>
        /// Handler that incoming remote calls are forwarded to. It is null until AddInterface runs,
        /// and each later AddInterface call replaces it.
        /// </summary>
        private IStudioExecutor m_IStudioExecutor;
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 设置Studio命令处理实例
        /// </summary>
        public void AddInterface(IStudioExecutor iStudioExecutor)
        {
            m_IStudioExecutor = iStudioExecutor;
        }

        /// <summary>
        /// 执行Studio命令
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public String ExecuteStudioCommand(string DTSSystemID, String command, params string[] param)
        {
            // Runs in the process that published this object. With no handler attached, the remote
            // caller gets an empty string rather than an exception.
            if (m_IStudioExecutor != null)
                return m_IStudioExecutor.ExecuteStudioCommand(DTSSystemID, command, param);
            return string.Empty;
        }

        /// <summary>
        /// 设置使其永久生存
        /// </summary>
        /// <returns></returns>
        public override Object InitializeLifetimeService()
        {
            // Returning null gives the object an infinite lease, so the remoting lifetime service
            // never disconnects it while it is idle.
            return null;
        }
    }

    /// <summary>
    /// 通信对象
    /// </summary>
    public class Server_SM : MarshalByRefObject
    {
        /// <summary>
        /// Handler for SM commands, in the same role as the one in Server_Studio; it is null until
        /// AddInterface is called.
        /// </summary>
        private ISMExecutor m_ISMExecutor;
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 设置回复命令的实例
        /// </summary>
        public void AddInterface(ISMExecutor iSMExecutor)
        {
            m_ISMExecutor = iSMExecutor;
        }

        /// <summary>
        /// 回复命令
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public String ExecuteSMCommand(String command, params string[] param)
        {
            if (m_ISMExecutor != null)
                return m_ISMExecutor.ExecuteSMCommand(command, param);
            return string.Empty;
        }
        
        /// <summary>
        /// 设置使其永久生存
        /// </summary>
        /// <returns></returns>
        public override Object InitializeLifetimeService()
        {
            // Infinite lease, as in Server_Studio, so the published object stays reachable.
            return null;
        }
    }

    #endregion

    /// <summary>
    /// 作为Studio端-S的SM 客户端
    /// </summary>
    public class SM_As_Client
    {
        /// <summary>
        /// 静态方式
        /// </summary>
        private static SM_As_Client instance = new SM_As_Client();
        /// <summary>
        /// Returns the one instance created at type initialisation, so all callers share its proxy
        /// and URI.
        /// </summary>
        public static SM_As_Client GetInstance()
        {
            return instance;
        }

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected Server_Studio m_Server_Studio;
        protected IpcChannel m_Channel4SMClient;
        /// <summary>
        /// 远程服务对象
        /// </summary>
        public Server_Studio Server_Studio
        {
            get { return m_Server_Studio; }
        }

        /// <summary>
        /// Last URI passed to Activator.GetObject; it is empty until ConnectStudioServer runs.
        /// StartSMServerAndConnectStudio compares against it to decide whether to connect again.
        /// </summary>
        private string m_Ipc_Server_Uri = string.Empty;
        public string Ipc_Server_Uri
        {
            get { return m_Ipc_Server_Uri; }
        }


        /// <summary>
        /// 连接Studio的服务端
        /// </summary>
        /// <param name="p_studio_path"></param>
        /// <returns></returns>
        public bool ConnectStudioServer(string p_studio_path)
        {
            bool result = true;
            m_Ipc_Server_Uri = "ipc://" + p_studio_path + "_STUDIO_S/STUDIO_S" + p_studio_path;
            log.Info(m_Ipc_Server_Uri);
            try
            {
                // GetObject only builds a proxy and does not contact the Studio process until a
                // method is called, so true does not prove that the server is running.
                m_Server_Studio = (Server_Studio)Activator.GetObject(typeof(Server_Studio), m_Ipc_Server_Uri);
            }
            catch (Exception ex)
            {
                result = false;
                log.Error(ex);
            }
            return result;
        }

    }
    /// <summary>
    /// 作为Studio服务端，供SM用的客户端
    /// </summary>
    public class Studio_As_Client
    {

        /// <summary>
        /// 自动生成实例,静态方式
        /// </summary>
        private static Studio_As_Client instance = new Studio_As_Client();
        public static Studio_As_Client GetInstance()
        {
            return instance;
        }

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected Server_SM m_Server_SM;
        protected IpcChannel m_Channel4StudioClient;
        /// <summary>
        /// 远程服务对象
        /// </summary>
        public Server_SM Server_SM
        {
            get { return m_Server_SM; }
        }


        /// <summary>
        /// 连接SM的服务端
        /// </summary>
        /// <param name="p_DTS_SystemID"></param>
        /// <returns></returns>
        public bool ConnectSMServer(string p_DTS_SystemID)
        {
            bool result = true;
            string ipc_server_uri = "ipc://" + p_DTS_SystemID + "_SM_S/SM_S" + p_DTS_SystemID;
            log.Info(ipc_server_uri);
            try
            {
               
                // Each call overwrites the single proxy field, so this instance points only at the
                // most recently requested SM.
                m_Server_SM = (Server_SM)Activator.GetObject(typeof(Server_SM), ipc_server_uri);
            }
            catch (Exception ex)
            {
                result = false;
                log.Error(ex);
            }
            return result;
        }

    }

    public class IPCTools
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 用于启动本地服务的Ipc通道
        /// </summary>
        protected static Dictionary<string, IpcChannel> m_Channel4StudioServerDic = new Dictionary<string, IpcChannel>();
        /// <summary>
        /// Locally published Studio servers, keyed by the path given to StartStudioServer.
        /// </summary>
        private static Dictionary<string, Server_Studio> m_Studio_ServerDic = new Dictionary<string, Server_Studio>();
        public static Dictionary<string, Server_Studio> Studio_ServerDic
        {
            get { return IPCTools.m_Studio_ServerDic; }
            set { IPCTools.m_Studio_ServerDic = value; }
        }
        /// <summary>
        /// 用于启动本地服务的Ipc通道
        /// </summary>
        protected static Dictionary<string, IpcChannel> m_Channel4SMServerDic = new Dictionary<string, IpcChannel>();
        /// <summary>
        /// Keyed by system ID. It holds servers published by StartSMServer as well as proxies
        /// stored by IPCTools.ConnectSMServer, and it is the lock object for those paths, so
        /// replacing it through the setter changes what later calls lock on.
        /// </summary>
        private static Dictionary<string, Server_SM> m_SM_ServerDic = new Dictionary<string, Server_SM>();
        public static Dictionary<string, Server_SM> SM_ServerDic
        {
            get { return IPCTools.m_SM_ServerDic; }
            set { IPCTools.m_SM_ServerDic = value; }
        }


        /// <summary>
        /// -S 启动Studio端的服务
        /// </summary>
        /// <param name="path">Studio标识</param>
        /// <returns></returns>
        public static bool StartStudioServer(string path)
        {
            bool result = true;
            BinaryClientFormatterSinkProvider myClientProv = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider myServerProv = new BinaryServerFormatterSinkProvider();
            // Low is the more restrictive deserialisation level for incoming calls on the server
            // side.
            myServerProv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
            // The port name is also used as the channel name, and the client URI is built from it.
            string ipc_portName = path + "_STUDIO_S";

            System.Collections.IDictionary props = new System.Collections.Hashtable();
            props["name"] = ipc_portName;
            props["portName"] = ipc_portName;
            //
            // 此项切记要设置,否则报["拒绝访问。 (异常来自 HRESULT:0x80070005 (E_ACCESSDENIED))";
            props["authorizedGroup"] = "Everyone";

            // 创建隧道
            m_Channel4StudioServerDic[path] = new IpcChannel(props, myClientProv, myServerProv);
            // RegisterChannel throws if a channel with this name is already registered, for
            // example when the same path is started twice. The error is logged, false is returned,
            // and nothing is published.
            try
            {
                // 注册隧道
                ChannelServices.RegisterChannel(m_Channel4StudioServerDic[path], false);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                result = false;
            }
            if (!result)
                return result;

            //已经被注册,每次只能启动一次
            m_Studio_ServerDic[path] = new Server_Studio();
            // Publishes the object as "STUDIO_S" + path on this port, which is the address that
            // SM_As_Client.ConnectStudioServer builds.
            RemotingServices.Marshal(
                m_Studio_ServerDic[path],      // MarshalByRef对象
                "STUDIO_S" + path);
            return result;
        }
        /// <summary>
        /// -S 启动SM端的服务SM
        /// </summary>
        /// <param name="p_DTS_SystemID">交互系统ID</param>
        /// <returns></returns>
        public static bool StartSMServer(string p_DTS_SystemID)
        {
            bool result = true;
            BinaryClientFormatterSinkProvider myClientProv = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider myServerProv = new BinaryServerFormatterSinkProvider();
            myServerProv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

            System.Collections.IDictionary props = new System.Collections.Hashtable();
            // The port name p_DTS_SystemID + "_SM_S" must match the URI built in
            // Studio_As_Client.ConnectSMServer.
            props["name"] = p_DTS_SystemID + "_SM_S";
            props["portName"] = p_DTS_SystemID + "_SM_S";
            log.Info(p_DTS_SystemID + "_SM_S");
            //
            // 此项切记要设置,否则报["拒绝访问。 (异常来自 HRESULT:0x80070005 (E_ACCESSDENIED))";
            props["authorizedGroup"] = "Everyone";

            // 创建隧道
            m_Channel4SMServerDic[p_DTS_SystemID] = new IpcChannel(props, myClientProv, myServerProv);
            try
            {
                // 注册隧道
                ChannelServices.RegisterChannel(m_Channel4SMServerDic[p_DTS_SystemID], false);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                result = false;
            }
            if (!result)
                return result;

            // Locked so that publishing cannot interleave with StopSMServer or
            // IPCTools.ConnectSMServer, which lock the same dictionary.
            lock (m_SM_ServerDic)
            {
                m_SM_ServerDic[p_DTS_SystemID] = new Server_SM();
                RemotingServices.Marshal(
                    m_SM_ServerDic[p_DTS_SystemID],      // MarshalByRef对象
                    "SM_S" + p_DTS_SystemID);
            }
            return result;
        }

        /// <summary>
        /// 停止SM端的服务：断开已发布的对象，注销其通道
        /// </summary>
        public static void StopSMServer()
        {
            // Each object is disconnected first, so proxies in other processes stop reaching it;
            // the map is then emptied under the same lock.
            lock (m_SM_ServerDic)
            {
                foreach (Server_SM server in m_SM_ServerDic.Values)
                {
                    RemotingServices.Disconnect(server);
                }
                m_SM_ServerDic.Clear();
            }
            // Channels are stopped and unregistered after their objects are disconnected; this
            // loop runs outside the lock.
            foreach (IpcChannel channel in m_Channel4SMServerDic.Values)
            {
                channel.StopListening(null);
                ChannelServices.UnregisterChannel(channel);
            }
            m_Channel4SMServerDic.Clear();
        }

        /// <summary>
        /// 透传Studio，启动SM端-S，并连接Studio
        /// </summary>
        /// <param name="iSMExecutor">SM命令处理接口</param>
        /// <param name="p_DTS_SystemID">交互系统ID</param>
        /// <param name="studio_ProcessID">需要连接的Studio进程ID</param>
        public static bool StartSMServerAndConnectStudio(ISMExecutor iSMExecutor, string p_DTS_SystemID, string studio_ProcessID)
        {
            bool result = true;
            // The server is started only once per system ID. When it already exists, the handler
            // passed here is not attached.
            if (!m_SM_ServerDic.ContainsKey(p_DTS_SystemID))
            {
                result = StartSMServer(p_DTS_SystemID);
                if (!result)
                    return false;
                m_SM_ServerDic[p_DTS_SystemID].AddInterface(iSMExecutor);
            }
            // Connects only when no URI has been built yet, or when the stored URI names a
            // different Studio; the string built here uses ConnectStudioServer's format.
            if (string.IsNullOrEmpty(SM_As_Client.GetInstance().Ipc_Server_Uri)
                || SM_As_Client.GetInstance().Ipc_Server_Uri != ("ipc://" + studio_ProcessID + "_STUDIO_S" + "/STUDIO_S" + studio_ProcessID))
            {
                try
                {
                    // On a connection attempt, its result is returned directly; an exception is
                    // only logged.
                    result = SM_As_Client.GetInstance().ConnectStudioServer(studio_ProcessID);

                    return result;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            return false;
        }

        public static bool ConnectSMServer(string DTSSystemID)
        {
          
            bool result = false;
            // Locks through the property, which is the dictionary that StartSMServer and
            // StopSMServer lock unless the setter has replaced it.
            lock (SM_ServerDic)
            {
                result = Studio_As_Client.GetInstance().ConnectSMServer(DTSSystemID);
                if (result)
                {
                    // Stores the remote proxy under the system ID in the same dictionary that
                    // holds locally published servers.
                    SM_ServerDic[DTSSystemID] = Studio_As_Client.GetInstance().Server_SM;
                }
            }
            return result;
        }




    }
}

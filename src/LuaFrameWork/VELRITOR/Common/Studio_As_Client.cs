/*
 * Gives the Studio process one shared way to reach the SM server. ConnectSMServer builds an IPC
 * address from a system ID and stores a Server_SM proxy. The Server_SM property returns that proxy
 * afterwards, and null before any connection attempt.
 */
using System;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Reflection;
using log4net;

namespace VELRITOR.Common
{
	// 单例
	public class Studio_As_Client
	{
		 protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		 private static Studio_As_Client instance = new Studio_As_Client();
		 
		 protected Server_SM m_Server_SM;

		 public Server_SM Server_SM
		 {
			 get { return m_Server_SM; }
		 }
		
		 protected IpcChannel m_Channel4StudioClient;


		 public Studio_As_Client()
		 {
			 
		 }

		 public static Studio_As_Client GetInstance()
		 {
			 return instance;
		 }

		 

		 public bool ConnectSMServer(string p_DTS_SystemID)
		 {
			 bool ret = true;
			 
			 string Ipc_Server_Uri = "ipc://" + p_DTS_SystemID + "_SM_S/SM_S" + p_DTS_SystemID;
			 log.Info(Ipc_Server_Uri);

			 try
			 {
				// 通过远程激活对象，就可以远程调用 服务端中的函数
				m_Server_SM = ((Server_SM)Activator.GetObject(typeof(Server_SM), Ipc_Server_Uri));
							
			 }
			 catch (Exception e)
			 {
				  ret = false;
				  log.Error(e);
			 }
			 return ret;
		 }

	}
}

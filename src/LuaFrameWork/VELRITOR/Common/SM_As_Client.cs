/*
 * Gets a remoting proxy to the Studio-side Server_Studio over IPC and keeps it in one shared
 * instance created when the type loads. ConnectStudioServer builds the IPC address from a path,
 * stores it, and must run before Server_Studio is read; until then the property returns null.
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
	public class SM_As_Client
	{
		 protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		 private static SM_As_Client instance = new SM_As_Client();
		 
		 protected Server_Studio m_Server_Studio;

		 public Server_Studio Server_Studio
		 {
			 get { return m_Server_Studio; }
		 }
		 protected IpcChannel m_Channel4SMClient;

		 private string m_Ipc_Server_Uri = string.Empty;
		 public string Ipc_Server_Uri
		 {
			 get { return m_Ipc_Server_Uri; }
		 }
		
		 public SM_As_Client()
		 {

		 }

		 public static SM_As_Client GetInstance()
		 {
			 return instance;
		 }

		 
		 // 通过当前主窗口路径做为客户端与Studio的Server进行对话
		 public bool ConnectStudioServer(string p_studio_path)
		 {
			 bool ret = true;
			 
			 m_Ipc_Server_Uri = "ipc://" + p_studio_path + "_STUDIO_S/STUDIO_S" + p_studio_path;
			 log.Info(m_Ipc_Server_Uri);
			 // 建立客户端，SM主动连接Studio的服务
			 try
			 {
				// 通过远程激活对象，就可以远程调用 服务端中的函数
				m_Server_Studio = ((Server_Studio)Activator.GetObject(typeof(Server_Studio), m_Ipc_Server_Uri));
							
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

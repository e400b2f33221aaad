/*
 * Serves the Studio side in the same way: remote callers invoke ExecuteStudioCommand, which passes
 * the system ID, command and arguments to the executor set by AddInterface. If no executor was
 * set, it returns an empty string.
 */
using System;
using System.Reflection;

using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using log4net;


namespace VELRITOR.Common
{
	public class Server_Studio : MarshalByRefObject
	{
		 private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		 private IStudioExecutor m_IStudioExecutor;

		 public void AddInterface(IStudioExecutor iStudioExecutor)
		 {
			m_IStudioExecutor = iStudioExecutor;
		 }


		 // 由远程客户端调用	
		 public string ExecuteStudioCommand(string DTSSystemID, string command, params string[] param)
        {
			 if (m_IStudioExecutor != null)
			 {
				return m_IStudioExecutor.ExecuteStudioCommand(DTSSystemID, command, param);
			 }
			 return string.Empty;
        }
		 
		 /// <summary>
		 /// A null lease means the remoting runtime keeps this object alive with no expiry.
		 /// </summary>
		 public override object InitializeLifetimeService()
		 {
			 return null;
		 }
		
	}

}

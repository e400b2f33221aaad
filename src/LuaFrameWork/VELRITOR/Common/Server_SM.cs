/*
 * Exposes a remotable object. Its ExecuteSMCommand passes each call to the executor set through
 * AddInterface, and returns an empty string when no executor has been set.
 */
using System;
using System.Reflection;

using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using log4net;


namespace VELRITOR.Common
{
	public class Server_SM : MarshalByRefObject
	{
		 private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		 private ISMExecutor m_ISMExecutor;

		 public void AddInterface(ISMExecutor iSMExecutor)
		 {
			m_ISMExecutor = iSMExecutor;
		 }


		 // 由远程客户端调用	
		 public string ExecuteSMCommand(string command, params string[] param)
        {
			if (m_ISMExecutor != null)
			{
				return m_ISMExecutor.ExecuteSMCommand(command, param);
			}
			 return string.Empty;
        }
	
		 /// <summary>
		 /// Returning null gives an infinite lease, so the remoting runtime never disconnects this
		 /// object for lack of calls.
		 /// </summary>
		 public override object InitializeLifetimeService()
		 {
			 return null;
		 }
	}

}

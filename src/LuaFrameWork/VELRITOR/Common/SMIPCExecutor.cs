using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using LuaFrameWork;
using RaltaVo;
using RaltaVo.Dialogs.Fast;

namespace VELRITOR.Common
{
    /// <summary>
    /// Runs the strategy studio's commands in this control bar (the studio calls them over the IPC
    /// channel that IPCTools.StartSMServerAndConnectStudio opens).
    /// </summary>
    public class SMIPCExecutor : ISMExecutor
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly SMIPCExecutor m_instance = new SMIPCExecutor();
        private UserPSVPasswordManagerForm m_passwordManagerForm;

        private SMIPCExecutor()
        {
        }

        public static SMIPCExecutor GetInstance()
        {
            return m_instance;
        }

        public string ExecuteSMCommand(string command, params string[] param)
        {
            log.InfoFormat("studio command:{0}", command);
            MainControlBarForm bar = MainControlBarForm.Instance;
            switch (command)
            {
                case "CloseSMByStrategyStudio":
                    // param: save the layout ("1"), stop the strategies ("1")
                    bar.CloseSMByStrategyStudio(param);
                    return "true";
                case "StartUserPSVPasswordManagerForm":
                    bar.BeginInvoke(new MethodInvoker(ShowPasswordManagerForm));
                    return "true";
                case "IsUSBKeyCertify":
                    // "0" answers yes, as the token calls do; the studio then writes the new password to the key.
                    return CallBackClass.USBKeyCertify ? "0" : "1";
                default:
                    return string.Empty;
            }
        }

        private void ShowPasswordManagerForm()
        {
            if (m_passwordManagerForm == null || m_passwordManagerForm.IsDisposed)
            {
                m_passwordManagerForm = new UserPSVPasswordManagerForm();
            }
            m_passwordManagerForm.Show();
            m_passwordManagerForm.Activate();
        }
    }
}

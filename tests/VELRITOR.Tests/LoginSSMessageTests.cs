using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyStudio.Common;
using VELRITOR.Common;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>LoginSS messages of the logged-in control bar through LoginSSHelper.dll: its log-out, and the strategy monitor's check of the log-in.</summary>
    [Collection("session")]
    public class LoginSSMessageTests
    {
        private readonly Session session;

        public LoginSSMessageTests(Session session) { this.session = session; }

        /// <summary>
        /// Once the bar has logged out of LoginSS (UserLogout), a strategy monitor it opens asks LoginSS
        /// about the bar's log-in (OpenSMEvent) and is refused. The reconnect dialog then logs in again.
        /// </summary>
        [Fact]
        public void AfterTheBarLogsOutAMonitorItOpensIsRefusedByLoginSS()
        {
            session.Bar.GetType().GetMethod("SendUserLogOutMsg", Session.Any).Invoke(session.Bar, null);
            // As in ControlBarDealTests (unless it ran): the Studio's side of the IPC channel answers for the strategy's password.
            string process = Process.GetCurrentProcess().Id.ToString();
            if (!IPCTools.Studio_ServerDic.ContainsKey(process))
            {
                StudioIPCExecutor.GetInstance().StartStudioServer();
                GlobalEventManager.ExecuteSMCommand += e => e.Result = e.Command == "ConfirmStrategyPSVPassword" ? "True" : "";
                SM_As_Client.GetInstance().ConnectStudioServer(process);
            }
            object[] connected = { Message.Create(session.Bar.Handle, 1026, (IntPtr)1, IntPtr.Zero) };
            session.Bar.GetType().GetMethod("DefWndProc", Session.Any).Invoke(session.Bar, connected);
            var messages = new List<string>();
            Tools.Tests.Dialogs.While(() =>
            {
                session.Bar.GetType().GetMethod("ToolStripMenuItemDeal_Click", Session.Any).Invoke(session.Bar, new object[] { null, EventArgs.Empty });
                ContextMenuStrip menu = Session.Get<ContextMenuStrip>(session.Bar, "contextMenuShortcut");
                menu.Items["S1001"].PerformClick();
                menu.Close();
                for (int i = 0; i < 300 && messages.Count == 0; i++, Thread.Sleep(100)) Application.DoEvents();
                return DialogResult.None;
            }, box =>
            {
                if (box is MainForm) return false;
                messages.Add(Tools.Tests.Dialogs.Text(box));
                return true;
            });
            Assert.Contains("验证不通过", Assert.Single(messages));
            Tools.Tests.Dialogs.While(new RaltaVo.Dialogs.GlobalConfig.ConnectLoginSSDialog(), box => true);
        }
    }
}

using System;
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
    /// <summary>A running server strategy's out-event shows in the monitor the control bar opens for it.</summary>
    [Collection("session")]
    public class OutEventTests
    {
        private readonly Session session;

        public OutEventTests(Session session) { this.session = session; }

        [Fact]
        public void TheMonitorShowsTheOutEventOfItsServerStrategy()
        {
            // The bar asks the Studio (its IPC side runs in this process, once) for the strategy's password first.
            if (SM_As_Client.GetInstance().Server_Studio == null)
            {
                StudioIPCExecutor.GetInstance().StartStudioServer();
                GlobalEventManager.ExecuteSMCommand += e => e.Result = e.Command == "ConfirmStrategyPSVPassword" ? "True" : "";
                SM_As_Client.GetInstance().ConnectStudioServer(Process.GetCurrentProcess().Id.ToString());
            }
            // The fixture never shows the bar: the test hands it the "connected" message (1026) the library posts.
            object[] connected = { Message.Create(session.Bar.Handle, 1026, (IntPtr)1, IntPtr.Zero) };
            session.Bar.GetType().GetMethod("DefWndProc", Session.Any).Invoke(session.Bar, connected);
            object[] psv = { "P1", "S1001", "1", "Moving average cross", "P1" };
            new Thread(() => session.Bar.GetType().GetMethod("StartSM", Session.Any).Invoke(session.Bar, psv)) { IsBackground = true }.Start();

            MainForm monitor = null;
            DataGridView table = null;
            for (int i = 0; i < 600 && (table == null || table.Rows.Count == 0); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
                monitor = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                DialogWorkSpace dws = monitor == null ? null : BaseForm.GetDialogWorkSpace(monitor.Guid);
                if (dws != null && dws.AllFormSubInfoDic.ContainsKey("Main"))
                    table = dws.AllFormSubInfoDic["Main"].SubPanelDic["Position"].Controls.Find("PositionTable", true).OfType<DataGridView>().FirstOrDefault();
            }
            Assert.Equal("IF2401", table.Rows[0].Cells["IssueCode"].Value);
            monitor.Close();
            ((Button)Application.OpenForms.OfType<LuaFrameWork.SMGui.CustomerControls.BaseControl.CustomerMessageBox>().Single().AcceptButton).PerformClick();
        }
    }
}

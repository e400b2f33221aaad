using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork;
using RaltaVo.Dialogs;
using StrategyMonitor.Server;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>The control bar's own jobs in the logged-in session: agreement, connection settings,
    /// strategy upgrade, order and quote status (exit saving the layout and user settings: ControlBarStartJobsTests).</summary>
    [Collection("session")]
    public class ControlBarJobsTests
    {
        private readonly Session session;
        public ControlBarJobsTests(Session session) { this.session = session; }

        private object Call(string method, params object[] args)
        {
            return session.Bar.GetType().GetMethod(method, Session.Any).Invoke(session.Bar, args);
        }

        private void Set(string field, object value)
        {
            session.Bar.GetType().GetField(field, Session.Any).SetValue(session.Bar, value);
        }

        /// <summary>The agreement is asked when the bar starts with -IsShowAgreement 1 (the test's
        /// own switch); it is accepted only once its box is ticked.</summary>
        [Fact]
        public void TheAgreementIsShownAndAcceptedOnlyOnceTheUserTicksHisConsent()
        {
            string download = Path.Combine(Application.StartupPath, CallBackClass.CompalyCode + "_DownLoadData");   // where the dialog keeps the agreement
            bool kept = Directory.Exists(download);
            Set("m_isShowAgreement", "1");
            bool okBeforeTick = true;
            string shown = null;
            bool accepted = false;
            try
            {
                Tools.Tests.Dialogs.While(() => { accepted = (bool)Call("ShowAgreement"); return DialogResult.None; }, f =>
                {
                    if (!(f is AgreementDialog)) return false;
                    Button ok = (Button)f.AcceptButton;
                    okBeforeTick = ok.Enabled;
                    shown = Session.Get<TextBox>(f, "textBoxAgreement").Text;
                    Session.Get<CheckBox>(f, "checkBoxAgree").Checked = true;
                    ok.PerformClick();
                    return false;
                });
            }
            finally
            {
                Set("m_isShowAgreement", "0");
                if (!kept && Directory.Exists(download)) Directory.Delete(download, true);
            }
            Assert.False(okBeforeTick);
            Assert.Contains("用户协议", shown);
            Assert.True(accepted);
        }

        /// <summary>Connection settings: a line added to the server's list in IpConnect is saved to
        /// ClientConfig.xml and listed when the settings are opened again.</summary>
        [Fact]
        public void AConnectionLineAddedInTheSettingsIsSavedAndReadBack()
        {
            string config = Path.Combine(Application.StartupPath, "ClientConfig.xml");
            string kept = File.ReadAllText(config), host = null;
            try
            {
                EditSettings(ip =>
                {
                    Tools.Tests.Dialogs.While(() => { Session.Get<Button>(ip, "buttonAdd").PerformClick(); return DialogResult.None; }, f =>
                    {
                        AddIpConfig add = f as AddIpConfig;
                        if (add == null) return true;   // the message box showing the new HOST
                        add.textBoxServerName.Text = "Backup";
                        add.textBoxServerIP.Text = "127.0.0.2:9400:9401";
                        add.checkBoxHttp.Checked = true;
                        add.textBoxHTTPNewVersionPath.Text = "http://127.0.0.2/update";
                        Session.Get<Button>(add, "buttonOK").PerformClick();
                        host = add.HOST;
                        return false;
                    });
                    Session.Get<Button>(ip, "buttonSave").PerformClick();
                });
                string[] listed = null;
                EditSettings(ip => listed = Session.Get<DataGridView>(ip, "dataGridViewIpList").Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells["Column2"].Value + "_" + r.Cells["Column1"].Value).ToArray());
                Assert.Equal(new[] { "127.0.0.1:9300:9301_", "127.0.0.2:9400:9401_Backup" }, listed);
                var shown = new System.Xml.XmlDocument();   // the HOST element the dialog shows, as the file holds it
                shown.LoadXml(host);
                Assert.Equal("http://127.0.0.2/update", shown.DocumentElement.GetAttribute("NewVersionPath"));
            }
            finally { File.WriteAllText(config, kept); }
        }

        /// <summary>Opens the bar's connection settings, edits its first server in IpConnect and closes.</summary>
        private void EditSettings(Action<Form> edit)
        {
            Tools.Tests.Dialogs.While(() => { Call("ToolStripMenuItemConnectionServer_Click", null, EventArgs.Empty); return DialogResult.None; }, f =>
            {
                if (f is SystemConfigDialog)
                    f.BeginInvoke(new MethodInvoker(() => { Session.Get<Button>(f, "buttonEdit").PerformClick(); f.Close(); }));
                else if (f is IpConnect)
                    f.BeginInvoke(new MethodInvoker(() => { edit(f); f.Close(); }));
                return false;
            });
        }

        /// <summary>-UPGRADEPSV "P1,S1001,1,x": the dialog offers S1001's other published version and
        /// moves the user's portfolio to it.</summary>
        [Fact]
        public void TheUpgradeDialogMovesThePortfolioToTheChosenVersion()
        {
            string[] offered = null;
            Tools.Tests.Dialogs.While(() => { Call("OpenUpgradePSV", "P1,S1001,1,0"); return DialogResult.None; }, f =>
            {
                if (!(f is ChangePSVVersionDialog)) return false;
                ListBox versions = Session.Get<ListBox>(f, "listBoxVersion");
                offered = versions.Items.Cast<string>().ToArray();
                versions.SelectedIndex = 0;
                Session.Get<Button>(f, "buttonOK").PerformClick();
                return false;
            });
            var access = new DataAccess.Data.CommonAccess();
            string sql = "select SVNVersion from DTSUserPortfolioStrategyTable where UserID = 'demo' and PortfolioID = 'P1' and StrategyID = 'S1001'";
            string version = access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, "_Query").Rows[0][0].ToString();
            access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(DataAccess.Data.DTSUserPortfolioStrategyTable.UPDATE_SVNVersion, "1", "demo", "P1", "S1001", "2"), "2");
            Assert.Equal(new[] { "2" }, offered);
            Assert.Equal("2", version);
        }

        /// <summary>The event library's order and quote link states reach the bar as window messages
        /// 1027/1028 (posted to its own handle) and show in the status dialogs its two boxes open.</summary>
        [Fact]
        public void TheOrderAndQuoteLinkStatesShowInTheBarsStatusDialogs()
        {
            IntPtr kept = CallBackClass.MainControlFormHanlde;
            CallBackClass.MainControlFormHanlde = session.Bar.Handle;   // as the bar's Load sets it
            Set("m_isLoginSuccess", true);   // as the bar's Login(false, true) returns it (MainControlBarForm.LoadAndLogin.cs:594)
            try
            {
                Call("UpdateDBData");   // the reference data the bar's Load has loaded once connected
                CallBackClass.ImStatusCallbackProc(1);
                CallBackClass.QutoStatusCallbackProc(0);
                Tools.Tests.Dialogs.Pump(() => Session.Get<System.Collections.Generic.List<string>>(session.Bar, "m_marketCodeInterest") != null);
                foreach (string box in new[] { "textBoxQutation", "textBoxOrder" })
                {
                    Control c = Session.Get<Control>(session.Bar, box);
                    c.GetType().GetMethod("OnMouseDoubleClick", Session.Any).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0) });
                }
                StatusDialog order = Session.Get<StatusDialog>(session.Bar, "m_ImStatusDialog");
                StatusDialog quote = Session.Get<StatusDialog>(session.Bar, "m_QutoStatusDialog");
                Tools.Tests.Dialogs.Pump(() => order.Visible && quote.Visible);
                Func<Form, string> state = f => f.Controls.Find("LabelStatusCF", true).Single().Text;
                Assert.Equal("下单状态 正常", order.Text + " " + state(order));
                Assert.Equal("行情状态 断开", quote.Text + " " + state(quote));
                order.Close();
                quote.Close();
            }
            finally
            {
                CallBackClass.QutoStatusCallbackProc(1);
                CallBackClass.MainControlFormHanlde = kept;
            }
        }

        /// <summary>The Studio's -OPENTM line for S1001: the bar opens the test monitor in its own
        /// process, following the started strategy on the session's connection.</summary>
        [Fact]
        public void TheTestMonitorOpensOnTheBarsSessionFollowingTheStartedStrategy()
        {
            CallBackClass.ControlSS(SSEnum.Start, "P1", "S1001", "1");
            CallBackClass.SCSGUIEDIT_CALP_SUBJECT = "SCSGUIEDIT";   // the bar's -C and -D switches
            CallBackClass.SCSMONITOR_CALP_SUBJECT = "SCSMONITOR";
            Call("OpenTM", "1,P1,S1001,S1001,0,1,demo,10,20,800,600");
            TestMonitor.TMGui.TestMonitorFrm tm = Application.OpenForms.OfType<TestMonitor.TMGui.TestMonitorFrm>().Single();
            try
            {
                TestMonitor.TMSystemDataHandler handler = TestMonitor.TestMonitorHandler.GetInstance().GetSystemDataHandler(tm.Guid);
                Tools.Tests.Dialogs.Pump(() => handler.SsStatus == 1);
                Assert.Equal("P1/S1001/1 1", handler.PortfolioID + "/" + handler.StrategyID + "/" + handler.VersionID + " " + handler.SsStatus);
            }
            finally
            {
                tm.Close();
                CallBackClass.ControlSS(SSEnum.Stop, "P1", "S1001", "1");
            }
        }

        /// <summary>The same line when the owner's name holds a space: the test monitor gets the whole name.</summary>
        [Fact]
        public void TheTestMonitorOpenedFromTheBarGetsAnOwnersNameWithASpaceWhole()
        {
            string kept = CallBackClass.OwnerName;
            CallBackClass.OwnerName = "Demo Trader";
            CallBackClass.ControlSS(SSEnum.Start, "P1", "S1001", "1");
            CallBackClass.SCSGUIEDIT_CALP_SUBJECT = "SCSGUIEDIT";
            CallBackClass.SCSMONITOR_CALP_SUBJECT = "SCSMONITOR";
            Call("OpenTM", "1,P1,S1001,S1001,0,1,demo,10,20,800,600");
            TestMonitor.TMGui.TestMonitorFrm tm = Application.OpenForms.OfType<TestMonitor.TMGui.TestMonitorFrm>().Single();
            try
            {
                Assert.Equal("Demo Trader", TestMonitor.TestMonitorHandler.GetInstance().GetSystemDataHandler(tm.Guid).UserName);
            }
            finally
            {
                tm.Close();
                CallBackClass.ControlSS(SSEnum.Stop, "P1", "S1001", "1");
                CallBackClass.OwnerName = kept;
            }
        }

        /// <summary>常用策略's monitor for a strategy and an owner whose names hold a space: the monitor gets both names whole.</summary>
        [Fact]
        public void TheOftenUsedStrategiesMonitorGetsNamesWithASpaceWhole()
        {
            string kept = CallBackClass.OwnerName;
            CallBackClass.OwnerName = "Demo Trader";
            RaltaVo.Dialogs.CommonStrategy.CommonStrategyForm form = new RaltaVo.Dialogs.CommonStrategy.CommonStrategyForm();
            IntPtr handle = form.Handle;   // the form the monitor's open is posted to
            LuaFrameWork.SMGui.MainForm monitor = null;
            try
            {
                form.GetType().GetMethod("SubThreadStartSM", Session.Any).Invoke(form, new object[] { new[] { "P1", "P1", "S1001", "My Strategy", "1", "0" } });
                Tools.Tests.Dialogs.Pump(() => (monitor = Application.OpenForms.OfType<LuaFrameWork.SMGui.MainForm>().FirstOrDefault()) != null);
                var sdh = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(monitor.Guid);
                Assert.Equal("My Strategy/Demo Trader", sdh.StrategyName + "/" + sdh.UserName);
            }
            finally
            {
                if (monitor != null)
                {
                    monitor.Close();
                    ((Button)Application.OpenForms.OfType<LuaFrameWork.SMGui.CustomerControls.BaseControl.CustomerMessageBox>().Last().AcceptButton).PerformClick();
                    Tools.Tests.Dialogs.Pump(() => monitor.IsDisposed);
                }
                form.Dispose();
                CallBackClass.ControlSS(SSEnum.Stop, "P1", "S1001", "1_0");
                CallBackClass.OwnerName = kept;
            }
        }
        /// <summary>A local strategy's -OpenSM line, as the KV channel hands it to the bar (DTSSysKVMsgHandler.VMLocalStrategy):
        /// the bar runs it in its local Lua VM and its monitor draws the strategy's layout (the table the script fills).</summary>
        [Fact]
        public void ALocalStrategyOpensInItsMonitorAndFillsItsLayout()
        {
            IntPtr handle = session.Bar.Handle;   // the bar's window, which the open is posted to
            string dir = Application.StartupPath + @"\lua\backtest\";
            Call("SubThreadOpenSM", string.Join(",", (int)ClientMode.MonitorStrategy, "db5f48ecde164902997deb77029d9e3b", "ChooseStock", "1.0.0801",
                dir + "ChooseStock.xml", dir + "ChooseStock.lua", (int)LuaFrameWork.LocalLuaVM.StrategyRunMode.PureLuaLocal, "", "", "", 0, 0, 1000, 700));
            LuaFrameWork.SMGui.MainForm monitor = null;
            DataGridView quotes = null;
            Tools.Tests.Dialogs.Pump(() => (monitor = Application.OpenForms.OfType<LuaFrameWork.SMGui.MainForm>().FirstOrDefault()) != null
                && (quotes = Quotes(monitor)) != null && quotes.Rows.Count == 2);
            try
            {
                Assert.Equal(new[] { "600000", "600036" }, quotes.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Code"].Value)));
            }
            finally
            {
                monitor.Close();   // as its user closes it, the exit question (the newest box) answered yes
                ((Button)Application.OpenForms.OfType<LuaFrameWork.SMGui.CustomerControls.BaseControl.CustomerMessageBox>().Last().AcceptButton).PerformClick();
                Tools.Tests.Dialogs.Pump(() => monitor.IsDisposed);
            }
        }

        /// <summary>The Studio's -OpenSM line, its strategy's name holding a space ("Choose Stock", quoted as the Studio quotes it):
        /// the bar takes the whole quoted list, and the strategy's monitor draws its layout.</summary>
        [Fact]
        public void AStudiosOpenSMLineWithASpaceInTheStrategysNameOpensItsMonitor()
        {
            IntPtr handle = session.Bar.Handle;
            Call("DoSM4StrategyStudio", " -OpenSM \"" + LocalStrategy(ClientMode.MonitorStrategy, "db5f48ecde164902997deb77029d9e3b", "Choose Stock") + "\"");
            LuaFrameWork.SMGui.MainForm monitor = null;
            DataGridView quotes = null;
            Tools.Tests.Dialogs.While(() => Tools.Tests.Dialogs.Pump(() => (monitor = Application.OpenForms.OfType<LuaFrameWork.SMGui.MainForm>().FirstOrDefault()) != null
                && (quotes = Quotes(monitor)) != null && quotes.Rows.Count == 2), f => !(f is LuaFrameWork.SMGui.MainForm));   // a box the monitor shows is closed
            try
            {
                Assert.NotNull(quotes);
                Assert.Equal(2, quotes.Rows.Count);
            }
            finally
            {
                foreach (LuaFrameWork.SMGui.MainForm open in Application.OpenForms.OfType<LuaFrameWork.SMGui.MainForm>().ToArray()) CloseMonitor(open);
            }
        }

        /// <summary>An -OpenSM list of two local strategies whose first is open already: that one is brought to the front and the
        /// second still opens.</summary>
        [Fact]
        public void AnOpenSMListOpensItsNextStrategyWhenItsFirstIsOpenAlready()
        {
            IntPtr handle = session.Bar.Handle;
            string first = "db5f48ecde164902997deb77029d9e3b", second = "0c2d4be6a1f14b7e9d3c5a8f7e6b1d20";
            Func<string, bool> open = guid => LuaFrameWork.SMGui.BaseForm.DicSystemDataHanlder.Values.Any(h => h.StrategyGUID == guid && h.MainFormInstance != null);
            object loggedIn = session.Bar.GetType().GetField("m_isLoginSuccess", Session.Any).GetValue(session.Bar);
            Call("SubThreadOpenSM", LocalStrategy(ClientMode.MonitorStrategy, first, "ChooseStock"));
            Tools.Tests.Dialogs.Pump(() => open(first));
            try
            {
                Set("m_isLoginSuccess", true);   // the bar's own log-in, which this mode waits for
                Call("OpenSMWithParameters", LocalStrategy(ClientMode.MonitorStrategyWithLog, first, "ChooseStock") + ";"
                    + LocalStrategy(ClientMode.MonitorStrategyWithLog, second, "ChooseStock"));
                Assert.True(Tools.Tests.Dialogs.Pump(() => open(second)));
            }
            finally
            {
                Set("m_isLoginSuccess", loggedIn);
                foreach (LuaFrameWork.SMGui.MainForm monitor in Application.OpenForms.OfType<LuaFrameWork.SMGui.MainForm>().ToArray()) CloseMonitor(monitor);
            }
        }

        /// <summary>A local strategy's -OpenSM entry: the backtest folder's ChooseStock, run in the local Lua VM.</summary>
        private static string LocalStrategy(ClientMode mode, string guid, string name)
        {
            string dir = Application.StartupPath + @"\lua\backtest\";
            return string.Join(",", (int)mode, guid, name, "1.0.0801", dir + "ChooseStock.xml", dir + "ChooseStock.lua",
                (int)LuaFrameWork.LocalLuaVM.StrategyRunMode.PureLuaLocal, "", "", "", 0, 0, 1000, 700);
        }

        /// <summary>Closes a monitor as its user closes it, the exit question (the newest box) answered yes.</summary>
        private static void CloseMonitor(LuaFrameWork.SMGui.MainForm monitor)
        {
            monitor.Close();
            LuaFrameWork.SMGui.CustomerControls.BaseControl.CustomerMessageBox box = Application.OpenForms.OfType<LuaFrameWork.SMGui.CustomerControls.BaseControl.CustomerMessageBox>().LastOrDefault();
            if (box != null) ((Button)box.AcceptButton).PerformClick();
            Tools.Tests.Dialogs.Pump(() => monitor.IsDisposed);
        }

        /// <summary>The Studio's backtest (策略回测, as its 回测 menu opens it): 回测 on the chart's tool bar starts
        /// the server strategy published for it (the web service's map) and opens the test monitor on it.</summary>
        [Fact]
        public void TheBacktestsToolBarButtonOpensTheTestMonitorOnItsServerStrategy()
        {
            string url = CallBackClass.WebServiceURL, dir = Application.StartupPath + @"\lua\backtest\";
            using (WebService.Tests.StandIn standIn = new WebService.Tests.StandIn())
            {
                CallBackClass.WebServiceURL = standIn.Url;   // the bar's -WebServicesURL
                // Opened on this thread as the local strategy above (the Studio's mode 10 waits for the log-in on the bar's worker thread).
                Call("SubThreadOpenSM", string.Join(",", (int)ClientMode.MonitorStrategy, "db5f48ecde164902997deb77029d9e3b", "策略回测", "1.0.0801",
                    dir + "ChooseStock.xml", dir + "ChooseStock.lua", (int)LuaFrameWork.LocalLuaVM.StrategyRunMode.PureLuaLocal, "", "", "", 0, 0, 1000, 700));
                LuaFrameWork.SMGui.MainForm monitor = null;
                ToolStrip tools = null;
                Tools.Tests.Dialogs.Pump(() => (monitor = Application.OpenForms.OfType<LuaFrameWork.SMGui.MainForm>().FirstOrDefault()) != null
                    && (tools = ChartTools(monitor)) != null && tools.Items.ContainsKey("回测"));
                TestMonitor.TMGui.TestMonitorFrm tm = null;
                try
                {
                    tools.Items["回测"].PerformClick();
                    Tools.Tests.Dialogs.Pump(() => (tm = Application.OpenForms.OfType<TestMonitor.TMGui.TestMonitorFrm>().FirstOrDefault()) != null);
                    TestMonitor.TMSystemDataHandler handler = TestMonitor.TestMonitorHandler.GetInstance().GetSystemDataHandler(tm.Guid);
                    Tools.Tests.Dialogs.Pump(() => handler.SsStatus == 1);
                    Assert.Equal("P1/S1001/1 1", handler.PortfolioID + "/" + handler.StrategyID + "/" + handler.VersionID + " " + handler.SsStatus);
                }
                finally
                {
                    CallBackClass.WebServiceURL = url;
                    if (tm != null) tm.Close();
                    CallBackClass.ControlSS(SSEnum.Stop, "P1", "S1001", "1");
                    monitor.Close();
                    ((Button)Application.OpenForms.OfType<LuaFrameWork.SMGui.CustomerControls.BaseControl.CustomerMessageBox>().Last().AcceptButton).PerformClick();
                    Tools.Tests.Dialogs.Pump(() => monitor.IsDisposed);
                }
            }
        }

        private static ToolStrip ChartTools(LuaFrameWork.SMGui.MainForm monitor)
        {
            Control chart = Sub(monitor, "Chart");
            return chart == null ? null : chart.Controls.OfType<ToolStrip>().FirstOrDefault();
        }

        private static DataGridView Quotes(LuaFrameWork.SMGui.MainForm monitor)
        {
            Control quotes = Sub(monitor, "Quotes");
            return quotes == null ? null : quotes.Controls.Find("QuoteTable", true).OfType<DataGridView>().FirstOrDefault();
        }

        /// <summary>The panel of the strategy's layout (its Main workspace) with this sub ID, once the layout stands.</summary>
        private static Control Sub(LuaFrameWork.SMGui.MainForm monitor, string subID)
        {
            StrategyMonitor.SMGui.Common.DialogWorkSpace dws = LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(monitor.Guid);
            return dws == null || !dws.AllFormSubInfoDic.ContainsKey("Main") ? null : dws.AllFormSubInfoDic["Main"].SubPanelDic[subID];
        }
    }
}

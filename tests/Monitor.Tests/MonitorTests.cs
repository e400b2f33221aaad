using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using SMLibrary;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.CustomerControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Monitor.Tests
{
    /// <summary>
    /// The backtest's stock chooser (install/lua/backtest/ChooseStock.xml and .lua) opened as a
    /// local strategy, the way DTSTools.StartAllTypeSM opens it by its GUID.
    /// </summary>
    public sealed class MonitorTests : IDisposable
    {
        private readonly MainForm monitor;

        public MonitorTests()
        {
            StrategyRunParam rp = new StrategyRunParam();
            rp.ClientMode = ClientMode.LocalHostSM;
            rp.StrategyGUID = "db5f48ecde164902997deb77029d9e3b";
            rp.StrategyName = "ChooseStock";
            rp.StrategyUserVersion = "1.0.0801";
            rp.XmlFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.xml";
            rp.LuaFileName = Application.StartupPath + @"\lua\backtest\ChooseStock.lua";
            rp.StrategyRunMode = StrategyRunMode.PureLuaLocal;
            rp.Width = 1000;
            rp.Height = 700;
            monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
        }

        /// <summary>Closes the monitor as its user does: the exit question answered yes.</summary>
        public void Dispose()
        {
            monitor.Close();
            ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
            WaitFor(() => monitor.IsDisposed);
        }

        private DataGridView QuoteTable()
        {
            DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(monitor.Guid);
            if (dws == null || !dws.AllFormSubInfoDic.ContainsKey("Main"))
                return null;
            return dws.AllFormSubInfoDic["Main"].SubPanelDic["Quotes"].Controls.Find("QuoteTable", true).OfType<DataGridView>().FirstOrDefault();
        }

        private List<string> Codes()
        {
            return QuoteTable().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Code"].Value)).ToList();
        }

        private void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void TheStrategyInItsVMProcessFillsTheLayoutsTableThroughTheLayoutScript()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);

            FormSubInfo info = BaseForm.GetDialogWorkSpace(monitor.Guid).AllFormSubInfoDic["Main"];
            Assert.Equal(new[] { "Chart", "Quotes" }, info.SubPanelDic.Keys.OrderBy(k => k).ToArray());
            Assert.Equal(new[] { "600000", "600036" }, Codes());
            Assert.Equal("ZSYH", QuoteTable().Rows[1].Cells["Name"].Value);
        }

        [Fact]
        public void AnInEventReachesTheStrategyWhichAnswersWithAnOutEvent()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);

            DTSTools.DealInEvent("", "", "", "AddStock",
                new Dictionary<string, string> { { "Code", "600519" }, { "Name", "GZMT" }, { "Price", "1500" } }, monitor.Guid);
            WaitFor(() => QuoteTable().Rows.Count == 3);

            Assert.Equal(new[] { "600000", "600036", "600519" }, Codes());
        }

        [Fact]
        public void PureLuaVMRunsAStrategyCallingItsRegisteredFunctions()
        {
            WaitFor(() => QuoteTable() != null && QuoteTable().Rows.Count == 2);
            PureLuaVM vm = new PureLuaVM(monitor.Guid);

            vm.LuaVM.DoString("function Info() return _GetStrategyGUID(), _SendToUI('Quotes', 'sent') end");
            object[] results = vm.ExecuteFunction("Info");

            Assert.Equal(new object[] { "db5f48ecde164902997deb77029d9e3b", true }, results);
        }
    }
}

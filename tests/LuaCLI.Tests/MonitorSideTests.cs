using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using SMLibrary;
using StrategyMonitor.SMGui.Common;
using Xunit;

namespace LuaCLI.Tests
{
    /// <summary>
    /// A local strategy opened by the strategy monitor, as DTSTools.StartAllTypeSM opens it: its VM
    /// runs in LuaJIT/VMSSLua.exe, and the strategy's calls reach the monitor over IPC.
    /// </summary>
    public class MonitorSideTests
    {
        [Fact]
        public void TheStrategysCallsInItsVMProcessReachTheMonitor()
        {
            string luaFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lua");
            File.WriteAllText(luaFile, @"
                _SendToUI('Quotes', {Code = {'600000'}, Name = {'PFYH'}, Price = {10.5}})
                _ControlSS('1', 'P7', 'S7', 'V7')
                local answer = _DealInEvent('P8', 'S8', 'V8', 'AddStock', {Code = '600519'})
                _SendToUI('Quotes', {Code = {answer}, Name = {'dealt'}, Price = {0}})
                ticks = 0
                function OnTick()
                    ticks = ticks + 1
                    _SendToUI('Quotes', {Code = {'tick' .. ticks}, Name = {'timer'}, Price = {ticks}})
                    if ticks == 2 then _StopTimerByName('t') end
                end
                _RegisterTimerByName('t', 100, 'OnTick;')
                _SwapMemory()
                _PublishEvent('Published', 'published')");
            // The layout's function of that subject (the monitors' windows get it by WM_COPYDATA).
            string xmlFile = Path.ChangeExtension(luaFile, ".xml");
            File.WriteAllText(xmlFile, File.ReadAllText(Path.Combine(Application.StartupPath, "lua", "backtest", "ChooseStock.xml")).Replace("function OnQuotes",
                "function Published(body) InsertRowToTable('Main.Quotes.QuoteTable', {Code = body, Name = body, Price = 0}) end\nfunction OnQuotes"));
            StrategyRunParam rp = new StrategyRunParam();
            rp.ClientMode = ClientMode.LocalHostSM;
            rp.StrategyGUID = Guid.NewGuid().ToString("N");
            rp.StrategyName = "Calls";
            rp.StrategyUserVersion = "1.0.0801";
            rp.XmlFileName = xmlFile;
            rp.LuaFileName = luaFile;
            rp.StrategyRunMode = StrategyRunMode.PureLuaLocal;
            MainForm monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
            try
            {
                Func<string[]> codes = () =>
                {
                    DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(monitor.Guid);
                    DataGridView table = dws == null || !dws.AllFormSubInfoDic.ContainsKey("Main") ? null
                        : dws.AllFormSubInfoDic["Main"].SubPanelDic["Quotes"].Controls.Find("QuoteTable", true).OfType<DataGridView>().FirstOrDefault();
                    return table == null ? new string[0] : table.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Code"].Value)).ToArray();
                };
                Stopwatch watch = Stopwatch.StartNew();
                while (!(codes().Contains("tick2") && codes().Contains("published")) && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }

                // SendToUI fills the layout's table; DealInEvent's answer comes back from the monitor;
                // the VM's timer calls on (a tick already on its way when the strategy stops it may follow); the script
                // goes on past _SwapMemory (the VM's own KERNEL32 calls) to its PublishEvent.
                Assert.Subset(new HashSet<string>(codes()), new HashSet<string> { "600000", "0000", "tick1", "tick2", "published" });
                // ControlSS reached the monitor's strategy-server control, which keeps the PSV it asked for.
                lock (CallBackClass.ControlSSCallBack_SSList)
                {
                    Assert.Contains(CallBackClass.ControlSSCallBack_SSList.Keys, p => p.portfolioID == "P7" && p.strategyID == "S7" && p.versionID == "V7");
                }
            }
            finally
            {
                // Closed as its user closes it: the exit question answered yes.
                monitor.Close();
                ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
                File.Delete(luaFile);
                File.Delete(xmlFile);
            }
        }
    }
}

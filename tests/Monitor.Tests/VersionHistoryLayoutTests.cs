using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using SMLibrary;
using StrategyMonitor.SMGui.Common;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// The monitor of a server-run strategy with no layout submitted (P1/S1002/1: G37 answers "No layout")
    /// asks the web service for its strategy's version history and, with a row there, shows the published
    /// layout lua/sysss/UIXmlFiles/vmlua/StrategyGUID_StrategyVersion.xml. The base opens S1001's monitor;
    /// this one is opened beside it with the switches the Lua StartSM gives it.
    /// </summary>
    public sealed class VersionHistoryLayoutTests : ServerMonitor
    {
        private const string Guid = "7c1e5a3b9d2f4e6a8b0c1d2e3f4a5b6c";   // its history row: stubs/server/data.sql
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WorkSpaceID>Main</WorkSpaceID><Title>S1002</Title>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Spread"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Spread</SplitterWndID><SubID>Spread</SubID><BgColor>RGB(0,0,0)</BgColor>
<lay><LayID>1</LayID><LayName>Spread</LayName><DrawTxtFont><Color>RGB(255,255,255)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont>
<GraphOrTable>0</GraphOrTable><EventID>SpreadEvent</EventID>
<Table><Name>SpreadTable</Name><HeadName><Field>Spread</Field><NewName>Spread</NewName><Key>1</Key></HeadName></Table></lay></sub></workSpace></allWorkSpace>";

        public VersionHistoryLayoutTests() : base(Layout, "spread") { }   // S1001's monitor, opened by the base, gets it by G21

        [Fact]
        public void AMonitorWithNoLayoutOnTheServerShowsItsStrategysPublishedLayout()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lua", "sysss", "UIXmlFiles", "vmlua", Guid + "_1.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Layout);
            string url = CallBackClass.WebServiceURL;
            using (WebService.Tests.StandIn standIn = new WebService.Tests.StandIn())
            {
                MainForm history = null;
                try
                {
                    CallBackClass.WebServiceURL = standIn.Url;   // the bar's -WEBSERVICESURL switch
                    CallBackClass.ControlSS(SSEnum.Start, "P1", "S1002", "1");
                    history = StrategyMonitorHandler.GetInstance().RunStrategyMonitor("-p P1 -s S1002 -v 1 -u demo -n S1002 -i 127.0.0.1 -t " + CallBackClass.HostPort
                        + " -b demo -c SCSGUIEDIT -d SCSMONITOR -x 0 -y 0 -w 1000 -h 700 ClientMode 0 -strategyGUID " + Guid + " -strategyVersion 1");
                    MonitorTests.WaitFor(() => SpreadTable(history) != null);
                    Assert.NotNull(SpreadTable(history));
                }
                finally
                {
                    CallBackClass.WebServiceURL = url;
                    File.Delete(file);
                    if (history != null)
                    {
                        history.Close();
                        ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
                        MonitorTests.WaitFor(() => history.IsDisposed);
                    }
                }
            }
        }

        private static DataGridView SpreadTable(MainForm form)
        {
            DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(form.Guid);
            if (dws == null || !dws.AllFormSubInfoDic.ContainsKey("Main"))
                return null;
            return dws.AllFormSubInfoDic["Main"].SubPanelDic["Spread"].Controls.Find("SpreadTable", true).OfType<DataGridView>().FirstOrDefault();
        }
    }
}

using System.Linq;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Utils;
using StrategyMonitor.SMGui;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// A server-run strategy started by its name from a monitor's layout script (StartAllTypeSM, type
    /// VMSERVER, no portfolio): the strategy's server PSV is looked up on the web service (the shipped
    /// map row of "Moving average cross" for demo: P1/S1001/1), its monitor opens in server-VM mode,
    /// and CloseSM by the same name closes it.
    /// </summary>
    public sealed class StartByNameTests : ServerMonitor
    {
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WorkSpaceID>Main</WorkSpaceID><Title>S1001</Title></workSpace></allWorkSpace>";

        public StartByNameTests() : base(Layout, "by name")
        {
            MonitorTests.WaitFor(() => BaseForm.GetDialogWorkSpace(monitor.Guid) != null && BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools != null);
        }

        private static bool Open(SystemDataHanlder h)
        {
            return h.ClientMode == ClientMode.BackgroundRunVM && h.MainFormInstance != null && !h.MainFormInstance.IsDisposed;
        }

        [Fact]
        public void AServerRunStrategyStartedByItsNameOpensItsMonitorOnItsServerPSVAndClosesByItsName()
        {
            using (WebService.Tests.StandIn standIn = new WebService.Tests.StandIn())
            {
                WebServices4SM.Instance.SetMainWebServices(standIn.Url);   // as the bar's -WEBSERVICESURL points it (the client may be an earlier test's)
                LuaInterface.Lua lua = BaseForm.GetDialogWorkSpace(monitor.Guid).LuaTools.GetLuaVM();
                Assert.Equal("", lua.DoString("return StartAllTypeSM({TYPE='VMSERVER', StrategyName='No such strategy'})")[0]);

                const string start = "return StartAllTypeSM({TYPE='VMSERVER', StrategyName='Moving average cross'})";
                Assert.Equal("1", lua.DoString(start)[0]);
                SystemDataHanlder opened = BaseForm.DicSystemDataHanlder.Values.Single(Open);
                try
                {
                    Assert.Equal(new[] { "P1", "S1001", "1", "db5f48ecde164902997deb77029d9e3b", "1" },
                        new[] { opened.PortfolioID, opened.StrategyID, opened.VersionID, opened.StrategyGUID, opened.StrategyUserVersion });
                    // Started again while open, it is brought to the front, not opened twice.
                    Assert.Equal("1", lua.DoString(start)[0]);
                    Assert.Single(BaseForm.DicSystemDataHanlder.Values, Open);
                    lua.DoString("CloseSM({TYPE='VMSERVER', StrategyName='Moving average cross'})");
                    MonitorTests.WaitFor(() => opened.MainFormInstance.IsDisposed);
                    Assert.True(opened.MainFormInstance.IsDisposed);
                }
                finally
                {
                    opened.MainFormInstance.isNeedShowDialog = false;
                    opened.MainFormInstance.Close();
                }
            }
        }
    }
}

using System.Reflection;
using System.Windows.Forms;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.Dialogs;
using Xunit;

namespace WebService.Tests
{
    /// <summary>The Studio's admin jobs on the server's web service that WebMethodTests leaves.</summary>
    public class AdminWebTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;

        public AdminWebTests(StandIn standIn) { this.standIn = standIn; }

        /// <summary>The administrator's broadcast button in the maintenance dialog tells the server to hand the users'
        /// VM-Lua strategy servers on; the server having one, the dialog reports success.</summary>
        [Fact]
        public void TheAdministratorsBroadcastInTheMaintenanceDialogReportsTheServersAnswer()
        {
            EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "PB", DTSUserID = "999", WebServicesURL = standIn.Url, HostIP = "127.0.0.1", HostPort = "9300", SSLPORT = "9301" });
            Assert.True(WebServices.Instance[standIn.Url].GDTSModuleItemDTSUserUpdate(new StrategyStudio.WebServicesInterface.GDTSModuleItemDTSUser
                { DTSUserID = "demo", IsVMLuaSS = 1, PublishType = '0', StrategyGUID = "db5f48ecde164902997deb77029d9e3b" }));
            MaintenanceDialog dialog = new MaintenanceDialog(WebServices.Instance[standIn.Url], standIn.Url) { DtsSystemID = "PB" };
            dialog.Show();
            ToolStripButton broadcast = (ToolStripButton)typeof(MaintenanceDialog).GetField("toolStripButtonBroadcastSSList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            string told = null;
            Tools.Tests.Dialogs.While(broadcast.PerformClick, f => { told = Tools.Tests.Dialogs.Text(f); return true; });
            Assert.Equal("广播策略模块成功！", told);
            dialog.Hide();   // left undisposed, as in WebMethodTests
        }
    }
}

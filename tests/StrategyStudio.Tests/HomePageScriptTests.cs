using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio.Dialogs;
using StrategyStudio.WebServicesInterface;
using WebService.Tests;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The home page's script calls on the page's host (window.external), made here as the page makes them.</summary>
    public class HomePageScriptTests : IClassFixture<StandIn>
    {
        private readonly StandIn server;

        public HomePageScriptTests(StandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void TheSubscribeDialogListsTheModulesStrategiesAndKeepsWhatTheUserHides()
        {
            EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "HP14", DTSHostName = "Home", CompanyCode = "HP14", DTSUserID = "demo", WebServicesURL = server.Url });
            WebServices4SLSM service = WebServices.Instance[server.Url];
            int roleModuleID = 900000 + (int)(DateTime.Now.Ticks % 99999);
            // The role's strategy in a module of the page, as the maintenance dialog keeps it.
            Assert.True(service.GDTSModuleItemRoleUpdate(new GDTSModuleItemRole
                { RoleModuleID = roleModuleID, PublishType = '0', StrategyName = "Moving average cross", Description = "MA", CanOpen = 1, CanDisplay = 1 }));
            using (homepage page = new homepage())
            {
                page.ShowModifySSInDialog("HP14", roleModuleID.ToString(), "1");
                using (Form dialog = Application.OpenForms.OfType<UserModifySSInModuleDialog>().Single())
                {
                    ListViewItem item = dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single();
                    Assert.Equal("Moving average cross", item.SubItems[1].Text);
                    Assert.True(item.Checked);
                    item.Checked = false;
                    // Closing asks the page to reload (its initLoadData script), which needs the browser engine that Mono lacks.
                    dialog.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), page,
                        typeof(homepage).GetMethod("dialog_FormClosed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
                }
            }
            DataRow row = service.GDTSModuleItemDTSUserGet("demo", roleModuleID).Rows.Cast<DataRow>().Single();
            Assert.Equal(0, Convert.ToInt32(row["CanDisplay"]));
            // The rows go, the user's too (a later row may get the same item ID).
            service.GDTSModuleItemRoleDelete(Convert.ToInt32(row["RoleModuleItemID"]));
            service.Execute("delete from gdts_module_item_dtsuser where RoleModuleID = " + roleModuleID);
        }
    }
}

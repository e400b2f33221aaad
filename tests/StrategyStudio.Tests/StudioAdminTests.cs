using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio.Dialogs;
using StrategyStudio.MainForms;
using WebService.Tests;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's account, maintenance, settings and system-library jobs, against the SOAP stand-in on a free port.</summary>
    public class StudioAdminTests : IClassFixture<StandIn>
    {
        private readonly StandIn server;

        public StudioAdminTests(StandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void PasswordChangedInTheDialogIsTheOneTheServerChecks()
        {
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                ToolStripMenuItem modify = EnvironmentMenu("PW", "keyuser", "modifyPasswordMenuItem");
                // Offered, and not refused as 已过期: the dialog opens for the environment's user.
                Assert.True(modify.Available);
                Tools.Tests.Dialogs.While(modify.PerformClick, f =>
                {
                    FrmModifyPassword form = (FrmModifyPassword)f;
                    Assert.Equal("keyuser", form.Controls.Find("txtUserName", true)[0].Text);
                    form.Controls.Find("txtOldPassword", true)[0].Text = "key123";
                    form.Controls.Find("txtNewPassword", true)[0].Text = "key456";
                    form.Controls.Find("txtSurePassword", true)[0].Text = "key456";
                    Tools.Tests.Dialogs.CloseAll(((Button)form.Controls.Find("btnOK", true)[0]).PerformClick);
                    return false;
                });
            }
            // The old password no longer passes; the new one does (and puts the old one back).
            Assert.False(WebServices.Instance[server.Url].ChangePassword("keyuser", "key123", "x"));
            Assert.True(WebServices.Instance[server.Url].ChangePassword("keyuser", "key456", "key123"));
        }

        [Fact]
        public void RoleAddedInTheMaintenanceDialogIsListedFromTheServer()
        {
            string role = "Role" + DateTime.Now.Ticks;
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                // The administrator (999) is offered 首页维护 on his environment.
                ToolStripMenuItem maintenance = EnvironmentMenu("MT", "999", "ToolStripMenuItemMaintenance");
                Assert.True(maintenance.Available);
                maintenance.PerformClick();
                using (MaintenanceDialog dialog = Application.OpenForms.OfType<MaintenanceDialog>().Last())   // the one the menu opened (another test's may linger)
                {
                    DataGridView grid = (DataGridView)dialog.Controls.Find("roleGrid", true)[0];
                    Button add = grid.Parent.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == "添加");
                    // The role buttons are not under the grid.
                    Assert.False(grid.Bounds.IntersectsWith(add.Parent.Bounds));
                    Tools.Tests.Dialogs.While(add.PerformClick, f =>
                    {
                        ((MaintenanceRoleDialog)f).RoleName = role;
                        f.AcceptButton.PerformClick();
                        return false;
                    });
                    Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["RoleName"].Value) == role);
                }
            }
        }

        /// <summary>An item of the environment panel's menu as a right click on the environment shows it; the environment is the
        /// server's, as the log-in dialog takes it from the server's list (FrmPingCommand), logged in as the user.</summary>
        private ToolStripMenuItem EnvironmentMenu(string id, string user, string item)
        {
            VELRITOR.Common.DTSEnvironmentInfo environment = CommonFunction.GetEnvironmentInfomation(WebServices.GetNewWebServices(server.Url).DTSDZHSystemsGetALL().Rows[0]);
            environment.DTSSystemID = id;
            environment.DTSUserID = user;
            environment.WebServicesURL = server.Url;
            EnvironmentManager.Add(environment);
            GlobalVariables.LogEnvironment[id] = EnvironmentSite.FromDTSEnvrionmentInfo(environment);
            MainForm.navigationControl.AddDTSEnvironment(environment);
            const System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            DesignView.CustomControls.TestEnvironment panel = MainForm.navigationControl.TestEnvironment;
            TreeView tree = (TreeView)typeof(DesignView.CustomControls.TestEnvironment).GetField("TestEnvironmentTree", hidden).GetValue(panel);
            TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Tag is StrategyStudio.Common.EnvironmentSite && ((StrategyStudio.Common.EnvironmentSite)n.Tag).DTSSystemID == id);
            typeof(Control).GetMethod("OnMouseDown", hidden).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
            return (ToolStripMenuItem)typeof(DesignView.CustomControls.TestEnvironment).GetField(item, hidden).GetValue(panel);
        }

        [Fact]
        public void SettingsShowTheServiceTimeoutInSecondsAndKeepItInMilliseconds()
        {
            RegistryHelp registry = new RegistryHelp();
            registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, DesignView.Util.Strings.AlmetroKeyPath, "WebServicesTimeOut", "30000", RegistryValueKind.String);
            using (GlobalSettingForm form = new GlobalSettingForm())
            {
                form.Show();
                NumericUpDown timeOut = form.Controls.OfType<NumericUpDown>().Single();
                Assert.Equal(30, timeOut.Value);
                timeOut.Value = 45;
                ((Button)form.AcceptButton).PerformClick();
            }
            Assert.Equal("45000", registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, DesignView.Util.Strings.AlmetroKeyPath, "WebServicesTimeOut"));
            registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, DesignView.Util.Strings.AlmetroKeyPath, "WebServicesTimeOut", "30000", RegistryValueKind.String);
        }

        [Fact]
        public void SystemStrategyLibraryUploadedIsTheOneTheServerHandsOut()
        {
            // The install ships no system library yet: an empty one, as the Studio keeps it.
            string config = Application.StartupPath + DesignView.Util.Strings.SysStrategyConfigPath.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            File.WriteAllText(config, "<InvestmentDatabase><Strategys /></InvestmentDatabase>");
            WebServices.Instance.SetMainWebServices(server.Url);
            string version;
            using (UploadSystemStrategy form = new UploadSystemStrategy())
            {
                form.Show();
                version = form.Controls.Find("txtVersion", true)[0].Text;
                ((Button)form.Controls.Find("btnSubmit", true)[0]).PerformClick();
                // The upload's worker reports "提交成功" (or "提交失败") in a message box of its own thread; it is closed there.
                DateTime end = DateTime.Now.AddSeconds(30);
                Form box;
                while ((box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提交成功" || f.Text == "提交失败")) == null && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                Assert.NotNull(box);
                string title = box.Text;
                box.Invoke((Action)box.Close);
                Assert.Equal("提交成功", title);
                // After its success box the worker closes the form; it is left to do so.
                for (end = DateTime.Now.AddSeconds(30); !form.IsDisposed && DateTime.Now < end; System.Threading.Thread.Sleep(100)) Application.DoEvents();
            }
            Assert.Equal(version, WebServices.Instance.MainInterface.SystemStrategyGetLastVersionID());
            // Unpacked as the Studio's system-library upgrade does, which takes it from the SystemStrategy folder.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllBytes(folder + ".zip", WebServices.Instance.MainInterface.SystemStrategyDownload());
            new ZipHelper().UnZip(folder + ".zip", folder, string.Empty);
            Assert.Contains("currentVersion=\"" + version + "\"", File.ReadAllText(Path.Combine(folder, "SystemStrategy", "SystemStrategy.xml")));
            Assert.True(Directory.Exists(Path.Combine(folder, "SystemStrategy", "backtest")));
            Directory.Delete(folder, true);
            File.Delete(folder + ".zip");
            // A later start from this install would install it.
            WebServices.Instance.MainInterface.Execute("delete from gdts_systemstrategy where VersionID = '" + version + "'");
        }
    }
}

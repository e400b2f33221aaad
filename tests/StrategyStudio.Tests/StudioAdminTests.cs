/*
 * Exercises the Studio's account, maintenance, settings and system-library features against a SOAP
 * server fixture that xUnit shares across this class, whose Url the client is pointed at. Most
 * tests start a MainForm through StudioEditorTests.Start, register an environment with
 * EnvironmentMenu under a test-specific ID and user, and take an item from that environment's
 * right-click menu. Forms the item opens are filled in through Tools.Tests.Dialogs.While, and
 * ClickTab loads a tab of the maintenance dialog the way a click does. Results are checked either
 * in the dialog's grids or by asking the server directly through WebServices. Xdotool makes real
 * pointer clicks for the navigator in the system-library test.
 */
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
        /// <summary>
        /// The class fixture, created once and passed to every test's constructor, so all tests
        /// talk to the same server.
        /// </summary>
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
                // Each test uses its own environment ID (PW, MT, MD, MP, MR), since the
                // environments go into shared static managers.
                ToolStripMenuItem modify = EnvironmentMenu("PW", "keyuser", "modifyPasswordMenuItem");
                // Offered, and not refused as 已过期: the dialog opens for the environment's user.
                Assert.True(modify.Available);
                // While runs the click and hands the opened form to the handler, which fills in
                // the old, new and confirm passwords.
                Tools.Tests.Dialogs.While(modify.PerformClick, f =>
                {
                    FrmModifyPassword form = (FrmModifyPassword)f;
                    // The user name box must already hold the environment's user.
                    Assert.Equal("keyuser", form.Controls.Find("txtUserName", true)[0].Text);
                    form.Controls.Find("txtOldPassword", true)[0].Text = "key123";
                    form.Controls.Find("txtNewPassword", true)[0].Text = "key456";
                    form.Controls.Find("txtSurePassword", true)[0].Text = "key456";
                    // CloseAll wraps the OK click so any message box it shows is closed and the
                    // handler returns.
                    Tools.Tests.Dialogs.CloseAll(((Button)form.Controls.Find("btnOK", true)[0]).PerformClick);
                    return false;
                });
            }
            // The old password no longer passes; the new one does (and puts the old one back).
            Assert.False(WebServices.Instance[server.Url].ChangePassword("keyuser", "key123", "x"));
            // The new password passes, and this call sets the password back to key123 so the test
            // can run again.
            Assert.True(WebServices.Instance[server.Url].ChangePassword("keyuser", "key456", "key123"));
        }

        [Fact]
        public void RoleAddedInTheMaintenanceDialogIsListedFromTheServer()
        {
            // Ticks give a name unlikely to exist already on the shared server.
            string role = "Role" + DateTime.Now.Ticks;
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                // The administrator (999) is offered 首页维护 on his environment.
                ToolStripMenuItem maintenance = EnvironmentMenu("MT", "999", "ToolStripMenuItemMaintenance");
                // Only the administrator's environment is expected to offer this item.
                Assert.True(maintenance.Available);
                maintenance.PerformClick();
                using (MaintenanceDialog dialog = Application.OpenForms.OfType<MaintenanceDialog>().Last())   // the one the menu opened (another test's may linger)
                {
                    DataGridView grid = (DataGridView)dialog.Controls.Find("roleGrid", true)[0];
                    // The add button is looked for in a FlowLayoutPanel beside the grid, not in
                    // the grid itself.
                    Button add = grid.Parent.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == "添加");
                    // The role buttons are not under the grid.
                    Assert.False(grid.Bounds.IntersectsWith(add.Parent.Bounds));
                    // The role dialog gets the name and is accepted through its AcceptButton.
                    Tools.Tests.Dialogs.While(add.PerformClick, f =>
                    {
                        ((MaintenanceRoleDialog)f).RoleName = role;
                        f.AcceptButton.PerformClick();
                        return false;
                    });
                    // The grid must list the new role after the dialog closes.
                    Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["RoleName"].Value) == role);
                }
            }
        }

        [Fact]
        public void ModulesAddedInTheMaintenanceDialogAreListedWithAndWithoutAPicture()
        {
            // Both names carry ticks so they are new on the shared server.
            string plain = "Mod" + DateTime.Now.Ticks, pictured = "M" + DateTime.Now.Ticks;
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                EnvironmentMenu("MD", "999", "ToolStripMenuItemMaintenance").PerformClick();
                using (MaintenanceDialog dialog = Application.OpenForms.OfType<MaintenanceDialog>().Last())
                {
                    DataGridView grid = (DataGridView)dialog.Controls.Find("dataGridViewModule", true)[0];
                    // The add item lives in the single ToolStrip beside the module grid.
                    ToolStripItem add = grid.Parent.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "添加");
                    foreach (string name in new[] { plain, pictured })
                        Tools.Tests.Dialogs.While(add.PerformClick, f =>
                        {
                            ((MaintenanceModuleDialog)f).txtModule.Text = name;
                            // Only the second module gets a picture URL.
                            if (name == pictured) ((MaintenanceModuleDialog)f).IconUrl = "module.png";   // the stand-in's home-page image
                            f.AcceptButton.PerformClick();
                            return false;
                        });
                    // The icon column shows the no-picture image for the one and the server's picture, scaled, for the other.
                    Func<string, object> icon = name => grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["StandardModuleDisplayNameColumn"].Value) == name).Cells["StandardIconColumn"].FormattedValue;
                    Assert.IsAssignableFrom<System.Drawing.Image>(icon(plain));
                    // The server's picture is shown scaled to 208 by 96.
                    Assert.Equal(new System.Drawing.Size(208, 96), ((System.Drawing.Image)icon(pictured)).Size);
                }
            }
        }

        [Fact]
        public void ThePermissionTabsSectionsDrawTheirToolButtons()
        {
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                EnvironmentMenu("MP", "999", "ToolStripMenuItemMaintenance").PerformClick();
                using (MaintenanceDialog dialog = Application.OpenForms.OfType<MaintenanceDialog>().Last())
                {
                    // The tab is loaded before its grids are searched, because the dialog fills a
                    // page on the tab control's mouse-down.
                    ClickTab(dialog, "ModuletabPage");
                    foreach (string grid in new[] { "dataGridViewSolutionUser", "dataGridViewModuleUser", "dataGridViewModuleStrategy" })
                    {
                        // The strip above each section's grid paints its 添加: dark text within the button.
                        ToolStrip strip = dialog.Controls.Find(grid, true)[0].Parent.Controls.OfType<ToolStrip>().Single();
                        // The 添加 item's rectangle within its strip, which is the area scanned
                        // below.
                        System.Drawing.Rectangle add = strip.Items.Cast<ToolStripItem>().Single(i => i.Text == "添加").Bounds;
                        using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(strip.Width, strip.Height))
                        {
                            strip.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, strip.Width, strip.Height));
                            // Scans every pixel inside the button, e.g. bounds (4, 2, 40, 22)
                            // cover x 4 to 43 and y 2 to 23, and needs one with brightness below
                            // 0.5.
                            Assert.Contains(Enumerable.Range(add.Left, add.Width).SelectMany(x => Enumerable.Range(add.Top, add.Height).Select(y => bitmap.GetPixel(x, y))), c => c.GetBrightness() < 0.5);
                        }
                    }
                }
            }
        }

        [Fact]
        public void ModulesGivenToARoleAreListedWithTheirPictureOrThePlaceholder()
        {
            // Role, solution and both module names share one ticks-based stem.
            string name = "Grant" + DateTime.Now.Ticks, pictured = name + "P", plain = name + "N";
            // The role, solution and modules are put on the server directly before the Studio
            // starts, so the dialog can list them.
            StrategyStudio.WebServicesInterface.WebServices4SLSM service = WebServices.Instance[server.Url];
            service.GDTSRoleInsert(new StrategyStudio.WebServicesInterface.GDTSRole { RoleName = name });
            service.GDTSSolutionInsert(new StrategyStudio.WebServicesInterface.GDTSSolution { DisplayName = name, IconURL = "", Description = "", ManagerID = "" });
            foreach (string module in new[] { pictured, plain })   // the one with the stand-in's home-page image
                service.GDTSModuleInsert(new StrategyStudio.WebServicesInterface.GDTSModule { DisplayName = module, IconURL = module == pictured ? "images/module.png" : "images/", Description = "", CreateUserID = "999" });
            MainForm main = StudioEditorTests.Start();
            using (main)
            {
                EnvironmentMenu("MR", "999", "ToolStripMenuItemMaintenance").PerformClick();
                MaintenanceDialog dialog = Application.OpenForms.OfType<MaintenanceDialog>().Last();
                Func<string, DataGridView> grid = field => (DataGridView)dialog.Controls.Find(field, true)[0];
                // grant clicks 添加 above the named grid and, in the picker's only list view, checks
                // exactly the items whose text is among the given names.
                Action<string, string[]> grant = (field, names) => Tools.Tests.Dialogs.While(
                    grid(field).Parent.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "添加").PerformClick, f =>
                    {
                        foreach (ListViewItem item in f.Controls.OfType<ListView>().Single().Items) item.Checked = names.Contains(item.Text);
                        f.AcceptButton.PerformClick();
                        return false;
                    });
                ClickTab(dialog, "ModuletabPage");
                TreeView roles = dialog.Controls.Find("ModuletabPage", true)[0].Controls.OfType<TreeView>().Single();
                // Pump runs messages until the role tree lists the new role, and the assert fails
                // if it never does.
                Assert.True(Tools.Tests.Dialogs.Pump(() => roles.Nodes.Cast<TreeNode>().Any(n => n.Text == name)));
                // The role is selected first, so the grants that follow are made to it.
                roles.SelectedNode = roles.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                // The solution is granted before the modules.
                grant("dataGridViewSolutionUser", new[] { name });
                grant("dataGridViewModuleUser", new[] { pictured, plain });
                // The picture is the stand-in's 2x2 image; the other shows the no-picture image.
                Func<string, object> icon = module => grid("dataGridViewModuleUser").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ModuleUserDisplayNameColumn"].Value == module).Cells["ModuleUserIconColumn"].FormattedValue;
                // The pictured module shows the server's 2 by 2 image.
                Assert.Equal(new System.Drawing.Size(2, 2), ((System.Drawing.Image)icon(pictured)).Size);
                // The other must show some other image, the placeholder.
                Assert.NotEqual(new System.Drawing.Size(2, 2), ((System.Drawing.Image)icon(plain)).Size);
                dialog.Hide();   // left undisposed: Mono's grids change their selection while the dialog is disposed, after the role tree has gone
            }
        }

        /// <summary>Shows a tab page as the user's click on its tab does (the dialog loads a page on the tab control's mouse-down).</summary>
        private static void ClickTab(MaintenanceDialog dialog, string page)
        {
            // The dialog's single TabControl; Single throws if there is none or more than one.
            TabControl tabs = dialog.Controls.OfType<TabControl>().Single();
            tabs.SelectedTab = tabs.TabPages[page];
            // OnMouseDown is protected on Control, so it is invoked by reflection with a left
            // button at (0, 0).
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        /// <summary>An item of the environment panel's menu as a right click on the environment shows it; the environment is the
        /// server's, as the log-in dialog takes it from the server's list (FrmPingCommand), logged in as the user.</summary>
        private ToolStripMenuItem EnvironmentMenu(string id, string user, string item)
        {
            // The first system in the server's list becomes the environment's base information.
            VELRITOR.Common.DTSEnvironmentInfo environment = CommonFunction.GetEnvironmentInfomation(WebServices.GetNewWebServices(server.Url).DTSDZHSystemsGetALL().Rows[0]);
            // The ID, user and URL are overwritten, so each test gets its own environment on the
            // same server.
            environment.DTSSystemID = id;
            environment.DTSUserID = user;
            environment.WebServicesURL = server.Url;
            // Registered with EnvironmentManager, the logged-in environments and the navigation
            // panel, in the same way a log-in adds it.
            EnvironmentManager.Add(environment);
            GlobalVariables.LogEnvironment[id] = EnvironmentSite.FromDTSEnvrionmentInfo(environment);
            MainForm.navigationControl.AddDTSEnvironment(environment);
            const System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            DesignView.CustomControls.TestEnvironment panel = MainForm.navigationControl.TestEnvironment;
            // The panel's tree is a non-public field, read by reflection.
            TreeView tree = (TreeView)typeof(DesignView.CustomControls.TestEnvironment).GetField("TestEnvironmentTree", hidden).GetValue(panel);
            // Single finds the one node whose Tag is the EnvironmentSite with this ID.
            TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Tag is StrategyStudio.Common.EnvironmentSite && ((StrategyStudio.Common.EnvironmentSite)n.Tag).DTSSystemID == id);
            // A right-button mouse-down two pixels inside the node's top-left corner, delivered as
            // the panel would see a right click, so its menu is set up for this node.
            typeof(Control).GetMethod("OnMouseDown", hidden).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
            // The menu item is read from the panel's non-public field of that name.
            return (ToolStripMenuItem)typeof(DesignView.CustomControls.TestEnvironment).GetField(item, hidden).GetValue(panel);
        }

        [Fact]
        public void SettingsShowTheServiceTimeoutInSecondsAndKeepItInMilliseconds()
        {
            RegistryHelp registry = new RegistryHelp();
            // Seeds the stored timeout as 30000 milliseconds.
            registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, DesignView.Util.Strings.AlmetroKeyPath, "WebServicesTimeOut", "30000", RegistryValueKind.String);
            using (GlobalSettingForm form = new GlobalSettingForm())
            {
                form.Show();
                NumericUpDown timeOut = form.Controls.OfType<NumericUpDown>().Single();
                // The form shows it in seconds: 30000 / 1000 = 30.
                Assert.Equal(30, timeOut.Value);
                // 45 seconds entered and accepted should be stored as 45 * 1000 = 45000.
                timeOut.Value = 45;
                ((Button)form.AcceptButton).PerformClick();
            }
            // Read back from the registry after the form is disposed.
            Assert.Equal("45000", registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, DesignView.Util.Strings.AlmetroKeyPath, "WebServicesTimeOut"));
            // Puts the seeded 30000 back for later tests.
            registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, DesignView.Util.Strings.AlmetroKeyPath, "WebServicesTimeOut", "30000", RegistryValueKind.String);
        }

        [Fact]
        public void SystemStrategySubmittedFromTheNavigatorIsTheLibraryTheServerHandsOut()
        {
            // A system library of one strategy, as the navigator keeps it (paths relative to lua/sysss), of the server's version.
            string config = Application.StartupPath + DesignView.Util.Strings.SysStrategyConfigPath.Replace('\\', Path.DirectorySeparatorChar);
            string sysss = Application.StartupPath + DesignView.Util.Strings.sysssPath.Replace('\\', Path.DirectorySeparatorChar);
            // The config text and the user ID are kept for the finally block; version and result
            // are filled in by the form handler below.
            string kept = File.ReadAllText(config), user = LogInfo.DZHUserID, version = null, result = null;
            // A constructor-less MainForm as parent, with its finalizer suppressed, as in the
            // navigator tests.
            MainForm owner = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(owner);
            using (var project = new global::LuaMaker.Dialogs.NewProjectForm(global::LuaMaker.Dialogs.NewTypeEnum.CreateStrategy, true) { ParentMainForm = owner })
            {
                // Creates the SubmitBreak strategy project inside the sysss folder.
                Assert.True(project.CreateProject(sysss, "SubmitBreak", true, true, "1", ""));
            }
            // A config listing only SubmitBreak under one category, with the path relative to
            // sysss.
            File.WriteAllText(config, "<InvestmentDatabase><Strategys type=\"SystemStrategy\" currentVersion=\"1.0.0.1\"><Strategy name=\"系统策略\" Image=\"N_SystemStrategy.png\">"
                + "<Category name=\"Breakouts\" type=\"\" Image=\"TestStrategy.png\"><gDTSFile>SubmitBreak\\SubmitBreak.gds</gDTSFile></Category></Strategy></Strategys></InvestmentDatabase>");
            // The main service URL and the demo user are set before Start, so the started Studio
            // works against this server as that user.
            WebServices.Instance.SetMainWebServices(server.Url);
            LogInfo.DZHUserID = "demo";
            MainForm main = StudioEditorTests.Start();
            try
            {
                // Logged in, the start lists the system library in the navigator; its node's menu submits it.
                TreeView tree = (TreeView)MainForm.navigationControl.StrategyEnvironment.Controls.Find("NavigationTree", true)[0];
                TreeNode system = EditorPanesNavigatorTests.Flatten(tree.Nodes).First(n => n.Text == "系统策略");
                // A double click on its category lists the strategy.
                TreeNode category = system.Nodes.Cast<TreeNode>().Single(n => n.Text == "Breakouts");
                // Returns the first tab page control that is a StrategyCategoryDetail, or null
                // while none is open.
                Func<StrategyCategoryDetail> detail = () => main.tabControl.TabPages.Cast<Crownwood.DotNetMagic.Controls.TabPage>().Select(t => t.Control).OfType<StrategyCategoryDetail>().FirstOrDefault();
                // Double-clicks the category and waits until its detail tab exists.
                Xdotool(tree.PointToScreen(new System.Drawing.Point(category.Bounds.X + 5, category.Bounds.Y + category.Bounds.Height / 2)), "click --repeat 2 1", () => detail() != null);
                // The detail grid must list SubmitBreak and nothing else.
                Assert.Equal(new object[] { "SubmitBreak" }, detail().Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(row => row.Cells["Name"].Value));
                ContextMenuStrip menu = ((Crownwood.DotNetMagic.Controls.TreeControl)tree).ContextMenuNode;
                // Right-clicks the 系统策略 node and waits until the node menu is visible.
                Xdotool(tree.PointToScreen(new System.Drawing.Point(system.Bounds.X + 5, system.Bounds.Y + system.Bounds.Height / 2)), "click 3", () => menu.Visible);
                // Only a visible item with this text is taken, so the item must be offered for
                // this node.
                ToolStripItem submit = menu.Items.Cast<ToolStripItem>().Single(i => i.Visible && i.Text == "提交系统策略");
                System.Drawing.Rectangle r = menu.RectangleToScreen(submit.Bounds);
                // The deadline after which the handler stops waiting on the upload form.
                DateTime end = DateTime.Now.AddSeconds(60);
                // Clicks the submit item, then handles forms until a result box has been seen and
                // no UploadSystemStrategy form is open.
                Tools.Tests.Dialogs.While(() => Xdotool(r.Location + new System.Drawing.Size(r.Width / 2, r.Height / 2), "click 1", () => result != null && !Application.OpenForms.OfType<UploadSystemStrategy>().Any()), f =>
                {
                    // The upload confirmation is answered Yes.
                    if (f.Text == "上传确认")
                    {
                        f.DialogResult = DialogResult.Yes;
                        return false;
                    }
                    if (f is UploadSystemStrategy)
                    {
                        // On the first sight of the upload form its shown version is recorded and
                        // the submit is pressed once.
                        if (version == null)
                        {
                            version = f.Controls.Find("txtVersion", true)[0].Text;
                            // A box the click shows is closed by a timer of its own (this one does not tick inside its handler under Mono).
                            Tools.Tests.Dialogs.CloseAll(((Button)f.Controls.Find("btnSubmit", true)[0]).PerformClick);
                        }
                        // Returns true once 60 seconds have passed.
                        return DateTime.Now > end;   // it closes itself after a success
                    }
                    if (f.Text != "提交成功" && f.Text != "提交失败") return true;
                    // The upload's worker shows its answer on its own thread.
                    if (result == null)
                    {
                        // Only the first result box is recorded; Invoke closes it on the thread
                        // that owns it.
                        result = f.Text;
                        f.Invoke((Action)f.Close);
                    }
                    return false;
                });
                // The submit must report success.
                Assert.Equal("提交成功", result);
                // The server's latest version must equal the version the upload form showed.
                Assert.Equal(version, WebServices.Instance.MainInterface.SystemStrategyGetLastVersionID());
                // Unpacked as the Studio's system-library upgrade does, from the SystemStrategy folder.
                string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // The server's package is saved next to the temp folder as a .zip and unpacked
                // into that folder.
                File.WriteAllBytes(folder + ".zip", WebServices.Instance.MainInterface.SystemStrategyDownload());
                new ZipHelper().UnZip(folder + ".zip", folder, string.Empty);
                // The unpacked config must carry the submitted version.
                Assert.Contains("currentVersion=\"" + version + "\"", File.ReadAllText(Path.Combine(folder, "SystemStrategy", "SystemStrategy.xml")));
                // The strategy's Lua file must be in the package under sysss.
                Assert.True(File.Exists(Path.Combine(folder, "SystemStrategy", "sysss", "SubmitBreak", "SubmitBreak.lua")));
                Directory.Delete(folder, true);
                File.Delete(folder + ".zip");
            }
            finally
            {
                // Cleanup runs even when an assert fails: the form is disposed, the user ID and
                // config are restored, and the sysss folder is deleted.
                main.Dispose();
                LogInfo.DZHUserID = user;
                File.WriteAllText(config, kept);
                Directory.Delete(sysss, true);
                // A later start from this install would install it.
                WebServices.Instance.MainInterface.Execute("delete from gdts_systemstrategy");
            }
        }

        /// <summary>Moves the pointer there and clicks (xdotool) while this thread runs the forms' messages, until the condition holds.</summary>
        private static void Xdotool(System.Drawing.Point at, string click, Func<bool> done)
        {
            // UseShellExecute false starts xdotool directly as a process.
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", "mousemove " + at.X + " " + at.Y + " " + click) { UseShellExecute = false }))
            {
                // Loop runs until xdotool has exited and the caller's condition holds.
                EditorPanesNavigatorTests.Loop(() => p.HasExited && done());
            }
        }
    }
}

using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaMaker.Dialogs;
using Microsoft.Win32;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using WebService.Tests;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's jobs through its own forms and stores, against the SOAP stand-in on a free port.</summary>
    public class StudioJobTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// The fixture instance. Its Url is given to the log-in form, written into the registry
        /// entry for Local14, and used as the sync dialog's service address.
        /// </summary>
        private readonly StandIn server;

        public StudioJobTests(StandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void LogInChecksThePasswordAgainstTheEnvironmentsServer()
        {
            using (FrmLogin login = new FrmLogin(server.Url))
            {
                login.Show();
                // The first and last text boxes, in the form's control order, are taken as the
                // user name and the password.
                TextBox user = login.Controls.OfType<TextBox>().First(), password = login.Controls.OfType<TextBox>().Last();
                Button ok = login.Controls.OfType<Button>().First(b => b.Text == "登录");
                user.Text = "demo";
                password.Text = "wrong";
                // With the wrong password, CloseAll closes any box the refusal shows. UserID
                // staying null shows that no log-in took place.
                Tools.Tests.Dialogs.CloseAll(ok.PerformClick);
                Assert.Null(login.UserID);
                password.Text = "demo123";
                // A refusal's box would wait for a user: it is closed (and the log-in fails below).
                Tools.Tests.Dialogs.CloseAll(ok.PerformClick);
                // An OK result and a UserID of "demo" show that the second attempt was accepted.
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal("demo", login.UserID);
            }
        }

        [Fact]
        public void TheLogInDialogFindsTheChosenServersEnvironmentAndMakesItTheMainWebService()
        {
            // A server added in 通讯设置, as the Studio keeps it; the server names its environment (Demo environment), which needs no trading log-in.
            string chosen = DesignView.Util.Strings.AlmetroKeyPath + "\\Local14", named = DesignView.Util.Strings.AlmetroKeyPath + "\\Demo environment";
            // The named environment's key may already exist. Its ServicesIP value is read now so
            // that the finally block can put it back rather than delete a key the user owns.
            RegistryKey kept = Registry.CurrentUser.OpenSubKey(named);
            object keptAddress = kept == null ? null : kept.GetValue(DesignView.Util.Strings.ServicesIP);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(chosen))
            {
                key.SetValue(DesignView.Util.Strings.ServicesIP, new Uri(server.Url).Authority);
                key.SetValue(DesignView.Util.Strings.Protocol, "http://");
            }
            string shown = null;
            try
            {
                using (FrmPingCommand ping = new FrmPingCommand())
                {
                    // The callback meets the ping form itself, the log-in form it opens, and any
                    // other box. Any other box has its text recorded in shown and ends the chain
                    // by closing the ping form.
                    Tools.Tests.Dialogs.While(ping.ShowDialog, f =>
                    {
                        if (f == ping)
                        {
                            ComboBox servers = (ComboBox)ping.Controls.Find("cbbServices", true)[0];
                            // FindStringExact gives -1 if Local14 is not listed, which leaves no
                            // server selected.
                            servers.SelectedIndex = servers.FindStringExact("Local14");
                            ((Button)ping.Controls.Find("btnOK", true)[0]).PerformClick();
                        }
                        else if (f is FrmLogin)
                        {
                            f.Controls.OfType<TextBox>().First().Text = "demo";
                            f.Controls.OfType<TextBox>().Last().Text = "demo123";
                            // A refusal's box is noted and closed by a timer of its own (this one does not tick inside its
                            // own handler under Mono), and the dialogs end.
                            Tools.Tests.Dialogs.While(f.Controls.OfType<Button>().First(b => b.Text == "登录").PerformClick, box => (shown = Tools.Tests.Dialogs.Text(box)) != null);
                            // After a refusal, the ping form is closed only once the log-in form
                            // has hidden, so the two dialogs end in order.
                            if (shown != null) Tools.Tests.Dialogs.When(() => !f.Visible, ping.Close);
                            return shown != null;
                        }
                        else
                        {
                            shown = Tools.Tests.Dialogs.Text(f);
                            ping.Close();
                            return true;
                        }
                        return false;
                    });
                    // A null shown means no box appeared anywhere in the chain.
                    Assert.Null(shown);
                    Assert.Equal(DialogResult.OK, ping.DialogResult);
                }
                Assert.Equal(server.Url, WebServices.Instance.MainInterface.Url);
                Assert.Equal("demo", LogInfo.DTSUserID);
            }
            finally
            {
                // With false, DeleteSubKeyTree does not throw when the key is already gone.
                Registry.CurrentUser.DeleteSubKeyTree(chosen, false);
                // The named key is deleted if it did not exist before the test. Otherwise only its
                // saved ServicesIP value is written back.
                if (kept == null) Registry.CurrentUser.DeleteSubKeyTree(named, false);
                else Registry.CurrentUser.CreateSubKey(named).SetValue(DesignView.Util.Strings.ServicesIP, keptAddress);
            }
        }

        [Fact]
        public void StrategyMadeFromTheTemplateIsListedByTheNavigatorsCatalogue()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            string catalogue = Path.Combine(folder, "LocalStrategy.xml");
            // The main form only receives the new project's file to open it.
            MainForm main = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(main);
            using (NewProjectForm project = new NewProjectForm(NewTypeEnum.CreateStrategy, false) { ParentMainForm = main })
            {
                Assert.True(project.CreateProject(folder, "MaCross", true, true, "1", "moving averages"));
            }
            string gds = Path.Combine(folder, "MaCross", "MaCross.gds");
            // Backslashes are turned into the platform separator so that the path comparison also
            // holds where that separator is '/'.
            Assert.Equal(gds, main.DTSProjectFileName.Replace('\\', Path.DirectorySeparatorChar));
            // The new strategy's Lua file must match the text of Empty.lua from the application's
            // Template folder.
            Assert.Equal(File.ReadAllText(Path.Combine(Application.StartupPath, "Template", "NormalPrj", "Empty.lua")),
                File.ReadAllText(Path.Combine(folder, "MaCross", "MaCross.lua")));
            // The catalogue the navigator lists (StrategyManager is internal to the Studio).
            Type managerType = typeof(FrmLogin).Assembly.GetType("StrategyStudio.BLL.StrategyManager");
            // The true argument lets Activator use a non-public constructor.
            object manager = Activator.CreateInstance(managerType, true);
            // The .gds file is written into the catalogue under "Trend". GetLocalStrategys then
            // reads the catalogue back, and the strategy must be found by name.
            Assert.True((bool)managerType.GetMethod("WirteLocalSolutionConfig").Invoke(manager, new object[] { catalogue, "Trend", gds }));
            IEnumerable listed = (IEnumerable)managerType.GetMethod("GetLocalStrategys").Invoke(manager, new object[] { catalogue });
            Assert.Contains(listed.Cast<StrategyNode>(), s => s.StrategyName == "MaCross");
            // The folder is deleted only when every assertion passed; a failure leaves it in the
            // temp folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AnEnvironmentsProxyIsSavedWhereTheStudioChecksThatEnvironment()
        {
            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "P9", CompanyCode = "DEMO", HostIP = "127.0.0.1", HostPort = "9300", SSLPORT = "9301" });
            using (var form = new ProxySetting.FrmSetProxy("Demo environment") { DTSSystemID = "P9" })
            {
                form.Show();
                ((ComboBox)form.Controls["cbbProxyType"]).SelectedIndex = 1;
                form.Controls["txtProxyIP"].Text = "127.0.0.1";
                form.Controls["txtProxyPort"].Text = "3128";
                ((Button)form.Controls["btnSave"]).PerformClick();
            }
            string file = Application.StartupPath + @"\Logs\DEMO_127.0.0.1_9300_9301\" + DesignView.Util.Strings.ProxyConfig;
            Assert.Equal("1", GlobalVariables.Instance.GetXmlNodeValue(file, "SOHS/PROXY_HOST/PROXYTYPE"));
            Assert.Equal("3128", GlobalVariables.Instance.GetXmlNodeValue(file, "SOHS/PROXY_HOST/PROXYPORT"));
        }

        [Fact]
        public void StrategyCommittedFromTheSyncDialogIsKeptOnTheServer()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            // The same unconstructed MainForm as above, used only to receive the new project's
            // .gds path.
            MainForm main = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(main);
            using (NewProjectForm project = new NewProjectForm(NewTypeEnum.CreateStrategy, false) { ParentMainForm = main })
            {
                Assert.True(project.CreateProject(folder, "SvnCross", true, true, "1", ""));
            }
            // The user ID is set globally before the sync dialog opens, and it stays set after the
            // test.
            LogInfo.DZHUserID = "demo";
            string guid;
            using (var sync = new StrategyStudio.Dialogs.SVNSynchronization
                { SVNWebServiceDTSSystemID = server.Url, SVNWebServiceDTSUserID = "demo", GDSFolderPath = main.DTSProjectFileName })
            {
                sync.Show();
                Control local = sync.Controls.Find("pnlEnvironmentLocal", true)[0], info = sync.Controls.Find("lblInfo", true)[0];
                // Messages are pumped until the local panel holds a row whose Tag is the
                // strategy's check box. That check box's own Tag is the StrategyNode, which
                // carries the guid.
                Pump(() => local.Controls.Count > 0 && local.Controls[0].Tag is CheckBox);
                CheckBox strategy = (CheckBox)local.Controls[0].Tag;
                strategy.Checked = true;
                guid = ((StrategyNode)strategy.Tag).StrategyGuid;
                ((Button)sync.Controls.Find("btnSyn", true)[0]).PerformClick();
                // The commit runs while messages are pumped. The result label must then report
                // success and a count of exactly one strategy.
                Pump(() => info.Text.StartsWith("提交策略成功"));
                Assert.Contains("实际提交1个策略", info.Text);
            }
            Assert.Contains(QuaveTro.QuaveTroHandler.Instance.List("demo\\" + guid + "\\").Rows.Cast<System.Data.DataRow>(),
                r => r["Name"].ToString() == "SvnCross.lua");
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Fails the test when Dialogs.Pump returns false instead of seeing the condition come
        /// true.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            Assert.True(Tools.Tests.Dialogs.Pump(done));
        }
    }
}

/*
 * Drives the Studio's SVN synchronization button end to end against the StandIn fixture's web
 * service. First a commit adds a lib subfolder to the demo strategy on the server. An environment
 * with the fixture's URL is then registered, and the SVN registry keys are cleared or pointed at a
 * temporary folder. The dialog helper ticks the SVN8 environment in SVNConfig. In the
 * synchronization dialog it ticks the listed strategy, switches to the server tab, starts the
 * download and waits for the info label's success text. The finally block restores the registry
 * keys and any catalogue the test created before the downloaded files are checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DesignView.Util;
using LuaMaker.Dialogs;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using WebService.Tests;
using Xunit;
using Registry = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's SVN dialogs (SVNConfig, SVNSynchronization) against the SOAP stand-in's version store.</summary>
    public class SvnDialogTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// Passed as the strategy id to the commit below; the download later lands in a folder
        /// named MovingAverageCross, not one named after this id.
        /// </summary>
        private const string MovingAverageCross = "db5f48ecde164902997deb77029d9e3b";   // the demo user's strategy in the stand-in's data
        private readonly StandIn server;

        public SvnDialogTests(StandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void AStrategyOfTheUsersServerListIsDownloadedWithItsFoldersFromTheEnvironmentChosenInSvnConfig()
        {
            // The trailing separator matters because the project directory is later written as
            // folder + "got" by plain concatenation. Without it, that path would sit beside folder
            // instead of inside it, and the final Directory.Delete would miss it.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            // GetUninitializedObject builds the MainForm without running its constructor, so no
            // window or start checks run and only the click handler is called on it.
            // SuppressFinalize keeps the finalizer from running on this half-built object.
            MainForm main = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(main);
            // The strategy's files as the stand-in ships them, and a subfolder another machine committed to it since.
            string strategy = Path.Combine(folder, "made");
            Directory.CreateDirectory(Path.Combine(strategy, "lib"));
            File.WriteAllText(Path.Combine(strategy, "lib", "util.lua"), "u = 1\n");
            QuaveTro.QuaveTroHandler.Instance.SetWebServiceUrl(server.Url);
            // The commit happens before the dialog opens, so the server's copy already holds
            // lib/util.lua, which the last assertion expects in the download.
            QuaveTro.QuaveTroHandler.Instance.CommitGDSStrategy(strategy, "demo", MovingAverageCross, "from another machine");

            StrategyStudio.BLL.EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "SVN8", DTSHostName = "SVN environment", CompanyCode = "DEMO", WebServicesURL = server.Url, DTSUserID = "demo" });
            LogInfo.DZHUserID = "demo";
            // The local list reads the navigator's catalogue, which the navigator makes when the Studio starts.
            string catalogue = Application.StartupPath + Strings.StrategyConfigPath.Replace('\\', Path.DirectorySeparatorChar);
            // made records whether the test created the catalogue, so finally deletes only a file
            // it made and leaves an existing one alone.
            bool made = !File.Exists(catalogue);
            if (made)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(catalogue));
                // The manager type is reached by reflection through the assembly that holds
                // FrmLogin and is created with nonpublic constructors allowed.
                Type managerType = typeof(FrmLogin).Assembly.GetType("StrategyStudio.BLL.StrategyManager");
                managerType.GetMethod("CreateInvestmentStrategy").Invoke(Activator.CreateInstance(managerType, true), new object[] { catalogue });
            }
            // The current values are saved first; finally writes them back, using an empty string
            // where a key read back as null.
            string svnWebService = Registry.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService");
            string projectDirectory = Registry.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "ProjectDirectory");
            string listed = null, info = null;
            try
            {
                // With SVNWebService empty the handler expects an SVNConfig dialog. The assertion
                // after the dialog loop checks that choosing SVN8 there was written back to this
                // key.
                Registry.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService", "");
                Registry.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "ProjectDirectory", folder + "got");
                bool started = false;
                // The handler runs on each timer tick for each new form until it returns true.
                // Returning false leaves the form open, so the synchronization dialog is revisited
                // until its label shows the success text.
                Tools.Tests.Dialogs.While(() => main.SVNSynchronizationToolButton_Click(null, null), form =>
                {
                    if (form is StrategyStudio.Dialogs.SVNConfig)
                    {
                        Control environments = form.Controls.Find("pnlEnvrionment", true)[0];
                        // Single throws unless exactly one checkbox is tagged SVN8, the system id
                        // of the environment added above.
                        environments.Controls.OfType<CheckBox>().Single(c => (string)c.Tag == "SVN8").Checked = true;
                        ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                        return false;
                    }
                    Control servers = form.Controls.Find("pnlEnvironmentServer", true)[0], label = form.Controls.Find("lblInfo", true)[0];
                    CheckBox box = servers.Controls.OfType<CheckBox>().FirstOrDefault(c => c.Text == "Moving average cross");
                    // started makes only the first tick that finds the strategy checkbox start the
                    // download; later ticks just watch the label.
                    if (!started && box != null)
                    {
                        started = true;
                        listed = box.Text;
                        box.Checked = true;
                        TabControl tabs = (TabControl)form.Controls.Find("tabControl1", true)[0];
                        tabs.SelectedTab = (TabPage)form.Controls.Find("tabServer", true)[0];
                        ((Button)form.Controls.Find("btnSyn", true)[0]).PerformClick();
                        return false;
                    }
                    // Any other label text, such as progress while the download runs, keeps the
                    // form open for the next tick.
                    if (!label.Text.StartsWith("下载策略成功")) return false;
                    info = label.Text;
                    return true;
                });
                Assert.Equal("SVN8", Registry.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService"));
            }
            finally
            {
                Registry.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService", svnWebService ?? "");
                Registry.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "ProjectDirectory", projectDirectory ?? "");
                if (made) File.Delete(catalogue);
            }
            Assert.Equal("Moving average cross", listed);
            Assert.Contains("实际成功下载1个策略", info);
            // The strategy is saved under its file name MovingAverageCross, not its display name
            // or id.
            string got = Path.Combine(folder, "got", "MovingAverageCross");
            Assert.Contains("<Name>Moving average cross</Name>", File.ReadAllText(Path.Combine(got, "MovingAverageCross.gds")));
            Assert.Contains("function Signals(closes)", File.ReadAllText(Path.Combine(got, "MovingAverageCross.lua")));
            Assert.True(File.Exists(Path.Combine(got, "MovingAverageCross.xml")));
            Assert.Equal("u = 1\n", File.ReadAllText(Path.Combine(got, "lib", "util.lua")));
            // Removes both the committed source and the downloaded copy, since both live under
            // folder; this is reached only when every assertion passed.
            Directory.Delete(folder, true);
        }
    }
}

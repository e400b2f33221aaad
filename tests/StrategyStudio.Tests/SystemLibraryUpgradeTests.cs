using System.IO;
using System.Windows.Forms;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using WebService.Tests;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's start checks its system strategy library against the server's, the SOAP stand-in on a free port, and installs the server's.</summary>
    public class SystemLibraryUpgradeTests : IClassFixture<StandIn>
    {
        private readonly StandIn server;

        public SystemLibraryUpgradeTests(StandIn server)
        {
            this.server = server;
        }

        private static string Local(string path)
        {
            return Application.StartupPath + path.Replace('\\', Path.DirectorySeparatorChar);
        }

        [Fact]
        public void StartInstallsTheServersLibraryWhenTheServerSaysTheLocalVersionIsOld()
        {
            string config = Local(DesignView.Util.Strings.SysStrategyConfigPath), sysss = Local(DesignView.Util.Strings.sysssPath);
            string[] files = { "system/Beta.txt", "backtest/Beta.txt" };
            string kept = File.Exists(config) ? File.ReadAllText(config) : null, user = LogInfo.DZHUserID;
            bool madeSysss = !Directory.Exists(sysss);
            // The local library is complete, of a legal version.
            Directory.CreateDirectory(sysss);
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            File.WriteAllText(config, "<InvestmentDatabase><Strategys currentVersion=\"1.0.0.1\" /></InvestmentDatabase>");
            // The server's latest library, packed as the installer unpacks it, under a version that is not legal
            // (the Studio's upload dialog takes legal ones only): its latest version can't be compared, the server is asked.
            string library = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "SystemStrategy");
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(library, file)));
                File.WriteAllText(Path.Combine(library, file), "beta");
            }
            // Its sysss folder empty, as a library uploaded from an install without system strategies packs it.
            Directory.CreateDirectory(Path.Combine(library, "sysss"));
            File.WriteAllText(Path.Combine(library, "SystemStrategy.xml"), "<InvestmentDatabase><Strategys currentVersion=\"2.0-beta\" /></InvestmentDatabase>");
            new ZipClass().Zip(library, library + ".zip");
            WebServices.Instance.SetMainWebServices(server.Url);
            Assert.True(WebServices.Instance.MainInterface.SystemStrategyUpload(File.ReadAllBytes(library + ".zip"), "2.0-beta"));
            try
            {
                // Logged in, the start checks; the Studio keeps "upgrade without asking" in the registry, so the update dialog installs
                // and closes itself (closed here only where it failed and waits for 取消). Other questions of the start are closed.
                LogInfo.DZHUserID = "demo";
                MainForm main = null;
                Tools.Tests.Dialogs.While(() => (main = new MainForm()).Show(),
                    f => !(f is MainForm) && StudioEditorTests.StartQuestion(f));
                main.Dispose();
                Assert.Contains("currentVersion=\"2.0-beta\"", File.ReadAllText(config));
                foreach (string file in files)
                {
                    Assert.Equal("beta", File.ReadAllText(Path.Combine(Application.StartupPath, "lua", file)));
                }
            }
            finally
            {
                LogInfo.DZHUserID = user;
                WebServices.Instance.MainInterface.Execute("delete from gdts_systemstrategy where VersionID = '2.0-beta'");
                foreach (string file in files) File.Delete(Path.Combine(Application.StartupPath, "lua", file));
                if (madeSysss) Directory.Delete(sysss, true);
                if (kept == null) File.Delete(config); else File.WriteAllText(config, kept);
                Directory.Delete(Path.GetDirectoryName(library), true);
            }
        }
    }
}

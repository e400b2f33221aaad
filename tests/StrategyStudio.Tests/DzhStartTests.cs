/*
 * Checks which web service URL the Studio's WebServices singleton picks for a DZH login user, when
 * a config file names both a main and a spare service. The test replays the same start-up path
 * once per user. Each replay clears the singleton's private static fields and the cached config
 * entries, resets the start parameters, parses DZH-style command-line arguments and then reads
 * MainInterface.Url. All global state the test touches is saved first and put back in the finally
 * block, so later tests in the process see the config, singleton and login values as before.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using StrategyStudio.Common;
using StrategyStudio.Model;
using WebService.Tests;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio started by the market client with its user (Program.Main's DZH branch) picks its web service.</summary>
    public class DzhStartTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// Class fixture shared by the class's tests; its Url is written into the config as the
        /// main web service.
        /// </summary>
        private readonly StandIn main;

        public DzhStartTests(StandIn main)
        {
            this.main = main;
        }

        [Fact]
        public void TheMainWebServiceServesAUserItHoldsAvailableAndTheSpareOneAnyOther()
        {
            // The real config file under the start folder is overwritten below, so its text is
            // kept here to be written back afterwards.
            string config = Path.Combine(Application.StartupPath, "Data", "CommonConfig", "CommonConfig.xml"), before = File.ReadAllText(config);
            string configKey = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            FieldInfo instance = typeof(WebServices).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo mainInterface = typeof(WebServices).GetField("mainInterface", BindingFlags.NonPublic | BindingFlags.Static);
            // Captured before connect nulls these fields, so the finally block can put the
            // process's existing singleton back.
            object instanceWas = instance.GetValue(null), mainInterfaceWas = mainInterface.GetValue(null);
            string userWas = LogInfo.DZHUserID;
            IntPtr handleWas = LogInfo.DZHHandle;
            LogType typeWas = GlobalVariables.LogInType;
            StartParams paramsWas = GlobalVariables.StartParams;
            Func<string, string> connect = user =>
            {
                // Test only: the singleton is made once per process, and earlier tests may have made it; this emulates a fresh process.
                instance.SetValue(null, null);
                mainInterface.SetValue(null, null);
                // The cached entries for both service nodes are dropped so that the values read
                // are those of the file the test has just written.
                GlobalVariables.Instance.ClearGlobalDicBuffer(configKey, "CommonConfig/WebService");
                GlobalVariables.Instance.ClearGlobalDicBuffer(configKey, "CommonConfig/SpareWebService");
                GlobalVariables.StartParams = new StartParams();
                GlobalVariables.LogInType = LogType.DZH;
                // The user goes in with -u, as a command line would pass it; the remaining flags
                // carry zero or fixed size values.
                CommonFunction.GetParamters(new[] { "-u", user, "-h", "0", "-x", "0", "-y", "0", "-w", "800", "-height", "600" });
                return WebServices.Instance.MainInterface.Url;
            };
            try
            {
                using (StandIn spare = new StandIn())
                {
                    // Both URLs go into the config: the class fixture's as the main service and
                    // the nested instance's as the spare.
                    File.WriteAllText(config, "<CommonConfig><WebService>" + main.Url + "</WebService><SpareWebService>" + spare.Url + "</SpareWebService></CommonConfig>");
                    Assert.Equal(main.Url, connect("demo"));
                    // A user the main service holds no available row for (DTSDZHUsers) counts as expired there.
                    Assert.Equal(spare.Url, connect("nodzhuser"));
                }
            }
            finally
            {
                // The file is restored first and the cache cleared again, since connect cached the
                // test's own values.
                File.WriteAllText(config, before);
                GlobalVariables.Instance.ClearGlobalDicBuffer(configKey, "CommonConfig/WebService");
                GlobalVariables.Instance.ClearGlobalDicBuffer(configKey, "CommonConfig/SpareWebService");
                instance.SetValue(null, instanceWas);
                mainInterface.SetValue(null, mainInterfaceWas);
                LogInfo.DZHUserID = userWas;
                LogInfo.DZHHandle = handleWas;
                GlobalVariables.LogInType = typeWas;
                GlobalVariables.StartParams = paramsWas;
            }
        }
    }
}

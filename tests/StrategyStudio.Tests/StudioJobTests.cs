using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaMaker.Dialogs;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using WebService.Tests;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>The Studio's jobs through its own forms and stores, against the SOAP stand-in on a free port.</summary>
    public class StudioJobTests : IClassFixture<StandIn>
    {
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
                TextBox user = login.Controls.OfType<TextBox>().First(), password = login.Controls.OfType<TextBox>().Last();
                Button ok = login.Controls.OfType<Button>().First(b => b.Text == "登录");
                user.Text = "demo";
                password.Text = "wrong";
                Tools.Tests.Dialogs.CloseAll(ok.PerformClick);
                Assert.Null(login.UserID);
                password.Text = "demo123";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal("demo", login.UserID);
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
            Assert.Equal(gds, main.DTSProjectFileName.Replace('\\', Path.DirectorySeparatorChar));
            Assert.Equal(File.ReadAllText(Path.Combine(Application.StartupPath, "Template", "NormalPrj", "Empty.lua")),
                File.ReadAllText(Path.Combine(folder, "MaCross", "MaCross.lua")));
            // The catalogue the navigator lists (StrategyManager is internal to the Studio).
            Type managerType = typeof(FrmLogin).Assembly.GetType("StrategyStudio.BLL.StrategyManager");
            object manager = Activator.CreateInstance(managerType, true);
            Assert.True((bool)managerType.GetMethod("WirteLocalSolutionConfig").Invoke(manager, new object[] { catalogue, "Trend", gds }));
            IEnumerable listed = (IEnumerable)managerType.GetMethod("GetLocalStrategys").Invoke(manager, new object[] { catalogue });
            Assert.Contains(listed.Cast<StrategyNode>(), s => s.StrategyName == "MaCross");
            Directory.Delete(folder, true);
        }
    }
}

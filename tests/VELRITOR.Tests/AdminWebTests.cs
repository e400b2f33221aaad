using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork;
using RaltaVo.Dialogs.Fast;
using StrategyMonitor.Server;
using VELRITOR.Common;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>The logged-in session's admin jobs that go to the server's web service (the SOAP stand-in on a free port).</summary>
    [Collection("session")]
    public class AdminWebTests
    {
        private readonly Session session;
        public AdminWebTests(Session session) { this.session = session; }

        /// <summary>On the password manager's VM tab the admin sees the server-run strategies of the user with their
        /// passwords, clears one and saves: the server's strategy has no password any more.</summary>
        [Fact]
        public void ThePasswordManagersVMTabClearsAServerRunStrategysPasswordOnTheServer()
        {
            const string guid = "db5f48ecde164902997deb77029d9e3b", where = " where StrategyGUID = '" + guid + "'";
            string ownerType = CallBackClass.OwnerType, url = CallBackClass.WebServiceURL;
            using (WebService.Tests.StandIn standIn = new WebService.Tests.StandIn())
            {
                CallBackClass.WebServiceURL = standIn.Url;   // the bar's -WEBSERVICESURL switch
                WebServiceHelper.GetInstance().Url = standIn.Url;   // the process's one proxy, if an earlier job made it
                WebServiceHelper.GetInstance().Execute("update gdts_strategy set Password = 'secret'" + where);
                CallBackClass.OwnerType = "5";   // an administrator: the clear and save buttons are his alone
                try
                {
                    Assert.Equal("true", SMIPCExecutor.GetInstance().ExecuteSMCommand("StartUserPSVPasswordManagerForm"));
                    for (DateTime end = DateTime.Now.AddSeconds(30); !Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Any(f => f.Visible) && DateTime.Now < end; Thread.Sleep(20))
                        Application.DoEvents();
                    UserPSVPasswordManagerForm form = Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Single();
                    Session.Get<Button>(form, "ShowVMListBtn").PerformClick();
                    DataGridView grid = Session.Get<DataGridView>(form, "dataGridViewPSV4VM");
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["StrategyGUID"].Value.ToString() == guid);
                    string shown = row.Cells["Password4VM"].FormattedValue.ToString();
                    grid.ClearSelection();
                    row.Selected = true;
                    List<string> told = new List<string>();
                    Tools.Tests.Dialogs.While(() =>
                    {
                        Session.Get<Button>(form, "buttonShow").PerformClick();
                        Session.Get<Button>(form, "buttonSave").PerformClick();
                        return DialogResult.OK;
                    }, f => { told.Add(Tools.Tests.Dialogs.Text(f)); f.DialogResult = DialogResult.Yes; return false; });
                    form.Close();
                    Assert.Equal("已设置", shown);
                    Assert.Equal("保存设置成功!", told.Last());
                    Assert.Equal("", WebServiceHelper.GetInstance().Query("select Password from gdts_strategy" + where).Tables[0].Rows[0][0].ToString().Trim());
                }
                finally
                {
                    CallBackClass.OwnerType = ownerType;
                    CallBackClass.WebServiceURL = url;
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using RaltaVo.Dialogs;
using RaltaVo.Dialogs.Fast;
using VELRITOR.Common;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>
    /// The admin jobs of the logged-in session that AdminJobsTests leaves: each run as the program
    /// joins it, its effect read back from the event server stand-in's database through DBLib.
    /// </summary>
    [Collection("session")]
    public class AdminMoreTests
    {
        private readonly Session session;
        public AdminMoreTests(Session session) { this.session = session; }

        /// <summary>Does a thing that asks: each message box gets the reply; their texts are returned.</summary>
        private static List<string> Answering(Action act, DialogResult reply)
        {
            List<string> told = new List<string>();
            Tools.Tests.Dialogs.While(() => { act(); return DialogResult.OK; }, f =>
            {
                told.Add(Tools.Tests.Dialogs.Text(f));
                f.DialogResult = reply;
                return false;
            });
            return told;
        }

        private static void Modify(string sql)
        {
            new CommonAccess().ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");
        }

        private static string Value(string sql)
        {
            return new CommonAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, "_Query").Rows[0][0].ToString();
        }

        [Fact]
        public void TheStudiosCommandOpensThePasswordManagerWhereTheAdminClearsAStrategysPassword()
        {
            const string where = " where UserID = 'demo' and PortfolioID = 'P1' and StrategyID = 'S1002'";
            Modify("update DTSUserPortfolioStrategyTable set Password = 'secret'" + where);
            string ownerType = CallBackClass.OwnerType;
            CallBackClass.OwnerType = "5";   // an administrator: the clear and save buttons are his alone
            try
            {
                Assert.Equal("true", SMIPCExecutor.GetInstance().ExecuteSMCommand("StartUserPSVPasswordManagerForm"));
                Tools.Tests.Dialogs.Pump(() => Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Any(f => f.Visible));
                UserPSVPasswordManagerForm form = Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Single();
                DataGridView grid = Session.Get<DataGridView>(form, "dataGridViewPSV4L2C");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["StrategyID"].Value.ToString().Trim() == "S1002");
                string shown = row.Cells["ColumnPassword"].FormattedValue.ToString();
                grid.ClearSelection();
                row.Selected = true;
                List<string> told = Answering(() =>
                {
                    Session.Get<Button>(form, "buttonShow").PerformClick();
                    Session.Get<Button>(form, "buttonSave").PerformClick();
                }, DialogResult.Yes);
                form.Close();
                Assert.Equal("已设置", shown);
                Assert.Equal(new[] { "是否清空当前选中记录的密码？", "有修改没有保存，您要先保存吗?", "保存设置成功!" }, told);
                Assert.Equal("", Value("select trim(Password) as Password from DTSUserPortfolioStrategyTable" + where));
            }
            finally
            {
                CallBackClass.OwnerType = ownerType;
            }
        }

        [Fact]
        public void WhenTheClientChecksTheLogInTheSixthWrongPasswordLocksTheUser()
        {
            const string where = " where UserID = 'demo'";
            Modify("update UserStateTable set PasswordState = 1, FaildCount = 5" + where);
            int balanced = CallBackClass.IsuserLB;
            CallBackClass.IsuserLB = 0;   // ClientConfig's ISUSELB 0: the dialog checks the user's state and password itself
            LoginDialog_Client login = new LoginDialog_Client { ControlBarForm = session.Bar };
            try
            {
                login.textBoxUserID.Text = "demo";
                login.textBoxPwd.Text = "wrong";
                // As the secure server's answer to the log-in reaches the dialog.
                List<string> told = Answering(() => login.GetType().GetMethod("ValidateUser_new", Session.Any).Invoke(login, new object[] { null }), DialogResult.OK);
                Assert.Equal(new[] { "登录认证错误,您的账户已锁定，请联系管理员 ！" }, told);
                Assert.Equal("6 2", Value("select FaildCount || ' ' || PasswordState as State from UserStateTable" + where));
            }
            finally
            {
                CallBackClass.IsuserLB = balanced;
                Modify("update UserStateTable set PasswordState = 0, FaildCount = 0" + where);
                login.Dispose();
            }
        }

        [Fact]
        public void TheAssignmentWizardTakesAStrategyThroughItsStepsAndSavesItsNewDescription()
        {
            session.Bar.GetType().GetMethod("ShowAssignStrategyDialog", Session.Any).Invoke(session.Bar, null);
            MainFastForm wizard = Application.OpenForms.OfType<MainFastForm>().Last();
            DataGridView strategies = Session.Get<DataGridView>(wizard, "dataGridViewPSV");
            Tools.Tests.Dialogs.Pump(() => strategies.Rows.Count > 0);
            strategies.ClearSelection();
            strategies.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["StrategyID"].Value.ToString().Trim() == "S1002").Selected = true;
            string page = System.IO.Path.Combine(Application.StartupPath, "StrategyInstanceHtml", "P1_S1002_1.htm");
            System.IO.File.Delete(page);
            List<string> told = new List<string>();
            // Each step as its user goes on to the next; the new description on the first.
            Tools.Tests.Dialogs.While(() => Session.Get<Button>(wizard, "buttonStrategyUpgrade").PerformClick(), f =>
            {
                if (!(f is FastTransactionWinzard)) { told.Add(Tools.Tests.Dialogs.Text(f)); return true; }
                if (Session.Get<int>(f, "m_step") == 1) Session.Get<RichTextBox>(f, "textBoxVersionDescription").Text = "Spread of two contracts";
                Button finish = Session.Get<Button>(f, "buttonFinish");
                (finish.Visible ? finish : Session.Get<Button>(f, "buttonNext")).PerformClick();
                return f.IsDisposed;
            });
            wizard.Close();
            string saved = Value("select Description from DTSStrategyListTable where StrategyID = 'S1002'");
            Modify("update DTSStrategyListTable set Description = 'Watches the spread of two contracts' where StrategyID = 'S1002'");
            Assert.Empty(told);
            Assert.Equal("Spread of two contracts", saved);
            Assert.True(System.IO.File.Exists(page));   // the strategy's page, from the shipped template
        }
    }
}

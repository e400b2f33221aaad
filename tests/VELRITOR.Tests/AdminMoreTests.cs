/*
 * Drives the password manager form as an administrator through the program's SM command, clicks
 * its buttons with every message box answered, and then reads the result from the database through
 * the CommonAccess helpers. Both tests first set a password in DTSUserPortfolioStrategyTable. They
 * switch CallBackClass.OwnerType to "5" and put it back in finally, because that static value is
 * shared with the other tests of the session collection. Answering records the texts of the boxes
 * the clicks raise, so a test can assert their order.
 */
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
            // The act is wrapped to return OK. The second lambda gets each message box form,
            // records its text and closes it with the given reply by setting DialogResult.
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
            // Only the first column of the first row is returned, as a string. A query that finds
            // no rows throws instead of giving an empty value.
            return new CommonAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, "_Query").Rows[0][0].ToString();
        }

        [Fact]
        public void TheStudiosCommandOpensThePasswordManagerWhereTheAdminClearsAStrategysPassword()
        {
            const string where = " where UserID = 'demo' and PortfolioID = 'P1' and StrategyID = 'S1002'";
            // The row gets a password first, so the grid shows it as set and there is something to
            // clear.
            Modify("update DTSUserPortfolioStrategyTable set Password = 'secret'" + where);
            string ownerType = CallBackClass.OwnerType;
            CallBackClass.OwnerType = "5";   // an administrator: the clear and save buttons are his alone
            try
            {
                Assert.Equal("true", SMIPCExecutor.GetInstance().ExecuteSMCommand("StartUserPSVPasswordManagerForm"));
                // Pumps messages until a visible password manager form exists, so that Single can
                // find it on the next line.
                Tools.Tests.Dialogs.Pump(() => Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Any(f => f.Visible));
                UserPSVPasswordManagerForm form = Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Single();
                DataGridView grid = Session.Get<DataGridView>(form, "dataGridViewPSV4L2C");
                // Cell values are trimmed before comparing, so padding in the stored ID does not
                // stop the match. Single fails the test if S1002 is in no row or in several.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["StrategyID"].Value.ToString().Trim() == "S1002");
                // The displayed text is read before any click, so it reflects the password set
                // above.
                string shown = row.Cells["ColumnPassword"].FormattedValue.ToString();
                // The selection is reset so that the S1002 row is the only selected row when the
                // buttons are clicked.
                grid.ClearSelection();
                row.Selected = true;
                // Both clicks run inside Answering, so each box they raise is answered Yes and
                // recorded in order.
                List<string> told = Answering(() =>
                {
                    Session.Get<Button>(form, "buttonShow").PerformClick();
                    Session.Get<Button>(form, "buttonSave").PerformClick();
                }, DialogResult.Yes);
                form.Close();
                Assert.Equal("已设置", shown);
                // Exactly these three boxes are expected, in this order. An extra or a missing box
                // fails the test.
                Assert.Equal(new[] { "是否清空当前选中记录的密码？", "有修改没有保存，您要先保存吗?", "保存设置成功!" }, told);
                // trim in the query lets a cleared column compare equal to the empty string even
                // if it is padded.
                Assert.Equal("", Value("select trim(Password) as Password from DTSUserPortfolioStrategyTable" + where));
            }
            finally
            {
                CallBackClass.OwnerType = ownerType;
            }
        }

        /// <summary>Clearing the admin's own strategy password leaves another user's password of the same strategy alone.</summary>
        [Fact]
        public void ClearingAStrategysPasswordKeepsAnotherUsersPasswordOfIt()
        {
            const string where = " where PortfolioID = 'P1' and StrategyID = 'S1002' and SVNVersion = '1'";
            Modify("update DTSUserPortfolioStrategyTable set Password = 'secret'" + where + " and UserID = 'demo'");
            // A second user's row for the same portfolio, strategy and version, which the clear
            // must leave unchanged.
            Modify("insert into DTSUserPortfolioStrategyTable (UserID, PortfolioID, StrategyID, SVNVersion, Password) values ('keyuser', 'P1', 'S1002', '1', 'other')");
            string ownerType = CallBackClass.OwnerType;
            CallBackClass.OwnerType = "5";
            try
            {
                Assert.Equal("true", SMIPCExecutor.GetInstance().ExecuteSMCommand("StartUserPSVPasswordManagerForm"));
                Tools.Tests.Dialogs.Pump(() => Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Any(f => f.Visible));
                UserPSVPasswordManagerForm form = Application.OpenForms.OfType<UserPSVPasswordManagerForm>().Single();
                DataGridView grid = Session.Get<DataGridView>(form, "dataGridViewPSV4L2C");
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["StrategyID"].Value.ToString().Trim() == "S1002").Selected = true;
                Answering(() =>
                {
                    Session.Get<Button>(form, "buttonShow").PerformClick();
                    Session.Get<Button>(form, "buttonSave").PerformClick();
                }, DialogResult.Yes);
                form.Close();
                Assert.Equal("", Value("select trim(Password) as Password from DTSUserPortfolioStrategyTable" + where + " and UserID = 'demo'"));
                Assert.Equal("other", Value("select Password from DTSUserPortfolioStrategyTable" + where + " and UserID = 'keyuser'"));
            }
            finally
            {
                CallBackClass.OwnerType = ownerType;
                // The inserted row is removed even when an assertion fails, so it does not stay
                // behind for later tests or for a rerun of this insert.
                Modify("delete from DTSUserPortfolioStrategyTable" + where + " and UserID = 'keyuser'");
            }
        }
    }
}

using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LoginSSHelper.Forms;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui.Utils;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>The investor accounts the control bar confirms through LoginSSHelper's dialog and LoginSS, and their cash refresh.</summary>
    [Collection("session")]
    public class ControlBarAccountTests
    {
        public ControlBarAccountTests(Session session) { this.session = session; }

        private readonly Session session;

        [Fact]
        public void AnInvestorAccountIsConfirmedOnlyWithItsTradingPassword()
        {
            object result = null;
            string refused = null;
            Tools.Tests.Dialogs.While(() =>
            {
                // As the bar asks at its first log-in (ChckSXAccount)
                CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("CheckUserAccount", new object[] { "Init", session.Bar }, ref result);
                return DialogResult.None;
            }, form =>
            {
                if (!(form is ConfirmAccountDialog)) return false;
                DataGridView grid = Session.Get<DataGridView>(form, "dataGridView");
                Label message = Session.Get<Label>(form, "labelMessage");
                form.BeginInvoke(new MethodInvoker(() => Confirm(form, grid, "wrong")));
                Tools.Tests.Dialogs.When(() => message.Text.StartsWith("认证失败"), () => { refused = message.Text; Confirm(form, grid, "c001"); });
                return false;
            });
            Assert.Equal("认证失败：INV001", refused);
            Assert.Equal("true|a:INV001,p:c001", result);
        }

        [Fact]
        public void TheCashRefreshAsksLoginSSToRefreshTheUsersCashData()
        {
            DTSTools.SubThreadSyncInvestor();

            var kept = new DataTable();
            kept.Columns.Add("FieldName");
            kept.Columns.Add("FieldValue");
            var access = new DTSLoginHistoryTableAccess();
            for (int i = 0; i < 50 && kept.Rows.Count < 2; i++, Thread.Sleep(100))
            {
                kept.Clear();
                access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "select FieldName, FieldValue from StandInInEventTable " +
                    "where StrategyID = 'LoginSS' and EventID = 'RefreshUserCashData'", access.GetResultEventName(), kept);
            }
            var fields = kept.Rows.Cast<DataRow>().ToDictionary(r => (string)r["FieldName"], r => (string)r["FieldValue"]);
            Assert.Equal("demo", fields["UserID"]);
            Assert.Equal("0", fields["RefreshUserCashDataFlag"]);
        }

        private static void Confirm(Form dialog, DataGridView grid, string password)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ColumnInvestorID"].Value == "INV001");
            row.Cells["ColumnIsChecked"].Value = true;
            row.Cells["ColumnPassword"].Value = password;
            Session.Get<Button>(dialog, "buttonOK").PerformClick();
        }
    }
}

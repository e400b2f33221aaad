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

        /// <summary>The confirmation the bar's start asks for where its environment says f=1 and the server
        /// IsCheckInvestorPassword=1 (ChckAccount_New): the user's accounts are listed, and an account passes
        /// only with its trading password.</summary>
        [Fact]
        public void AnInvestorAccountIsConfirmedOnlyWithItsTradingPassword()
        {
            object result = null;
            string refused = null;
            using (WebService.Tests.StandIn service = new WebService.Tests.StandIn())   // the bar's -WEBSERVICESURL
            Tools.Tests.Dialogs.While(() =>
            {
                CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("CheckUserAccount_New",
                    new object[] { "Edit", session.Bar, service.Url, CallBackClass.OwnerID, CallBackClass.OwnerType }, ref result);
                return DialogResult.None;
            }, form =>
            {
                if (!(form is ConfirmAccountDialog_New)) return false;
                Label message = Session.Get<Label>(form, "labelMessage");
                form.BeginInvoke(new MethodInvoker(() => Confirm(form, "wrong")));
                Tools.Tests.Dialogs.When(() => message.Text.StartsWith("认证失败"), () => { refused = message.Text; Confirm(form, "c001"); });
                return false;
            });
            Assert.Equal("认证失败：INV001", refused);
            Assert.Contains("a:INV001,p:c001", (string)result);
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

        /// <summary>Ticks the listed account INV001, types its password and clicks 确定.</summary>
        private static void Confirm(Form dialog, string password)
        {
            AccountItemControl_New item = Session.Get<FlowLayoutPanel>(dialog, "panelAccounts").Controls.OfType<AccountItemControl_New>().Single(a => a.InvestorID == "INV001");
            item.cbxLogin.Checked = true;
            item.textBoxPwd.Text = password;
            Session.Get<Button>(dialog, "buttonOK").PerformClick();
        }
    }
}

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
    }
}

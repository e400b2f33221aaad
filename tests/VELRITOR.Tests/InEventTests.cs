/*
 * Builds an in-event with one char, one int and one double field and sends it through
 * ControlSSInstance.DealInEvent to LoginSS. It then polls StandInInEventTable until three field
 * rows are kept and checks each value, all of them stored as text.
 */
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using DataAccess.Data;
using LuaFrameWork;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>An in-event built by ControlSSInstance reaches the running strategy with its fields.</summary>
    [Collection("session")]
    public class InEventTests
    {
        [Fact]
        public void AnInEventReachesTheStrategyWithItsCharIntAndDoubleFields()
        {
            var bean = new ControlSSInstance.ControlSSBean
            {
                InEventPortfolioID = "LOGINSS", InEventStrategyID = "LoginSS", InEventVersionID = "1_1", InEventEventID = "OrderInEvent"
            };
            bean.InEventCharDic["IssueCode"] = "IF2401";
            bean.InEventIntDic["Quantity"] = 3;
            bean.InEventDoubleDic["Price"] = 3521.4;
            // DealInEvent is expected to return 1 for this event.
            Assert.Equal(1, ControlSSInstance.GetInstance().DealInEvent(bean));

            var kept = new DataTable();
            kept.Columns.Add("FieldName");
            kept.Columns.Add("FieldValue");
            var access = new DTSLoginHistoryTableAccess();
            // Polls up to 50 times, 100 ms apart, until at least the three fields are kept.
            for (int i = 0; i < 50 && kept.Rows.Count < 3; i++, Thread.Sleep(100))
            {
                // Each pass starts from an empty table, so the row count comes from the latest
                // query only.
                kept.Clear();
                access.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "select FieldName, FieldValue from StandInInEventTable " +
                    "where PortfolioID = 'LOGINSS' and StrategyID = 'LoginSS' and EventID = 'OrderInEvent'", access.GetResultEventName(), kept);
            }
            // ToDictionary throws if a FieldName is kept twice.
            var fields = kept.Rows.Cast<DataRow>().ToDictionary(r => (string)r["FieldName"], r => (string)r["FieldValue"]);
            Assert.Equal("IF2401", fields["IssueCode"]);
            Assert.Equal("3", fields["Quantity"]);
            // The double is parsed with the invariant culture, so "3521.4" reads the same on any
            // machine culture.
            Assert.Equal(3521.4, double.Parse(fields["Price"], CultureInfo.InvariantCulture));
        }
    }
}

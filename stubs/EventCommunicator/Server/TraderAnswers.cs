// Part of the EventServer stand-in (see EventServer.cs): the account figures of a trader-entry panel.
// A running strategy answers its in-event StandardTraderEntryAccount (IssueCode) with the out-event of
// that name: AvlibFund, the available fund of its portfolio's user (FundStatusTable); AvlibOpenatQty,
// the lots of 100 that fund buys at the contract's last shipped close (Data/PriceData/Quotes.csv);
// AvlibSellCloseQty and AvlibBuyCloseQty, its long and short position in the contract (OutEventAnswers.cs).
// The user's fund is each of his accounts' of its last OvernightDate. Its account statement (in-event
// QueryStatement: DateTime, yyyyMMdd for a day or yyyyMM for a month, and AccountCode) is answered with
// out-event Statement: Fund, the account's available fund of that day (a month: of its last day with a row);
// Trades, "contract,lots;" for each contract it held then. A day or month without a row gives an empty
// statement. The query without a date (the report's ResultBrowser sends it once it has registered for the
// answer) is answered with the statement last asked for. A subscription to an out-event with an AccountCode
// field (the report's StatementAccount) is answered once with one out-event for each account of the strategy's users.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EventServer
{
    public partial class StrategyServer
    {
        private void TraderAccount(string p, string s, string v, Dictionary<string, string> fields)
        {
            string issue = Field(fields, "IssueCode");
            double fund = double.Parse(db.Rows("select ifnull(sum(f.AvailableFund), 0) from FundStatusTable f join DTSUserPortfolioStrategyTable u on u.UserID = f.UserID " +
                "where u.PortfolioID = @0 and u.StrategyID = @1 and f.OvernightDate = (select max(OvernightDate) from FundStatusTable where AccountCode = f.AccountCode)", p, s)[0][0], CultureInfo.InvariantCulture);
            double close = backtest.PriceRows().Where(c => c[0] == issue).Select(c => double.Parse(c[7], CultureInfo.InvariantCulture)).LastOrDefault();
            long held = OutEvents(p, s, v, "PositionEvent").Where(e => e.Any(f => f.Key == "IssueCode" && (string)f.Value == issue))
                .Select(e => Convert.ToInt64(e.First(f => f.Key == "Quantity").Value)).FirstOrDefault();
            server.OutEvent(null, p, s, v, "StandardTraderEntryAccount", Fields("IssueCode", issue, "AvlibFund", fund.ToString(CultureInfo.InvariantCulture),
                "AvlibOpenatQty", (close > 0 ? (long)(fund / close) / 100 * 100 : 0).ToString(), "AvlibSellCloseQty", Math.Max(held, 0).ToString(), "AvlibBuyCloseQty", Math.Max(-held, 0).ToString()));
        }

        private readonly Dictionary<string, Dictionary<string, string>> statements = new Dictionary<string, Dictionary<string, string>>();

        private void Statement(string p, string s, string v, Dictionary<string, string> fields)
        {
            lock (statements)
                if (Field(fields, "DateTime") != "") statements[p + "." + s + "." + v] = fields;
                else statements.TryGetValue(p + "." + s + "." + v, out fields);
            fields = fields ?? new Dictionary<string, string>();
            string date = Field(fields, "DateTime");
            var fund = db.Rows("select f.AvailableFund from FundStatusTable f join DTSUserPortfolioStrategyTable u on u.UserID = f.UserID " +
                "where u.PortfolioID = @0 and u.StrategyID = @1 and f.AccountCode = @2 and substr(f.OvernightDate, 1, length(@3)) = @3 and @3 <> '' " +
                "order by f.OvernightDate desc limit 1", p, s, Field(fields, "AccountCode"), date);
            string trades = fund.Count == 0 ? "" : string.Concat(OutEvents(p, s, v, "PositionEvent", date).Select(e => e.First(f => f.Key == "IssueCode").Value + "," + e.First(f => f.Key == "Quantity").Value + ";"));
            server.OutEvent(null, p, s, v, "Statement", Fields("Fund", fund.Count == 0 ? "" : fund[0][0], "Trades", trades));
        }

        /// <summary>Sends the client's subscription an out-event for each account of the strategy's users, when the event has an AccountCode field.</summary>
        public void Accounts(Client client, int requestID, string eventID, string strategyID)
        {
            foreach (string[] psv in db.Rows("select PortfolioID, VersionID from SSStatusTable where StrategyID = @0 and Status = 1", strategyID))
            {
                if (db.Rows("select 1 from DTSEventFieldTable where EventID = @0 and StrategyID = @1 and SVNVersion in (@2, '*') and FieldName = 'AccountCode'", eventID, strategyID, psv[1]).Count == 0) continue;
                foreach (string[] account in db.Rows("select distinct f.AccountCode from FundStatusTable f join DTSUserPortfolioStrategyTable u on u.UserID = f.UserID " +
                    "where u.PortfolioID = @0 and u.StrategyID = @1 order by f.AccountCode", psv[0], strategyID))
                    server.OutEvent(client, psv[0], strategyID, psv[1], eventID, Fields("AccountCode", account[0]), requestID);
            }
        }
    }
}

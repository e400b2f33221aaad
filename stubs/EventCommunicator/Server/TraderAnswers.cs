// Part of the EventServer stand-in (see EventServer.cs): the account figures of a trader-entry panel.
// A running strategy answers its in-event StandardTraderEntryAccount (IssueCode) with the out-event of
// that name: AvlibFund, the available fund of its portfolio's user (FundStatusTable); AvlibOpenatQty,
// the lots of 100 that fund buys at the contract's last shipped close (Data/PriceData/Quotes.csv);
// AvlibSellCloseQty and AvlibBuyCloseQty, its long and short position in the contract (OutEventAnswers.cs).
// Its account statement (in-event QueryStatement, the report's ResultBrowser) is answered with out-event
// Statement: Fund, that available fund; Trades, "contract,lots;" for each contract it holds.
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
                "where u.PortfolioID = @0 and u.StrategyID = @1", p, s)[0][0], CultureInfo.InvariantCulture);
            double close = backtest.PriceRows().Where(c => c[0] == issue).Select(c => double.Parse(c[7], CultureInfo.InvariantCulture)).LastOrDefault();
            long held = OutEvents(p, s, v, "PositionEvent").Where(e => e.Any(f => f.Key == "IssueCode" && (string)f.Value == issue))
                .Select(e => Convert.ToInt64(e.First(f => f.Key == "Quantity").Value)).FirstOrDefault();
            server.OutEvent(null, p, s, v, "StandardTraderEntryAccount", Fields("IssueCode", issue, "AvlibFund", fund.ToString(CultureInfo.InvariantCulture),
                "AvlibOpenatQty", (close > 0 ? (long)(fund / close) / 100 * 100 : 0).ToString(), "AvlibSellCloseQty", Math.Max(held, 0).ToString(), "AvlibBuyCloseQty", Math.Max(-held, 0).ToString()));
        }

        private void Statement(string p, string s, string v)
        {
            string fund = db.Rows("select ifnull(sum(f.AvailableFund), 0) from FundStatusTable f join DTSUserPortfolioStrategyTable u on u.UserID = f.UserID " +
                "where u.PortfolioID = @0 and u.StrategyID = @1", p, s)[0][0];
            string trades = string.Concat(OutEvents(p, s, v, "PositionEvent").Select(e => e.First(f => f.Key == "IssueCode").Value + "," + e.First(f => f.Key == "Quantity").Value + ";"));
            server.OutEvent(null, p, s, v, "Statement", Fields("Fund", fund, "Trades", trades));
        }
    }
}

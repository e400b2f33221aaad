// Part of the EventServer stand-in (see EventServer.cs): the out-events of a running strategy. The
// stand-in runs no strategy's Lua: a running strategy trades the contracts of the reference data
// (IssueMasterTable) over all their shipped prices as its backtest does (Backtest.cs, the
// moving-average cross over Data/PriceData/Quotes.csv), and its out-event holds, for each contract,
// the fields of its event type (DTSEventFieldTable) that the run's last position line has:
// IssueCode, Quantity, AvgPrice, Close, ProfitLoss.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EventServer
{
    public partial class StrategyServer
    {
        /// <summary>The out-events of the strategy p.s.v, one per contract (as they stood at the day or month until, when given); none when its event type has no position field.</summary>
        public List<List<KeyValuePair<string, object>>> OutEvents(string p, string s, string v, string eventID, string until = null)
        {
            string[] columns = { "DateTime", "IssueCode", "Quantity", "AvgPrice", "Close", "ProfitLoss" };
            var types = db.Rows("select FieldName, FieldType from DTSEventFieldTable where EventID = @0 and StrategyID = @1 and SVNVersion in (@2, '*')", eventID, s, v)
                .Where(f => columns.Contains(f[0])).ToList();
            if (types.Count == 0) return new List<List<KeyValuePair<string, object>>>();
            string run = "running." + p + "." + s + "." + v;
            string contracts = string.Join(",", db.Rows("select IssueCode from IssueMasterTable").Select(r => r[0]));
            backtest.Answer(run, "T01", new Dictionary<string, string> { { "StartDate", "" }, { "EndDate", "99999999" }, { "IssueKeyString", contracts } });
            string data = (string)backtest.Answer(run, "T05", new Dictionary<string, string> { { "DataType", "2" } }).Item2.First(f => f.Key == "Data").Value;
            var last = data.Replace("\r", "").Split('\n').Skip(1).Where(l => l != "" && (until == null || string.CompareOrdinal(l.Substring(0, until.Length), until) <= 0)).Select(l => l.Split(',')).GroupBy(c => c[1]).Select(g => g.Last());
            return last.Select(c => types.Select(t => new KeyValuePair<string, object>(t[0], Value(t[1], c[Array.IndexOf(columns, t[0])]))).ToList()).ToList();
        }

        private static object Value(string type, string text)
        {
            switch (Protocol.TypeCode(type))
            {
                case 0: return (int)double.Parse(text, CultureInfo.InvariantCulture);
                case 1: return double.Parse(text, CultureInfo.InvariantCulture);
                default: return text;
            }
        }
    }
}

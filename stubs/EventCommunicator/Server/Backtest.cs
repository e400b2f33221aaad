// The strategy server's backtest (T01 start -> T02, T03 status -> T04, T05 data file -> T06, T09 sync
// -> T10), part of the EventServer stand-in (see EventServer.cs). The stand-in runs no strategy's Lua:
// a backtest replays the shipped prices (Data/PriceData/Quotes.csv) of the requested contracts between
// the two dates, one bar every BarMilliseconds, through a plain moving-average cross (the 3-bar average
// crossing above the 5-bar one buys a lot, crossing below sells it), and keeps its orders, executions
// and positions for the data files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace EventServer
{
    /// <summary>
    /// Answer dispatches each T request on the run stored under the strategy's p.s.v key, which the
    /// runs lock guards. A T01 runs Start, which computes the whole backtest at once (every order,
    /// execution and position line) and stores it with its start time. Wall-clock time since then
    /// only paces what T03 reports: at 200 ms a bar, 10 bars show "01" until 2 s have passed, then
    /// "02". T05 hands back the complete files even mid-run. Each reply's type is the request's
    /// number plus one, so T09 is answered with T10.
    /// </summary>
    public class Backtest
    {
        public const int BarMilliseconds = 200;

        public class Bar
        {
            public string Code, Date, Time;
            public double Close;
        }

        private class Run
        {
            public string Start, End;
            public List<Bar> Bars;
            public DateTime Began;
            public StringBuilder Orders = new StringBuilder(), Executions = new StringBuilder(), Positions = new StringBuilder();
        }

        private readonly Database db;
        private readonly string priceFile;
        private readonly Dictionary<string, Run> runs = new Dictionary<string, Run>();

        public Backtest(Database db, string priceFile)
        {
            this.db = db;
            this.priceFile = priceFile;
        }

        /// <summary>The rows of the price file: IssueCode, MarketCode, Date, Time, Open, High, Low, Close, Volume.</summary>
        public IEnumerable<string[]> PriceRows()
        {
            return File.ReadAllLines(priceFile).Where(l => l.Length > 0 && l[0] != '#').Skip(1).Select(l => l.Split(','));
        }

        private List<Bar> Prices()
        {
            return PriceRows().Select(c => new Bar { Code = c[0], Date = c[2], Time = c[3], Close = double.Parse(c[7], CultureInfo.InvariantCulture) }).ToList();
        }

        /// <summary>The reply to a T request of the strategy p.s.v, or null for other events.</summary>
        public Tuple<string, List<KeyValuePair<string, object>>> Answer(string psv, string eventID, Dictionary<string, string> fields)
        {
            var reply = new List<KeyValuePair<string, object>>();
            Run run;
            lock (runs) runs.TryGetValue(psv, out run);
            int shown = run == null ? -1 : Math.Min((int)((DateTime.Now - run.Began).TotalMilliseconds / BarMilliseconds), run.Bars.Count - 1);
            bool running = run != null && (DateTime.Now - run.Began).TotalMilliseconds < run.Bars.Count * BarMilliseconds;
            switch (eventID)
            {
                case "T01":
                    string reason = running ? "a backtest is running" : Start(psv, fields);
                    Add(reply, "ResponseType", reason == "" ? "0" : "1", "RejectReason", reason);
                    break;
                case "T03":
                    Add(reply, "Status", run == null ? "00" : running ? "01" : "02",
                        "PriceDateTime", run == null ? "" : run.Bars[shown].Date + " " + run.Bars[shown].Time.Replace(":", ""));
                    break;
                case "T05":
                    string type = Value(fields, "DataType");
                    StringBuilder data = run == null ? null : type == "0" ? run.Orders : type == "1" ? run.Executions : type == "2" ? run.Positions : null;
                    Add(reply, "DataType", type, "Data", data == null ? "" : data.ToString(), "ReserveString", run == null ? "" : run.Start + "-" + run.End);
                    break;
                case "T09":
                    string missing = string.Join(",", MissingDays(Value(fields, "BeginDate"), Value(fields, "EndDate")));
                    Add(reply, "Error", missing == "" ? "0" : "1", "FailFileNameList", missing);
                    break;
                default:
                    return null;
            }
            string replyType = "T" + (int.Parse(eventID.Substring(1)) + 1).ToString("00");
            reply.InsertRange(0, new[] {
                new KeyValuePair<string, object>("MessageType", replyType),
                new KeyValuePair<string, object>("PublishDate", DateTime.Today.ToString("yyyyMMdd")),
                new KeyValuePair<string, object>("PublishTime", DateTime.Now.ToString("HHmmssffff")),
                new KeyValuePair<string, object>("OrigClientMessageID", Value(fields, "ClientMessageID")) });
            return Tuple.Create(replyType, reply);
        }

        private static string Value(Dictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : "";
        }

        private static void Add(List<KeyValuePair<string, object>> reply, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2) reply.Add(new KeyValuePair<string, object>(pairs[i], pairs[i + 1]));
        }

        /// <summary>Computes the backtest of the contracts in IssueKeyString (all when empty); "" or why not.</summary>
        private string Start(string psv, Dictionary<string, string> fields)
        {
            string start = Value(fields, "StartDate"), end = Value(fields, "EndDate");
            string[] keys = Value(fields, "IssueKeyString").Split(new[] { ',', ';', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            List<Bar> bars = Prices().Where(b => string.CompareOrdinal(b.Date, start) >= 0 && string.CompareOrdinal(b.Date, end) <= 0
                && (keys.Length == 0 || keys.Contains(b.Code))).OrderBy(b => b.Date + b.Time).ToList();
            if (bars.Count == 0) return "no prices between " + start + " and " + end;
            Run run = new Run { Start = start, End = end, Bars = bars, Began = DateTime.Now };
            run.Orders.AppendLine("DateTime,IssueCode,BuySell,Quantity,Price");
            run.Executions.AppendLine("DateTime,IssueCode,BuySell,Quantity,Price");
            run.Positions.AppendLine("DateTime,IssueCode,Quantity,AvgPrice,Close,ProfitLoss");
            foreach (var contract in bars.GroupBy(b => b.Code))
            {
                List<double> closes = new List<double>();
                int position = 0;
                double avgPrice = 0, realized = 0, lastDiff = 0;
                foreach (Bar b in contract)
                {
                    closes.Add(b.Close);
                    string time = b.Date + " " + b.Time;
                    if (closes.Count >= 5)
                    {
                        double diff = closes.Skip(closes.Count - 3).Average() - closes.Skip(closes.Count - 5).Average();
                        string side = diff > 0 && lastDiff <= 0 && position == 0 ? "B" : diff < 0 && lastDiff >= 0 && position > 0 ? "S" : null;
                        if (side != null)
                        {
                            string line = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},1,{3}", time, b.Code, side, b.Close);
                            run.Orders.AppendLine(line);
                            run.Executions.AppendLine(line);
                            if (side == "B") { position = 1; avgPrice = b.Close; }
                            else { realized += b.Close - avgPrice; position = 0; avgPrice = 0; }
                        }
                        lastDiff = diff;
                    }
                    run.Positions.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", time, b.Code, position, avgPrice, b.Close,
                        Math.Round(realized + position * (b.Close - avgPrice), 4)));
                }
            }
            lock (runs) runs[psv] = run;
            return "";
        }

        /// <summary>The working days of the range (weekdays the calendar does not mark off) the price file has no bar for.</summary>
        private List<string> MissingDays(string begin, string end)
        {
            DateTime from, to;
            if (!DateTime.TryParseExact(begin, "yyyyMMdd", null, DateTimeStyles.None, out from) || !DateTime.TryParseExact(end, "yyyyMMdd", null, DateTimeStyles.None, out to))
                return new List<string> { begin + "-" + end };
            HashSet<string> priced = new HashSet<string>(Prices().Select(b => b.Date));
            HashSet<string> off = new HashSet<string>(db.Rows("select Date from CalendarTable where DayOffFlag = '1'").Select(r => r[0]));
            List<string> missing = new List<string>();
            for (DateTime d = from; d <= to; d = d.AddDays(1))
            {
                string day = d.ToString("yyyyMMdd");
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday && !off.Contains(day) && !priced.Contains(day)) missing.Add(day);
            }
            return missing;
        }
    }
}

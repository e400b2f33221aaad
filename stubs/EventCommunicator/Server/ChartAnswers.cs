// Part of the EventServer stand-in (see EventServer.cs): a strategy monitor's layout and the bars of
// its K-line chart. G21 keeps the layout submitted for a portfolio's strategy version as its next
// GUI-property version (StandInCodeTable, code type 3, code ID "portfolio.strategy.version"); G37
// answers the current version (CurSVNVersion) and G19 the layout of a version (the current one when
// none is named). A running strategy answers a subscription whose condition names a contract of the
// shipped prices (Data/PriceData/Quotes.csv) with that contract's bars, one out-event each: TimeKey
// (yyyyMMddHHmmss), Open, High, Low, Close, Volume. A condition with a range (";TimeKey#start:end", the keys
// as the chart writes them, zero-padded past the seconds) gets the bars from start up to before end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EventServer
{
    public partial class Scs
    {
        /// <summary>The reply (G22, G38 or G20) to G21, G37 or G19.</summary>
        private Tuple<string, List<KeyValuePair<string, object>>> GuiProperty(string type, string replyType, Dictionary<string, string> fields)
        {
            string psv = Field(fields, "PortfolioID") + "." + Field(fields, "StrategyServerID") + "." + Field(fields, "VersionID");
            string version = db.Rows("select ifnull(max(VersionID), '') from StandInCodeTable where CodeType = '3' and CodeID = @0", psv)[0][0];
            string details = "", reject = version == "" ? "No layout" : "";
            if (type == "G21")
            {
                version = (version == "" ? 1 : int.Parse(version) + 1).ToString();
                reject = "";
                db.Execute("insert into StandInCodeTable (CodeType, CodeID, VersionID, UserID, CommitTime, Message, Code) values ('3', @0, @1, @2, @3, @4, @5)",
                    psv, int.Parse(version), Field(fields, "UserID"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Field(fields, "Description"), Field(fields, "Details"));
            }
            else if (type == "G19")
            {
                string wanted = Field(fields, "PropertyVersionID");
                var layout = db.Rows("select Code from StandInCodeTable where CodeType = '3' and CodeID = @0 and VersionID = @1", psv, wanted == "" ? version : wanted);
                reject = layout.Count > 0 ? "" : "No such layout";
                if (layout.Count > 0) details = layout[0][0];
            }
            var reply = new List<KeyValuePair<string, object>>();
            foreach (string name in new[] { "UserID", "PortfolioID", "StrategyServerID", "VersionID", "PropertyVersionID" })
                reply.Add(new KeyValuePair<string, object>(name, Field(fields, name)));
            string[] common = { "MessageType", replyType, "PublishDate", DateTime.Today.ToString("yyyyMMdd"), "PublishTime", DateTime.Now.ToString("HHmmssffff"),
                "OrigClientMessageID", Field(fields, "ClientMessageID"), "ResponseType", reject == "" ? "1" : "2", "RejectReason", reject, "Details", details, "CurSVNVersion", version };
            for (int i = 0; i < common.Length; i += 2) reply.Add(new KeyValuePair<string, object>(common[i], common[i + 1]));
            return Tuple.Create(replyType, reply);
        }
    }

    public partial class StrategyServer
    {
        /// <summary>Sends the client's subscription the bars of the contract its condition names, when the strategy runs.</summary>
        public void Bars(Client client, int requestID, string eventID, string strategyID, string condition)
        {
            string[] words = condition.Split(new[] { ';', '#', ',', ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] range = condition.Split(';').Where(w => w.Contains("#")).Select(w => w.Substring(w.IndexOf('#') + 1).Split(':')).FirstOrDefault();
            Func<string, string> key = k => (k + "00000000000000").Substring(0, 14);
            var bars = backtest.PriceRows().Where(c => words.Contains(c[0]) && (range == null || range.Length < 2 ||
                string.CompareOrdinal(c[2] + c[3].Replace(":", ""), key(range[0])) >= 0 && string.CompareOrdinal(c[2] + c[3].Replace(":", ""), key(range[1])) < 0)).OrderBy(c => c[2] + c[3]).ToList();
            foreach (string[] psv in db.Rows("select PortfolioID, VersionID from SSStatusTable where StrategyID = @0 and Status = 1", strategyID))
                foreach (string[] c in bars)
                {
                    var fields = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("TimeKey", c[2] + c[3].Replace(":", "")) };
                    string[] names = { "Open", "High", "Low", "Close" };
                    for (int i = 0; i < names.Length; i++)
                        fields.Add(new KeyValuePair<string, object>(names[i], double.Parse(c[4 + i], CultureInfo.InvariantCulture)));
                    fields.Add(new KeyValuePair<string, object>("Volume", int.Parse(c[8])));
                    server.OutEvent(client, psv[0], strategyID, psv[1], eventID, fields, requestID);
                }
        }
    }
}

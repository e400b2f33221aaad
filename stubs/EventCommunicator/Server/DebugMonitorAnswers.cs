// Part of the EventServer stand-in (see EventServer.cs): the SCS answers the debug monitor asks for
// about a strategy on the strategy server: G51 its run log (G52), G53 its error log (G54). The
// stand-in runs no strategy code, so both logs are read from what its strategy server keeps: the
// strategy's status (SSStatusTable) and the in-events it took in (StandInInEventTable); an in-event
// the strategy's event tables (DTSEventTable) do not name is an error.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EventServer
{
    public partial class Scs
    {
        /// <summary>The fields of the in-events a strategy took in, in the order they came: event ID, "field=value".</summary>
        private List<KeyValuePair<string, string>> InEventsTaken(Dictionary<string, string> fields)
        {
            return db.Rows("select EventID, FieldName, FieldValue from StandInInEventTable where PortfolioID = @0 and StrategyID = @1 and VersionID = @2 order by rowid",
                Field(fields, "PortfolioID"), Field(fields, "StrategyServerID"), Field(fields, "VersionID"))
                .Select(r => new KeyValuePair<string, string>(r[0], r[1] + "=" + r[2])).ToList();
        }

        /// <summary>G52: the strategy's state, then each in-event it took in.</summary>
        private string RunLog(Dictionary<string, string> fields)
        {
            string p = Field(fields, "PortfolioID"), s = Field(fields, "StrategyServerID"), v = Field(fields, "VersionID");
            var status = db.Rows("select Status from SSStatusTable where PortfolioID = @0 and StrategyID = @1 and VersionID = @2", p, s, v);
            StringBuilder log = new StringBuilder(p + "." + s + "." + v + (status.Count == 0 ? " unknown" : status[0][0] == "1" ? " running" : " stopped") + "\n");
            foreach (var e in InEventsTaken(fields))
                log.Append("InEvent " + e.Key + ": " + e.Value + "\n");
            return log.ToString();
        }

        /// <summary>G54: the in-events the strategy took in that its event tables do not name.</summary>
        private string ErrorLog(Dictionary<string, string> fields)
        {
            var known = new HashSet<string>(db.Rows("select EventID from DTSEventTable where StrategyID = @0", Field(fields, "StrategyServerID")).Select(r => r[0]));
            return string.Concat(InEventsTaken(fields).Where(e => !known.Contains(e.Key)).Select(e => "Unknown in-event " + e.Key + ": " + e.Value + "\n"));
        }
    }
}

// Part of the EventServer stand-in (see EventServer.cs): the SCS's answers for the control bar's
// strategy monitor of a server strategy. G37 asks for the last layout version of a strategy (G38,
// CurSVNVersion), G19 for the layout of that version (G20, the layout XML in Details); both come
// from StandInLayoutTable (stubs/server/data.sql).
using System;
using System.Collections.Generic;

namespace EventServer
{
    public partial class Scs
    {
        private Tuple<string, List<KeyValuePair<string, object>>> Layout(string type, Dictionary<string, string> fields)
        {
            var rows = db.Rows("select LayoutVersion, Layout from StandInLayoutTable where StrategyID = @0 and (@1 = '' or LayoutVersion = @1) " +
                "order by LayoutVersion desc limit 1", Field(fields, "StrategyServerID"), type == "G19" ? Field(fields, "PropertyVersionID") : "");
            string replyType = type == "G37" ? "G38" : "G20";
            var reply = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("MessageType", replyType),
                new KeyValuePair<string, object>("PublishDate", DateTime.Today.ToString("yyyyMMdd")),
                new KeyValuePair<string, object>("PublishTime", DateTime.Now.ToString("HHmmssffff")),
                new KeyValuePair<string, object>("OrigClientMessageID", Field(fields, "ClientMessageID")),
                new KeyValuePair<string, object>("ResponseType", rows.Count > 0 ? "1" : "2"),
                new KeyValuePair<string, object>("RejectReason", rows.Count > 0 ? "" : "No layout"),
                new KeyValuePair<string, object>("CurSVNVersion", rows.Count > 0 ? rows[0][0] : ""),
                new KeyValuePair<string, object>("Details", rows.Count > 0 && type == "G19" ? rows[0][1] : ""),
            };
            return Tuple.Create(replyType, reply);
        }
    }
}

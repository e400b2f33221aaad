// Part of the EventServer stand-in (see EventServer.cs): a running strategy takes in the in-events
// that the stand-in's strategies have no answer for; their fields are kept in StandInInEventTable
// (stubs/server/data.sql), so what reached the strategy can be read back by SQL.
using System.Collections.Generic;

namespace EventServer
{
    public static class InEvents
    {
        public static void Keep(Database db, string p, string s, string v, string eventID, Dictionary<string, string> fields)
        {
            foreach (KeyValuePair<string, string> f in fields)
                db.Execute("insert into StandInInEventTable (PortfolioID, StrategyID, VersionID, EventID, FieldName, FieldValue) values (@0, @1, @2, @3, @4, @5)",
                    p, s, v, eventID, f.Key, f.Value);
        }
    }
}

// The stand-in's database and the answers of its servers (SCS G-messages, the strategy server with
// the log-in strategy, DBLib). Part of the EventServer stand-in: see EventServer.cs.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using Mono.Data.Sqlite;

namespace EventServer
{
    /// <summary>SQL Server functions the suite's SQL uses and SQLite lacks.</summary>
    [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class GetDate : SqliteFunction
    {
        /// <summary>
        /// Gives the local time as text in the form yyyy-MM-dd HH:mm:ss with no fraction of a
        /// second, unlike GETDATE, which returns a datetime value that carries milliseconds.
        /// </summary>
        public override object Invoke(object[] args) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
    }

    [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class Year : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime d;
            // Text that does not parse as a date in the current culture gives null here, unlike
            // YEAR, which fails with a conversion error on such input.
            return DateTime.TryParse(Convert.ToString(args[0]), out d) ? (object)d.Year : null;
        }
    }

    public class Database
    {
        private readonly SqliteConnection connection;

        /// <summary>Opens the database, made from schema.sql and data.sql in dataDir on first use.
        /// It is attached a second time as "dbo", so the suite's dbo.Table names resolve.</summary>
        public Database(string path, string dataDir)
        {
            SqliteFunction.RegisterFunction(typeof(GetDate));
            SqliteFunction.RegisterFunction(typeof(Year));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            connection = new SqliteConnection("Data Source=" + path);
            connection.Open();
            foreach (string file in new[] { "schema.sql", "data.sql" })
                Execute(File.ReadAllText(Path.Combine(dataDir, file)));
            Execute("ATTACH DATABASE @0 AS dbo", path);
        }

        private SqliteCommand Command(string sql, object[] args)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("@" + i, args[i]);
            return command;
        }

        public int Execute(string sql, params object[] args)
        {
            lock (connection)
                using (SqliteCommand command = Command(sql, args)) return command.ExecuteNonQuery();
        }

        public List<string[]> Rows(string sql, params object[] args)
        {
            List<string[]> rows = new List<string[]>();
            lock (connection)
                using (SqliteCommand command = Command(sql, args))
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            return rows;
        }

        /// <summary>Runs given SQL as it is: ok, error, columns (name, type), rows, values.</summary>
        public List<object> Run(string sql, bool modify)
        {
            List<object> result = new List<object>();
            try
            {
                lock (connection)
                    using (SqliteCommand command = new SqliteCommand(sql, connection))
                    {
                        if (modify)
                        {
                            command.ExecuteNonQuery();
                            return new List<object> { 1, "", 0, 0 };
                        }
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            List<object> values = new List<object>();
                            int[] types = new int[reader.FieldCount];
                            int rows = 0;
                            while (reader.Read())
                            {
                                rows++;
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    object v = reader.GetValue(i);
                                    if (rows == 1 || types[i] == 3) types[i] = v is long || v is int ? 0 : v is double ? 1 : v is DBNull ? types[i] : 3;
                                    values.Add(v is DBNull ? "" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                                }
                            }
                            result.AddRange(new object[] { 1, "", reader.FieldCount });
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                result.Add(reader.GetName(i));
                                result.Add(rows == 0 ? 3 : types[i]);
                            }
                            result.Add(rows);
                            result.AddRange(values);
                        }
                    }
            }
            catch (SqliteException ex)
            {
                Console.Error.WriteLine("SQL failed: " + sql + "\n  " + ex.Message);
                result = new List<object> { 0, ex.Message, 0, 0 };
            }
            return result;
        }

        /// <summary>An event type from the event tables: ok, dataType, count, (name, type, size)*.</summary>
        public List<object> EventType(string strategyID, string versionID, string eventID)
        {
            List<object> type = new List<object> { 1 };
            var dataType = Rows("select DataType from DTSEventTable where EventID = @0 and StrategyID in (@1, '*')", eventID, strategyID);
            type.Add(dataType.Count > 0 && dataType[0][0] != "" ? dataType[0][0] : "0");
            var fields = Rows("select FieldName, FieldType, Size from DTSEventFieldTable where EventID = @0 and StrategyID in (@1, '*') and SVNVersion in (@2, '*')",
                eventID, strategyID, versionID);
            type.Add(fields.Count);
            foreach (string[] f in fields)
            {
                type.Add(f[0]);
                type.Add(Protocol.TypeCode(f[1]));
                type.Add(f[2] == "" ? "0" : f[2]);
            }
            return type;
        }
    }

    /// <summary>The SCS: each G request gets its reply message.</summary>
    public partial class Scs
    {
        private readonly Database db;

        public Scs(Database db) { this.db = db; }

        public Tuple<string, List<KeyValuePair<string, object>>> Answer(string eventID, Dictionary<string, string> fields)
        {
            string type;
            if (!fields.TryGetValue("MessageType", out type) || type == "") type = eventID;
            if (type.Length != 3 || type[0] != 'G') return null;
            string replyType = "G" + (int.Parse(type.Substring(1)) + 1).ToString("00");
            string details = "", response = "1", reject = "";
            string user;
            fields.TryGetValue("UserID", out user);
            switch (type)
            {
                case "G13":
                    details = StrategyList(user ?? "");
                    break;
                case "G03":
                    details = VersionTree(Field(fields, "CodeType"), Field(fields, "CodeID"));
                    break;
                case "G05":
                    var code = db.Rows("select Code from StandInCodeTable where CodeType = @0 and CodeID = @1 and VersionID = @2",
                        Field(fields, "CodeType"), Field(fields, "CodeID"), Field(fields, "VersionID"));
                    if (code.Count > 0) details = code[0][0];
                    else { response = "2"; reject = "No such version"; }
                    break;
                case "G11":
                    details = FunctionList(user ?? "");
                    break;
                case "G51":
                    details = RunLog(fields);
                    break;
                case "G53":
                    details = ErrorLog(fields);
                    break;
                case "G21": case "G37": case "G19":
                    return GuiProperty(type, replyType, fields);
                case "G55" when CompiledMergedCode(Field(fields, "StrategyServerID"), Field(fields, "VersionID"), ref details):
                    break;
                case "G55":
                    details = MergedCode(Field(fields, "StrategyServerID"), Field(fields, "VersionID"));
                    if (details == null) { details = ""; response = "2"; reject = "No such version"; }
                    break;
                default:
                    response = "2";
                    reject = "The stand-in server does not answer " + type;
                    break;
            }
            string origin;
            fields.TryGetValue("ClientMessageID", out origin);
            var reply = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("MessageType", replyType),
                new KeyValuePair<string, object>("PublishDate", DateTime.Today.ToString("yyyyMMdd")),
                new KeyValuePair<string, object>("PublishTime", DateTime.Now.ToString("HHmmssffff")),
                new KeyValuePair<string, object>("OrigClientMessageID", origin ?? ""),
                new KeyValuePair<string, object>("ResponseType", response),
                new KeyValuePair<string, object>("RejectReason", reject),
                new KeyValuePair<string, object>("Details", details),
            };
            return Tuple.Create(replyType, reply);
        }

        private static string Field(Dictionary<string, string> fields, string name) { return StrategyServer.Field(fields, name); }

        private static string Element(string tag, string value)
        {
            return "<" + tag + ">" + SecurityElement.Escape(value) + "</" + tag + ">";
        }

        /// <summary>G04: the versions of a strategy (code type 2) or shared function (1), newest first;
        /// ITEM_TEXT sorts in the order they were committed. A strategy version's publish type (1 formal,
        /// 2 backtest, 0 none), release number and note come from DTSStrategyTable.</summary>
        private string VersionTree(string codeType, string codeID)
        {
            var rows = db.Rows("select c.VersionID, c.CommitTime, c.Message, c.UserID, coalesce(t.PublishFlag, 0), coalesce(t.ReleaseNo, ''), coalesce(t.ReleaseNote, '') " +
                "from StandInCodeTable c left join DTSStrategyTable t on c.CodeType = '2' and t.StrategyID = c.CodeID and t.SVNVersion = cast(c.VersionID as text) " +
                "where c.CodeType = @0 and c.CodeID = @1 order by c.VersionID desc", codeType, codeID);
            return "<revisiontree>" + string.Concat(rows.Select(r => "<DTS revision=\"" + r[0] + "\">" + Element("ITEM_TAG", r[0]) +
                Element("ITEM_TEXT", r[1] + " V" + r[0]) + Element("SUBMIT_DESCRIPTION", r[2]) + Element("author", r[3]) +
                Element("date", r[1]) + Element("msg", r[2]) + Element("PUBLISH_TYPE_NO", r[4]) + Element("RELEASE_NO", r[5]) +
                Element("PUBLISH_DESCRIPTION", r[6]) + "</DTS>")) + "</revisiontree>";
        }

        /// <summary>G12: the shared functions a user owns or may use (public ones).</summary>
        private string FunctionList(string user)
        {
            var rows = db.Rows("select FunctionName, Description, Category, UserID, PublicType from StandInFunctionTable where UserID = @0 or PublicType <> '0' order by FunctionName", user);
            string[] tags = { "NAME", "DESCRIPTION", "CATEGORY", "USERID", "PUBLIC_TYPE" };
            return "<DTS_FUNCTION>" + string.Concat(rows.Select(r => "<FUNCTION_RECORD>" +
                string.Concat(tags.Select((t, i) => Element(t, r[i]))) + "</FUNCTION_RECORD>")) + "</DTS_FUNCTION>";
        }

        /// <summary>G56: a strategy version merged with the last version of each shared function it
        /// calls, as the merged-code dialog reads it: a first line "//F1.name(version):...", then each
        /// line of the functions and the strategy marked "//hash(line)" (the strategy's hash is "1");
        /// CompiledMergedCode adds its compile output.</summary>
        private string MergedCode(string strategyID, string versionID)
        {
            var strategy = db.Rows("select Code from StandInCodeTable where CodeType = '2' and CodeID = @0 and VersionID = @1", strategyID, versionID);
            if (strategy.Count == 0) return null;
            var functions = db.Rows("select c.CodeID, c.VersionID, c.Code from StandInCodeTable c where c.CodeType = '1' and " +
                "c.VersionID = (select max(VersionID) from StandInCodeTable where CodeType = '1' and CodeID = c.CodeID) and " +
                "instr(@0, c.CodeID || '(') > 0 order by c.CodeID", strategy[0][0]);
            var merged = new System.Text.StringBuilder("//" + string.Join(":", functions.Select((f, i) => "F" + (i + 1) + "." + f[0] + "(" + f[1] + ")")) + "\n");
            var parts = functions.Select((f, i) => Tuple.Create("F" + (i + 1), f[2])).Concat(new[] { Tuple.Create("1", strategy[0][0]) });
            foreach (var part in parts)
            {
                string[] lines = part.Item2.Replace("\r", "").TrimEnd('\n').Split('\n');
                for (int i = 0; i < lines.Length; i++) merged.Append(lines[i] + " //" + part.Item1 + "(" + (i + 1) + ")\n");
            }
            return merged.ToString();
        }

        /// <summary>G14: the strategies a user owns or holds in a portfolio.</summary>
        private string StrategyList(string user)
        {
            var rows = db.Rows("select StrategyID, StrategyName, Description, StrategyCategory, UserID, PublicType from DTSStrategyListTable " +
                "where UserID = @0 or StrategyID in (select StrategyID from DTSUserPortfolioStrategyTable where UserID = @0) order by StrategyID", user);
            string[] tags = { "ID", "NAME", "DESCRIPTION", "CATEGORY", "USERID", "PUBLIC_TYPE" };
            return "<DTS_STRATEGY>" + string.Concat(rows.Select(r => "<STRATEGY_RECORD>" +
                string.Concat(tags.Select((t, i) => "<" + t + ">" + SecurityElement.Escape(r[i]) + "</" + t + ">")) + "</STRATEGY_RECORD>")) + "</DTS_STRATEGY>";
        }
    }

    /// <summary>The strategy server: starts and stops strategies, hands in-events to the log-in
    /// strategy, answers the backtest requests, and publishes running strategies' out-events (Server/OutEventAnswers.cs).</summary>
    public partial class StrategyServer
    {
        private readonly Database db;
        private readonly Server server;
        private readonly Dictionary<string, string> logins = new Dictionary<string, string>();
        private readonly Backtest backtest;

        public StrategyServer(Database db, Server server)
        {
            this.db = db;
            this.server = server;
            backtest = new Backtest(db, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PriceData", "Quotes.csv"));
        }

        private int Status(string p, string s, string v)
        {
            var rows = db.Rows("select Status from SSStatusTable where PortfolioID = @0 and StrategyID = @1 and VersionID = @2", p, s, v);
            return rows.Count > 0 ? int.Parse(rows[0][0]) : 2;
        }

        /// <summary>1 starts, 2 stops, 0 and -1 query; gives the status after it.</summary>
        public int Control(int op, string p, string s, string v)
        {
            int before = Status(p, s, v);
            bool known = db.Rows("select 1 from DTSStrategyListTable where StrategyID = @0", s).Count > 0;
            if ((op == 1 || op == 2) && known)
                db.Execute("insert or replace into SSStatusTable (PortfolioID, StrategyID, VersionID, Status) values (@0, @1, @2, @3)", p, s, v, op == 1 ? 1 : 2);
            int after = Status(p, s, v);
            if (after != before) server.SSStatus(p, s, v, after);
            return after;
        }

        public void InEvent(Client client, string p, string s, string v, string eventID, Dictionary<string, string> fields)
        {
            if (Status(p, s, v) != 1) return;
            string value;
            switch (eventID)
            {
                case "RequestEvent":
                    KickOut(p, s, v, fields);
                    server.OutEvent(client, p, s, v, "RequestReplyEvent", LogIn(fields));
                    break;
                case "OpenSMEvent":
                    bool known;
                    lock (logins) known = fields.TryGetValue("LoginSequence", out value) && logins.ContainsKey(value);
                    server.OutEvent(client, p, s, v, "SMRequestReplyEvent", new List<KeyValuePair<string, object>> {
                        new KeyValuePair<string, object>("ReplyStatus", known ? "0" : "1") });
                    break;
                case "ModifyDTSPasswordEvent":
                    server.OutEvent(client, p, s, v, "PWDChangeEvent", Fields("PWDChangeStatus", ChangePassword(fields)));
                    break;
                case "ScreenUnlockEvent":
                    fields.TryGetValue("DTSUserID", out value);
                    server.OutEvent(client, p, s, v, "SendUnlockEvent", Fields("Status", Password(value) == Field(fields, "PWD") ? "0" : "1"));
                    break;
                case "LoginInfoRequest":
                    // the log-in before the user's current one (the newest this LoginSS granted him; its sequence is its time)
                    string current;
                    lock (logins) current = logins.Where(l => l.Value == Field(fields, "UserID")).Select(l => l.Key).DefaultIfEmpty(DateTime.Now.ToString("yyyyMMddHHmmssfff")).Max();
                    var last = db.Rows("select RouteInfo, LoginTime from DTSLoginHistoryTable where UserID = @0 and LoginTime < @1 order by LoginTime desc limit 1",
                        Field(fields, "UserID"), DateTime.ParseExact(current, "yyyyMMddHHmmssfff", null).ToString("yyyy-MM-dd HH:mm:ss"));
                    server.OutEvent(client, p, s, v, "LoginInfoEvent", Fields("RouteInfo", last.Count > 0 ? last[0][0] : "", "LoginTime", last.Count > 0 ? last[0][1] : ""));
                    break;
                case "ReconnectRequst":
                    string again = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    lock (logins) logins[again] = Field(fields, "UserID");
                    server.OutEvent(client, p, s, v, "ReconnectEvent", Fields("UserID", Field(fields, "UserID"), "LoginSequence", again));
                    break;
                case "InputTradingPassword":
                    bool valid = db.Rows("select 1 from ClientTable where InvestorID = @0 and Password = @1", Field(fields, "InvestorID"), Field(fields, "TradingPWD")).Count > 0;
                    server.OutEvent(client, p, s, v, "InvestorIDCheck", Fields("InvestorID", Field(fields, "InvestorID"), "Status", valid ? "0" : "1"));
                    break;
                case "StandardTraderEntryAccount":
                    TraderAccount(p, s, v, fields);
                    break;
                case "QueryStatement":
                    Statement(p, s, v, fields);
                    break;
                case "UserLogout":
                    lock (logins)
                        foreach (string key in logins.Where(l => fields.TryGetValue("UserID", out value) && l.Value == value && l.Key == Field(fields, "LoginSequence")).Select(l => l.Key).ToList())
                            logins.Remove(key);
                    break;
                default:
                    var answer = backtest.Answer(p + "." + s + "." + v, eventID, fields);
                    if (answer != null) server.Reply(client, p, s, v, answer.Item1, answer.Item2);
                    else InEvents.Keep(db, p, s, v, eventID, fields);
                    break;
            }
        }

        internal static string Field(Dictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : "";
        }

        private static List<KeyValuePair<string, object>> Fields(params string[] namesAndValues)
        {
            var list = new List<KeyValuePair<string, object>>();
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2) list.Add(new KeyValuePair<string, object>(namesAndValues[i], namesAndValues[i + 1]));
            return list;
        }

        private string Password(string user)
        {
            var rows = db.Rows("select Password from UserTable where UserID = @0", user ?? "");
            return rows.Count > 0 ? rows[0][0] : null;
        }

        /// <summary>PWDChangeStatus 0 changed, 1 wrong old password, 2 locked.</summary>
        private string ChangePassword(Dictionary<string, string> fields)
        {
            string user = Field(fields, "UserID");
            if (Password(user) != Field(fields, "OldPassword")) return "1";
            if (db.Rows("select 1 from UserStateTable where UserID = @0 and PasswordState = 2", user).Count > 0) return "2";
            db.Execute("update UserTable set Password = @1 where UserID = @0", user, Field(fields, "NewPassword"));
            return "0";
        }

        /// <summary>ReplyStatus 0 valid, 1 no such user, 2 wrong password, 3 locked, 5 an initial password (PasswordState 0) of a user who has logged in (LoginState 1) must be changed.</summary>
        private List<KeyValuePair<string, object>> LogIn(Dictionary<string, string> fields)
        {
            string user, password;
            if (!fields.TryGetValue("RequestID", out user) || user == "") fields.TryGetValue("DTSUserID", out user);
            fields.TryGetValue("RequestPassword", out password);
            var rows = db.Rows("select u.UserID, u.UserName, u.UserType, u.Password, s.PasswordState, s.LoginState, s.USBKey, s.USBKeyState " +
                "from UserTable u left join UserStateTable s on s.UserID = u.UserID where u.UserID = @0", user ?? "");
            string[] r = rows.Count > 0 ? rows[0] : new string[8];
            // CheckUserIsExist 1: the user was checked before the bar started (the launcher's start), only his existence is asked
            string status = rows.Count == 0 ? "1" : r[3] != password && Field(fields, "CheckUserIsExist") != "1" ? "2" : r[4] == "2" ? "3" : r[4] == "0" && r[5] == "1" ? "5" : "0";
            string reason = new[] { "", "no such user", "wrong password", "user locked", "", "password must be changed" }[int.Parse(status)];
            string sequence = "";
            if (status == "0")
            {
                sequence = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                lock (logins) logins[sequence] = r[0];
            }
            string[] names = { "UserID", "UserName", "UserType", "PasswordState", "LoginState", "UsbKey", "UsbKeyState" };
            int[] columns = { 0, 1, 2, 4, 5, 6, 7 };
            var reply = names.Select((n, i) => new KeyValuePair<string, object>(n, r[columns[i]] ?? "")).ToList();
            reply.Add(new KeyValuePair<string, object>("LoginSequence", sequence));
            reply.Add(new KeyValuePair<string, object>("Reason", reason));
            reply.Add(new KeyValuePair<string, object>("ReplyStatus", status));
            return reply;
        }

        /// <summary>A running strategy's out-events, computed for it.</summary>
        public void Publish(string strategyID, string eventID)
        {
            var running = db.Rows("select PortfolioID, VersionID from SSStatusTable where StrategyID = @0 and Status = 1", strategyID);
            foreach (string[] psv in running)
                foreach (var fields in OutEvents(psv[0], strategyID, psv[1], eventID)) server.OutEvent(null, psv[0], strategyID, psv[1], eventID, fields);
        }
    }
}

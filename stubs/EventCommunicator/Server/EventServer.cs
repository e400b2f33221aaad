// Plain stand-in for the trading servers behind EventCommunicatorDLL (SCS, the strategy server SS,
// LoginSS, DBLib), which command other machines and can't be had. One local process on 127.0.0.1,
// shared by every program of the suite; the native stand-in (EventCommunicator.c) talks to it over
// TCP, one connection per session, one tab-separated line per message:
//   client: HELLO kind | TYPE qid strategy version event | EVENT requestID event strategy version
//           ssPortfolio ssStrategy ssVersion fields | SUBSCRIBE/UNSUBSCRIBE requestID event strategy
//           version portfolio condition | CONTROLSS op portfolio strategy version clientID |
//           SQL qid Q|M table resultEvent sql
//   server: TYPE qid ok dataType count (name type size)* | EVENT ... as above | SSSTATUS p s v status |
//           CONTROLSS op p s v status | RESULT qid ok error cols (name type)* rows values* | TIME t
// Fields travel as a count, then name, type (0 int, 1 double, 2 char, 3 varchar), value.
// Answers come from the SQLite database the SOAP stand-in shares (stubs/server/schema.sql, data.sql);
// the backtest's from the shipped prices too (Backtest.cs).
// Start: mono out/EventServer.exe [port ...] [database file]   (default ports 9300 and 9301, the GUI
// and SSL ports; default database out/server/TradingServer.db)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EventServer
{
    public class Client
    {
        public TcpClient Tcp;
        public StreamWriter Writer;
        public string Kind = "";

        public void Send(params object[] parts)
        {
            string line = string.Join("\t", parts.Select(p => Protocol.Escape(Convert.ToString(p, System.Globalization.CultureInfo.InvariantCulture))));
            lock (this)
            {
                try { Writer.Write(line + "\n"); Writer.Flush(); } catch (IOException) { } catch (ObjectDisposedException) { }
            }
        }
    }

    public class Subscription
    {
        public Client Client;
        public int RequestID;
        public string EventID, StrategyID, VersionID;
    }

    public static class Protocol
    {
        public static string Escape(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        public static string[] Split(string line)
        {
            List<string> parts = new List<string>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\t') { parts.Add(sb.ToString()); sb.Length = 0; }
                else if (c == '\\' && i + 1 < line.Length)
                {
                    char n = line[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            parts.Add(sb.ToString());
            return parts.ToArray();
        }

        /// <summary>Field type code of a type name in the event tables.</summary>
        public static int TypeCode(string name)
        {
            switch ((name ?? "").Trim().ToLowerInvariant())
            {
                case "int": case "integer": case "long": case "0": return 0;
                case "double": case "float": case "real": case "decimal": case "1": return 1;
                case "char": case "2": return 2;
                default: return 3;
            }
        }

        public static List<object> Fields(IList<KeyValuePair<string, object>> fields)
        {
            List<object> parts = new List<object> { fields.Count };
            foreach (var f in fields)
            {
                parts.Add(f.Key);
                parts.Add(f.Value is int ? 0 : f.Value is double ? 1 : 3);
                parts.Add(f.Value);
            }
            return parts;
        }
    }

    public partial class Server
    {
        private readonly Database db;
        private readonly List<Client> clients = new List<Client>();
        private readonly List<Subscription> subscriptions = new List<Subscription>();
        private readonly Scs scs;
        private readonly StrategyServer ss;

        public Server(Database db)
        {
            this.db = db;
            scs = new Scs(db);
            ss = new StrategyServer(db, this);
        }

        public static void Main(string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string file = args.FirstOrDefault(a => !a.All(char.IsDigit)) ?? Path.Combine(dir, "server", "TradingServer.db");
            Database db = new Database(file, Path.Combine(dir, "server"));
            Server server = new Server(db);
            int[] ports = args.Where(a => a.All(char.IsDigit)).Select(int.Parse).ToArray();
            if (ports.Length == 0) ports = new[] { 9300, 9301 };
            foreach (int port in ports)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                new Thread(() => server.Accept(listener)) { IsBackground = true }.Start();
            }
            Console.WriteLine("EventServer stand-in listening on 127.0.0.1:" + string.Join(",", ports));
            new Thread(server.Publish) { IsBackground = true }.Start();
            Thread.Sleep(Timeout.Infinite);
        }

        private void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient tcp = listener.AcceptTcpClient();
                new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient tcp)
        {
            Client client = new Client { Tcp = tcp, Writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) };
            lock (clients) clients.Add(client);
            try
            {
                StreamReader reader = new StreamReader(tcp.GetStream(), new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    try { Handle(client, Protocol.Split(line)); }
                    catch (Exception ex) { Console.Error.WriteLine(ex); }
                }
            }
            catch (IOException) { }
            finally
            {
                lock (clients) clients.Remove(client);
                lock (subscriptions) subscriptions.RemoveAll(s => s.Client == client);
                tcp.Close();
            }
        }

        private void Handle(Client client, string[] p)
        {
            switch (p[0])
            {
                case "HELLO":
                    client.Kind = p[1];
                    if (client.Kind == "GUI")
                    {
                        foreach (string[] s in db.Rows("select PortfolioID, StrategyID, VersionID, Status from SSStatusTable"))
                            client.Send("SSSTATUS", s[0], s[1], s[2], s[3]);
                    }
                    client.Send("TIME", DateTime.Now.ToString("yyyyMMdd#HHmmss"));
                    break;
                case "TYPE":
                    client.Send(new object[] { "TYPE", p[1] }.Concat(db.EventType(p[2], p[3], p[4])).ToArray());
                    break;
                case "SQL":
                    client.Send(new object[] { "RESULT", p[1] }.Concat(db.Run(p[5], p[2] == "M")).ToArray());
                    break;
                case "EVENT":
                    Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    int count = int.Parse(p[8]);
                    for (int i = 0; i < count && 11 + 3 * i < p.Length; i++) fields[p[9 + 3 * i]] = p[11 + 3 * i];
                    if (p[5] == "")
                    {
                        var reply = scs.Answer(p[2], fields);
                        if (reply != null) client.Send(new object[] { "EVENT", p[1], reply.Item1, p[3], p[4], "", "", "" }.Concat(Protocol.Fields(reply.Item2)).ToArray());
                    }
                    else ss.InEvent(client, p[5], p[6], p[7], p[2], fields);
                    break;
                case "SUBSCRIBE":
                    lock (subscriptions)
                        subscriptions.Add(new Subscription { Client = client, RequestID = int.Parse(p[1]), EventID = p[2], StrategyID = p[3], VersionID = p[4] });
                    ss.Publish(p[3], p[2]);
                    ss.Bars(client, int.Parse(p[1]), p[2], p[3], p[6]);
                    ss.Accounts(client, int.Parse(p[1]), p[2], p[3]);
                    break;
                case "UNSUBSCRIBE":
                    lock (subscriptions)
                        subscriptions.RemoveAll(s => s.Client == client && s.RequestID == int.Parse(p[1]) && s.EventID == p[2]);
                    break;
                case "CONTROLSS":
                    int status = ss.Control(int.Parse(p[1]), p[2], p[3], p[4]);
                    client.Send("SSSTATUS", p[2], p[3], p[4], status);
                    client.Send("CONTROLSS", p[1], p[2], p[3], p[4], status);
                    break;
            }
        }

        /// <summary>Sends a strategy's out-event to its subscribers (only to one client's, when given, and to its one subscription of that request ID).</summary>
        public void OutEvent(Client only, string portfolioID, string strategyID, string versionID, string eventID, IList<KeyValuePair<string, object>> fields, int requestID = -1)
        {
            List<Subscription> targets;
            lock (subscriptions)
                targets = subscriptions.Where(s => s.EventID == eventID && s.StrategyID == strategyID && (only == null || s.Client == only) && (requestID < 0 || s.RequestID == requestID)).ToList();
            foreach (Subscription s in targets)
                s.Client.Send(new object[] { "EVENT", s.RequestID, eventID, strategyID, versionID, portfolioID, strategyID, versionID }.Concat(Protocol.Fields(fields)).ToArray());
        }

        /// <summary>A strategy server's reply to the one client that asked.</summary>
        public void Reply(Client client, string portfolioID, string strategyID, string versionID, string eventID, IList<KeyValuePair<string, object>> fields)
        {
            client.Send(new object[] { "EVENT", 0, eventID, strategyID, versionID, portfolioID, strategyID, versionID }.Concat(Protocol.Fields(fields)).ToArray());
        }

        public void SSStatus(string portfolioID, string strategyID, string versionID, int status)
        {
            List<Client> gui;
            lock (clients) gui = clients.Where(c => c.Kind == "GUI").ToList();
            foreach (Client c in gui) c.Send("SSSTATUS", portfolioID, strategyID, versionID, status);
        }

        /// <summary>Running strategies publish their out-events every few seconds.</summary>
        private void Publish()
        {
            while (true)
            {
                Thread.Sleep(5000);
                List<string> strategies;
                lock (subscriptions) strategies = subscriptions.Select(s => s.StrategyID + "\t" + s.EventID).Distinct().ToList();
                foreach (string s in strategies) ss.Publish(s.Split('\t')[0], s.Split('\t')[1]);
            }
        }
    }
}

// Host of the SOAP stand-in (see ../WebServices4SLSM.asmx.cs): serves the site beside its bin folder
// on 127.0.0.1 through Mono's own ASP.NET runtime (System.Web.Hosting), which hands .asmx requests to
// the ASMX handler. Debian's xsp4 4.2 does the same job but fails to start on Mono 6.8 (it needs TLS
// types Mono.Security no longer has), so this small host takes its place.
// Start: mono out/WebService/bin/WebServiceHost.exe [port] [database file]   (default 8080 and Web.config's
// database; root: out/WebService)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebService
{
    /// <summary>A response, filled by the ASP.NET domain and read by the listener.</summary>
    public class Reply : MarshalByRefObject
    {
        public int Status = 200;
        public string StatusText = "OK";
        public List<string[]> Headers = new List<string[]>();
        public MemoryStream Body = new MemoryStream();
        public void Write(byte[] data, int length) { Body.Write(data, 0, length); }
        public void Header(string name, string value) { Headers.Add(new[] { name, value }); }
    }

    /// <summary>One request as ASP.NET sees it.</summary>
    public class Worker : SimpleWorkerRequest
    {
        private readonly string verb;
        private readonly Dictionary<string, string> headers;
        private readonly byte[] body;
        private readonly Reply reply;

        public Worker(string page, string query, string verb, Dictionary<string, string> headers, byte[] body, Reply reply)
            : base(page, query, TextWriter.Null)
        {
            this.verb = verb; this.headers = headers; this.body = body; this.reply = reply;
        }

        public override string GetHttpVerbName() { return verb; }
        public override string GetKnownRequestHeader(int index) { return GetUnknownRequestHeader(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { string v; return headers.TryGetValue(name.ToLowerInvariant(), out v) ? v : null; }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override void SendStatus(int statusCode, string statusDescription) { reply.Status = statusCode; reply.StatusText = statusDescription; }
        public override void SendKnownResponseHeader(int index, string value) { reply.Header(GetKnownResponseHeaderName(index), value); }
        public override void SendUnknownResponseHeader(string name, string value) { reply.Header(name, value); }
        public override void SendResponseFromMemory(byte[] data, int length) { reply.Write(data, length); }
    }

    /// <summary>Lives in the site's ASP.NET domain.</summary>
    public class Host : MarshalByRefObject
    {
        public void Process(string page, string query, string verb, Dictionary<string, string> headers, byte[] body, Reply reply)
        {
            HttpRuntime.ProcessRequest(new Worker(page, query, verb, headers, body, reply));
        }

        /// <summary>The database the site uses in place of its Web.config's (see Database.cs).</summary>
        public void Use(string database) { AppDomain.CurrentDomain.SetData("Database", database); }

        public override object InitializeLifetimeService() { return null; }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string root = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Program).Assembly.Location)));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            if (args.Length > 1) host.Use(Path.GetFullPath(args[1]));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("WebServices4SLSM stand-in on http://127.0.0.1:" + port + "/WebServices4SLSM.asmx");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(host, context));
            }
        }

        private static void Serve(Host host, HttpListenerContext context)
        {
            try
            {
                // Mono's listener drops a kept connection after 15 s idle, under a client that keeps it for 100 s and
                // loses a call sent as it drops it: each answer closes its connection.
                context.Response.KeepAlive = false;
                HttpListenerRequest request = context.Request;
                Dictionary<string, string> headers = new Dictionary<string, string>();
                foreach (string name in request.Headers.AllKeys) headers[name.ToLowerInvariant()] = request.Headers[name];
                MemoryStream body = new MemoryStream();
                request.InputStream.CopyTo(body);
                Reply reply = new Reply();
                host.Process(request.Url.AbsolutePath.TrimStart('/'), request.Url.Query.TrimStart('?'), request.HttpMethod, headers, body.ToArray(), reply);
                context.Response.StatusCode = reply.Status;
                foreach (string[] h in reply.Headers)
                    if (string.Equals(h[0], "Content-Type", StringComparison.OrdinalIgnoreCase))
                        context.Response.ContentType = h[1];
                    else if (!string.Equals(h[0], "Content-Length", StringComparison.OrdinalIgnoreCase) && !string.Equals(h[0], "Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                        context.Response.AddHeader(h[0], h[1]);
                byte[] data = reply.Body.ToArray();
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }
    }
}

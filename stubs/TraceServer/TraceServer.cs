// Stand-in for the trace platforms part 004 talks to (Welteno, Elladex, Alnenor315, Eldeto, Galvarix, Obbedor, Velvador): one in-memory HTTP server.
namespace TraceServer
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Keeps orders, products, relations, teams and every uploaded code in memory (seeded from
    /// seed.json) and answers each platform's calls from what it holds.
    /// </summary>
    public partial class TraceServer
    {
        private readonly object locker = new object();
        private HttpListener listener;
        private Thread thread;
        private JObject seed;

        public int Port { get; private set; }

        public string Url => $"http://127.0.0.1:{Port}";

        public static void Main(string[] args)
        {
            var server = new TraceServer();
            server.Start(args.Length > 0 ? Convert.ToInt32(args[0]) : 8090, args.Length > 1 ? args[1] : null);
            Console.WriteLine("TraceServer listening on " + server.Url);
            new ManualResetEvent(false).WaitOne();
        }

        /// <summary>
        /// Loads the data file (default: seed.json next to the assembly) and starts listening; port 0
        /// takes a free port (read it back from Port).
        /// </summary>
        public void Start(int port, string dataFile = null)
        {
            dataFile = dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            seed = JObject.Parse(File.ReadAllText(dataFile, Encoding.UTF8));
            Load();
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener?.Stop();
            listener?.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var req = new Request { Path = ctx.Request.Url.AbsolutePath.TrimEnd('/'), Query = ctx.Request.QueryString };
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                req.Body = reader.ReadToEnd();
            req.Form = ParseMultipart(ctx.Request.ContentType, req.Body);
            Reply reply;
            try
            {
                lock (locker)
                    reply = Route(req);
            }
            catch (Exception ex)
            {
                reply = new Reply { Status = 500, Body = new JObject { ["error"] = ex.Message } };
            }
            if (reply == null)
                reply = new Reply { Status = 404, Body = new JObject { ["error"] = "no such path " + req.Path } };
            var text = JsonConvert.SerializeObject(reply.Body, new JsonSerializerSettings { StringEscapeHandling = reply.EscapeNonAscii ? StringEscapeHandling.EscapeNonAscii : StringEscapeHandling.Default });
            var bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = reply.Status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            try
            {
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // The caller went away (e.g. its timeout ran out); nothing to answer.
            }
        }

        private Reply Route(Request req)
        {
            if (req.Path.StartsWith("/api/api/"))
                return Welteno(req);
            if (req.Path.StartsWith("/production/"))
                return Elladex(req);
            if (req.Path.StartsWith("/a/api/") || req.Path.StartsWith("/index/index"))
                return Logistics(req);
            if (req.Path.StartsWith("/api/YS/"))
                return Galvarix(req);
            if (req.Path == "/api/DX/CollectMS")
                return Obbedor(req);
            if (req.Path == "/velvador-admin/produce/updateProductDate")
                return Velvador(req);
            return null;
        }

        /// <summary>
        /// Reads the text fields of a multipart/form-data body.
        /// </summary>
        private static Dictionary<string, string> ParseMultipart(string contentType, string body)
        {
            var form = new Dictionary<string, string>();
            if (contentType == null || !contentType.StartsWith("multipart/form-data"))
                return form;
            var boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
            foreach (var part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int split = part.IndexOf("\r\n\r\n");
                int name = part.IndexOf("name=\"");
                if (split < 0 || name < 0 || name > split)
                    continue;
                var key = part.Substring(name + 6, part.IndexOf('"', name + 6) - name - 6);
                var value = part.Substring(split + 4);
                form[key] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
            }
            return form;
        }

        private static List<JObject> List(JToken token) => token == null ? new List<JObject>() : token.Children<JObject>().Select(o => (JObject)o.DeepClone()).ToList();

        private static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        private class Request
        {
            public string Path;
            public NameValueCollection Query;
            public string Body;
            public Dictionary<string, string> Form;

            public string Q(string key) => Query[key] ?? "";

            public string F(string key) => Form.TryGetValue(key, out var v) ? v : "";
        }

        private class Reply
        {
            public int Status = 200;
            public JToken Body;
            public bool EscapeNonAscii;
        }
    }
}

// Stand-in for the chat server that TrsacrutilitiesClient.CWordHubConnHandler talks to: the
// ASP.NET SignalR 2 hub CWordMessageWithCommentsHub (long-polling transport only) and the Web API
// GET api/AppMsgs/{lastId}. Chunks are kept in memory, ids are assigned from 1 up.
using Beltato.TrascrSrvrDB.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ChatServer
{
    public class Server : IDisposable
    {
        public const string HubName = "CWordMessageWithCommentsHub";
        /// <summary>
        /// SignalR 2 holds a long poll open for up to the ConnectionTimeout it advertises, which
        /// Negotiate sets to 110 seconds, whereas this stub answers each poll after at most 10
        /// seconds.
        /// </summary>
        static readonly TimeSpan PollHold = TimeSpan.FromSeconds(10);

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<ChunkMsg> _chunks = new List<ChunkMsg>();
        // Every hub message pushed so far; a client's cursor (C / messageId) is an index here.
        private readonly List<JObject> _log = new List<JObject>();
        private readonly HashSet<string> _conns = new HashSet<string>();
        private bool _stopped;

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Uso: Server.exe URL   (es. http://127.0.0.1:8085/)");
                return;
            }
            new Server(args[0]).Start();
            Console.WriteLine("Server chat in ascolto su " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public Server(string url)
        {
            _listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); }
                    catch { return; }
                    new Thread(() => Handle(ctx)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            lock (_log)
            {
                _stopped = true;
                Monitor.PulseAll(_log);
            }
            _listener.Close();
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                var req = ctx.Request;
                string path = req.Url.AbsolutePath.TrimEnd('/');
                string last = path.Substring(path.LastIndexOf('/') + 1);
                string token = req.QueryString["connectionToken"];
                object answer;
                long lastId;
                // Any other path, such as /signalr/ping, gets a 400 here, whereas SignalR 2
                // answers a ping with a pong.
                if (path.IndexOf("/api/AppMsgs/", StringComparison.OrdinalIgnoreCase) >= 0 && long.TryParse(last, out lastId))
                    answer = Backlog(lastId);
                else if (path.IndexOf("/signalr", StringComparison.OrdinalIgnoreCase) < 0)
                    answer = null;
                else if (last == "negotiate")
                    answer = Negotiate(req.QueryString["clientProtocol"]);
                else if (req.QueryString["transport"] != "longPolling")
                    answer = null; // no webSockets nor serverSentEvents: the client falls back to long polling
                else if (last == "connect")
                    answer = Connect(token);
                else if (last == "start")
                    answer = new JObject { ["Response"] = "started" };
                else if (last == "poll" || last == "reconnect")
                    answer = Poll(token, req.QueryString["messageId"]);
                else if (last == "send")
                    answer = Invoke(FormValue(req, "data"));
                else if (last == "abort")
                    answer = Abort(token);
                else
                    answer = null;
                Reply(ctx.Response, answer);
            }
            catch (Exception ex)
            {
                try
                {
                    ctx.Response.StatusCode = 500;
                    Reply(ctx.Response, ex.Message);
                }
                catch { } // the client went away (e.g. a poll cut by abort)
            }
        }

        private static void Reply(HttpListenerResponse resp, object answer)
        {
            if (answer == null)
                resp.StatusCode = 400;
            string text = answer as string ?? JsonConvert.SerializeObject(answer);
            byte[] b = Encoding.UTF8.GetBytes(text);
            resp.ContentType = answer is string ? "text/plain" : "application/json; charset=UTF-8";
            resp.ContentLength64 = b.Length;
            resp.OutputStream.Write(b, 0, b.Length);
            resp.Close();
        }

        private object Backlog(long lastId)
        {
            lock (_log)
                return _chunks.Where(c => c.ChungMsgId > lastId).OrderBy(c => c.ChungMsgId).ToList();
        }

        private object Negotiate(string clientProtocol)
        {
            string token = Guid.NewGuid().ToString();
            lock (_log)
                _conns.Add(token);
            return new JObject
            {
                ["Url"] = "/signalr",
                ["ConnectionToken"] = token,
                ["ConnectionId"] = token,
                ["KeepAliveTimeout"] = null,
                ["DisconnectTimeout"] = 30.0,
                ["ConnectionTimeout"] = 110.0,
                ["TryWebSockets"] = false,
                ["ProtocolVersion"] = clientProtocol,
                ["TransportConnectTimeout"] = 5.0,
                ["LongPollDelay"] = 0.0
            };
        }

        private object Connect(string token)
        {
            lock (_log)
            {
                if (token == null || !_conns.Contains(token))
                    return null;
                // The cursor C is the decimal index of the next log entry, not the opaque cursor
                // string that SignalR builds; the client only echoes it back as messageId.
                return new JObject { ["C"] = _log.Count.ToString(), ["S"] = 1, ["M"] = new JArray() };
            }
        }

        private object Poll(string token, string messageId)
        {
            var until = DateTime.UtcNow + PollHold;
            lock (_log)
            {
                int from;
                if (!int.TryParse(messageId, out from))
                    from = _log.Count;
                while (_log.Count <= from && !_stopped && token != null && _conns.Contains(token) && DateTime.UtcNow < until)
                    Monitor.Wait(_log, until - DateTime.UtcNow);
                var answer = new JObject { ["C"] = _log.Count.ToString(), ["M"] = new JArray(_log.Skip(from)) };
                if (token == null || !_conns.Contains(token))
                    answer["D"] = 1;
                return answer;
            }
        }

        private object Abort(string token)
        {
            lock (_log)
            {
                _conns.Remove(token ?? "");
                Monitor.PulseAll(_log);
            }
            return "";
        }

        // Hub invocation {H,M,A,I}; the answer is {I} or {I,E} on error.
        private object Invoke(string data)
        {
            var call = JObject.Parse(data);
            var answer = new JObject { ["I"] = call["I"] };
            var a = (JArray)call["A"];
            if (!string.Equals((string)call["H"], HubName, StringComparison.OrdinalIgnoreCase)
                || !string.Equals((string)call["M"], "Send", StringComparison.OrdinalIgnoreCase) || a == null || a.Count != 4)
            {
                answer["E"] = "'" + call["H"] + "." + call["M"] + "' non esiste";
                return answer;
            }
            lock (_log)
            {
                var chunk = new ChunkMsg
                {
                    ChungMsgId = _chunks.Count + 1,
                    UName = (string)a[0],
                    Chunk = (string)a[1],
                    IsComment = (bool)a[2],
                    InternalInfo = (string)a[3]
                };
                _chunks.Add(chunk);
                _log.Add(new JObject
                {
                    ["H"] = HubName,
                    ["M"] = "addNewMessageToPage",
                    ["A"] = new JArray(chunk.ChungMsgId, chunk.UName, chunk.Chunk, chunk.IsComment, chunk.InternalInfo)
                });
                Monitor.PulseAll(_log);
            }
            return answer;
        }

        private static string FormValue(HttpListenerRequest req, string name)
        {
            string body;
            using (var sr = new StreamReader(req.InputStream, Encoding.UTF8))
                body = sr.ReadToEnd();
            foreach (var pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq) == name)
                    return WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return null;
        }
    }
}

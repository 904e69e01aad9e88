/*
 * Runs the chat client end to end against a ChatServer.Server that each test starts fresh on a
 * loopback port from FreePort. Dispose disconnects every Utente in _utenti and then disposes the
 * server. Each Utente turns its client's message and batch callbacks into tagged lines in a
 * blocking queue. Next reads those lines in arrival order, or fails after Attesa. Connetti
 * connects on a pool thread, using the server as both hub and Web API, and Invia sends and returns
 * the sender's own echo. One test puts an HttpListener relay in front of the Web API to hold a
 * backlog fetch.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using TrsacrutilitiesClient;
using Xunit;

// The chat client against the chat server stand-in, started here on a free loopback port.
public class ChatTests : IDisposable
{
    static readonly TimeSpan Attesa = TimeSpan.FromSeconds(20);
    /// <summary>
    /// Fixed before the constructor runs; the same address serves as both hub and Web API in
    /// Connetti.
    /// </summary>
    readonly string _url = "http://127.0.0.1:" + FreePort();
    readonly ChatServer.Server _server;
    readonly List<Utente> _utenti = new List<Utente>();

    public ChatTests()
    {
        _server = new ChatServer.Server(_url);
        _server.Start();
    }

    public void Dispose()
    {
        // Clients go first, so their disconnects reach a server that is still running.
        foreach (var u in _utenti)
            u.Chat.Disconnect();
        _server.Dispose();
    }

    static int FreePort()
    {
        // Port 0 lets the OS pick a free port; stopping the listener right away lets the server or
        // the relay bind that number.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // One chat user: what its callbacks show, in order ("msg ..." from showMsg, "many ..." from showManyMsgs).
    class Utente
    {
        public readonly BlockingCollection<string> Visti = new BlockingCollection<string>();
        public readonly ManualResetEventSlim Chiuso = new ManualResetEventSlim();
        public readonly CWordHubConnHandler Chat;

        public Utente()
        {
            // A null info formats as empty text, which leaves the trailing space seen in "msg 2
            // anna due False ". A batch joins "id chunk" pairs with commas, and an empty batch
            // gives "many " with its trailing space.
            Chat = new CWordHubConnHandler(Chiuso.Set,
                (id, u, m, c, i) => Visti.Add($"msg {id} {u} {m} {c} {i}"),
                l => Visti.Add("many " + string.Join(",", l.Select(x => x.ChungMsgId + " " + x.Chunk))));
        }

        public string Next()
        {
            string s;
            Assert.True(Visti.TryTake(out s, Attesa), "nothing shown in time");
            return s;
        }
    }

    Utente Connetti(Utente u = null)
    {
        // Passing a user reconnects it and reuses its queue, without adding it to _utenti twice.
        if (u == null)
            _utenti.Add(u = new Utente());
        // Task.Run unwraps ConnectAsync's task, so t.Result is the connect's own success flag,
        // waited on for at most Attesa.
        var t = Task.Run(() => u.Chat.ConnectAsync(_url, _url, HubCfg.GetDefaulHub()));
        Assert.True(t.Wait(Attesa) && t.Result);
        return u;
    }

    // Sends and waits until the sender sees the chunk come back.
    static string Invia(Utente u, string nome, string testo)
    {
        Assert.True(u.Chat.SendMsg(nome, testo, false, null));
        return u.Next();
    }

    [Fact]
    public void ConnectShowsStoredChunksInOrder()
    {
        var anna = Connetti();
        Assert.Equal("many ", anna.Next());
        // The store starts empty and its ids from 1, so the first chunk is past the expected 0 and is fetched.
        Assert.Equal("many 1 uno", Invia(anna, "anna", "uno"));
        // Once chunk 1 has been fetched, chunk 2 matches the expected id and arrives as a single
        // message.
        Assert.Equal("msg 2 anna due False ", Invia(anna, "anna", "due"));
        Assert.Equal("many 1 uno,2 due", Connetti().Next());
    }

    [Fact]
    public void SentChunkReachesEveryConnectedClientWithItsId()
    {
        var anna = Connetti();
        anna.Next();
        Invia(anna, "anna", "uno");
        var bruno = Connetti();
        bruno.Next();
        Assert.True(bruno.Chat.SendMsg("bruno", "ciao", true, "{\"ComB\":0,\"ComE\":4}"));
        string atteso = "msg 2 bruno ciao True {\"ComB\":0,\"ComE\":4}";
        Assert.Equal(atteso, bruno.Next());
        Assert.Equal(atteso, anna.Next());
    }

    [Fact]
    public void ReconnectRecoversOnlyTheMissedChunks()
    {
        var anna = Connetti();
        anna.Next();
        Invia(anna, "anna", "uno");
        anna.Chat.Disconnect();
        var bruno = Connetti();
        bruno.Next();
        Invia(bruno, "bruno", "due");
        Invia(bruno, "bruno", "tre");
        // anna missed ids 2 and 3 while away, so its catch-up batch holds only those and not chunk
        // 1 again.
        Connetti(anna);
        Assert.Equal("many 2 due,3 tre", anna.Next());
    }

    // A chunk pushed while the backlog fetch after Start is loading waits for it and, being in
    // the backlog already, is not shown again. Here the Web API holds that fetch until the push is in.
    [Fact]
    public void ChunkPushedWhileTheBacklogLoadsIsShownOnce()
    {
        var anna = Connetti();
        anna.Next();
        Invia(anna, "anna", "uno");
        string api = "http://127.0.0.1:" + FreePort();
        var arrivata = new ManualResetEventSlim();
        var rilascia = new ManualResetEventSlim();
        var listener = new HttpListener();
        listener.Prefixes.Add(api + "/");
        listener.Start();
        new Thread(() =>
        {
            for (int n = 0; ; n++)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                // Only the first request is held; prima is captured per loop so each task sees its
                // own value.
                bool prima = n == 0;
                Task.Run(() =>
                {
                    if (prima) { arrivata.Set(); rilascia.Wait(Attesa); }
                    byte[] b = new WebClient().DownloadData(_url + ctx.Request.Url.AbsolutePath);
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                    ctx.Response.Close();
                });
            }
        }) { IsBackground = true }.Start();
        // Disposing the listener at the end makes GetContext throw, which ends the accept thread.
        using ((IDisposable)listener)
        {
            var carla = new Utente();
            _utenti.Add(carla);
            // Only carla's Web API goes through the relay, so her hub connection is not delayed.
            var t = Task.Run(() => carla.Chat.ConnectAsync(_url, api, HubCfg.GetDefaulHub()));
            Assert.True(arrivata.Wait(Attesa));
            Assert.Equal("msg 2 anna due False ", Invia(anna, "anna", "due"));
            Thread.Sleep(2000); // the push of 2 reaches carla meanwhile
            rilascia.Set();
            Assert.True(t.Wait(Attesa) && t.Result);
            Assert.Equal("many 1 uno,2 due", carla.Next());
            string altro;
            Assert.False(carla.Visti.TryTake(out altro, TimeSpan.FromSeconds(3)), altro);
        }
    }

    [Fact]
    public void DisconnectCallsOnClose()
    {
        var anna = Connetti();
        anna.Chat.Disconnect();
        Assert.True(anna.Chiuso.Wait(Attesa));
    }

    [Fact]
    public void SendMsgRefusesEmptyMessage()
    {
        Assert.False(Connetti().Chat.SendMsg("anna", "", false, null));
    }

    [Fact]
    public void UnreachableWebApiIsShownAsError()
    {
        var anna = new Utente();
        // The fetch goes to a port that was just freed, and the failure is shown through the
        // message callback as id -1 with user ERRORE.
        Assert.False(anna.Chat.RetrieveAllPastMsgs(-1, "http://127.0.0.1:" + FreePort()));
        Assert.StartsWith("msg -1 ERRORE ", anna.Next());
    }

    [Fact]
    public void DefaultHubIsTheCommentsHub()
    {
        Assert.Equal("CWordMessageWithCommentsHub", HubCfg.GetDefaulHub().Name);
    }

    [Fact]
    public void InternalInfoRoundTripsThroughJson()
    {
        string s = InternalInfo.ToInternalInfoStrField(new InternalInfo { ComB = 3, ComE = 10 });
        Assert.Equal("{\"ComB\":3,\"ComE\":10}", s);
        InternalInfo nfo;
        Exception ex;
        Assert.True(InternalInfo.FromInternalInfoStrField(s, out nfo, out ex));
        Assert.Equal(new[] { 3, 10 }, new[] { nfo.ComB, nfo.ComE });
    }
}

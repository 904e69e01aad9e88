/*
 * Runs EThreadClass for event 7 on a throwaway PostgreSQL database and checks from outside what it
 * sends and stores. Each test gets a fresh instance: the constructor seeds the event row and
 * points the audio setting at a temp folder, Start picks a free port pair and launches the server
 * task, Send delivers STROM frames from client 11's socket, and Receive and the private clients
 * dictionary show the results. Dispose stops a task still running, closes every socket, deletes
 * the folder and empties the connection pools.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using EThreadLib;
using Npgsql;
using Xunit;

// EThreadClass (EThreadLib) as the eventi verb starts it, against a PostgreSQL database of its own. The test
// plays the dispatcher and the clients (11 is the event's fonico, 12, 13, 5 and 123 transcribers) with
// UDP sockets on 127.0.0.1.
public class EThreadTests : IDisposable
{
    const string Cartella = "3_Aula_Uno_202612_13_7_20261213";
    /// <summary>
    /// Connection string of a new database built from the EThreadLib.sql script, found four folders
    /// above the test binaries.
    /// </summary>
    readonly string conn = Pg.NewDatabase("ethreadlib", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../EThreadLib/EThreadLib.sql"));
    /// <summary>
    /// Unique per test instance and deleted in Dispose; the server's event folder is expected to
    /// appear under it.
    /// </summary>
    readonly string audio = Path.Combine(Path.GetTempPath(), "ethread" + Guid.NewGuid().ToString("N"));
    readonly UdpClient smistatore = Socket();
    readonly Dictionary<long, UdpClient> client = new long[] { 11, 12, 13, 5, 123 }.ToDictionary(id => id, id => Socket());
    int porta;
    EThreadClass server;
    Task task;

    public EThreadTests()
    {
        // the server's loops hold pool threads for their whole life: don't let them wait for new ones
        ThreadPool.SetMinThreads(16, 16);
        // Event 7 is the id given to the EThreadClass constructor and named in every frame the
        // tests send.
        Sql("INSERT INTO EVENTI VALUES (7, 3, 'Aula/Uno', '2026-12-13 09:35', 42, 11, NULL)");
        EThreadLib.Properties.Settings.Default["AUDIO_FOLDER"] = audio;
    }

    public void Dispose()
    {
        // task is null when Start was never called and already complete after DONE, so Stop runs
        // only for a live server.
        if (task != null && !task.IsCompleted)
            Stop();
        smistatore.Close();
        foreach (UdpClient u in client.Values) u.Close();
        if (Directory.Exists(audio)) Directory.Delete(audio, true);
        NpgsqlConnection.ClearAllPools(); // the next test drops this database
    }

    static UdpClient Socket()
    {
        var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        // With a 500 ms timeout, Receive gets a SocketException at regular intervals, so its loop
        // can check the 10 s limit instead of blocking.
        u.Client.ReceiveTimeout = 500;
        return u;
    }

    static int Port(UdpClient u) => ((IPEndPoint)u.Client.LocalEndPoint).Port;

    object Sql(string sql)
    {
        using (var c = new NpgsqlConnection(conn))
        {
            c.Open();
            // ExecuteScalar returns the first column of the first row; count(*) comes back as a
            // long, hence the 1L and Convert.ToInt64 comparisons.
            return new NpgsqlCommand(sql, c).ExecuteScalar();
        }
    }

    // The server listens on porta and sends from porta + 1: both must be free.
    void Start()
    {
        do
        {
            // Binding to port 0 lets the system choose a free port; the socket is closed at once,
            // and the loop retries while porta is above 65000 or porta + 1 is taken.
            using (var u = Socket()) porta = Port(u);
        } while (porta > 65000 || !Free(porta + 1));
        server = new EThreadClass(7, porta, "127.0.0.1", "127.0.0.1", Port(smistatore), conn);
        task = server.StartTask();
    }

    static bool Free(int p)
    {
        try { new UdpClient(new IPEndPoint(IPAddress.Loopback, p)).Close(); return true; }
        catch (SocketException) { return false; }
    }

    void Stop()
    {
        server.CloseTaskFromOutside();
        Assert.True(task.Wait(20000));
    }

    void Send(string text) => Send(new STROMPacket(text).ToByteArray());

    /// <summary>
    /// Every frame comes from client 11's socket, whatever id its text names.
    /// </summary>
    void Send(byte[] frame) => client[11].Send(frame, frame.Length, new IPEndPoint(IPAddress.Loopback, porta));

    /// <summary>
    /// Reflection returns the server's own dictionary, so reads and the dataLostTime change act on
    /// live state; callers lock it while they use it.
    /// </summary>
    Dictionary<long, SessionInfo> Clients => (Dictionary<long, SessionInfo>)typeof(EThreadClass).GetField("clients", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);

    // Each hello is registered before the next frame: frames sent back to back may be handled out of order.
    void Hello(params long[] ids)
    {
        foreach (long id in ids)
        {
            Send("GASU#7#hello_>" + id + "//127.0.0.1~" + Port(client[id]) + "_//");
            // Polls every 10 ms for up to 1000 tries (10 s), and goes on even if the id never
            // appears.
            for (int i = 0; i < 1000 && !Registered(id); i++) Thread.Sleep(10);
        }
    }

    bool Registered(long id)
    {
        lock (Clients) return Clients.ContainsKey(id);
    }

    // The first frame u gets whose text passes ok, or null after 10 s.
    static string Receive(UdpClient u, Func<string, bool> ok)
    {
        DateTime limite = DateTime.Now.AddSeconds(10);
        while (DateTime.Now < limite)
        {
            try
            {
                IPEndPoint da = null;
                // Timeouts throw SocketException and are swallowed; frames that fail the packet
                // check or the ok filter are dropped, so older HEADs are skipped.
                byte[] d = u.Receive(ref da);
                var p = new STROMPacket(d, da, DateTime.Now);
                if (p.isPacketOK && ok(p.StringData)) return p.StringData;
            }
            catch (SocketException) { }
        }
        return null;
    }

    // The first HEAD follows the event's records: a client that says hello before waits longer.
    void WaitRecords()
    {
        // Up to 100 polls of 100 ms (10 s) for the first SUBBRANO row.
        for (int i = 0; i < 100 && Convert.ToInt64(Sql("SELECT count(*) FROM SUBBRANO")) == 0; i++) Thread.Sleep(100);
    }

    [Fact]
    public void StartAnnouncesItselfMakesTheRecordsAndFolderAndReusesThem()
    {
        Start();
        Assert.Equal("I#127.0.0.1#" + porta, Receive(smistatore, s => true));
        Stop();
        Assert.Equal(Sql("SELECT ID_DIBATTIMENTO FROM DIBATTIMENTO"), Sql("SELECT FK_DIBATTIMENTO FROM EVENTI"));
        // XMLORA is expected to be the event's 09:35 start time without the colon.
        Assert.Equal("0935", Sql("SELECT XMLORA FROM BRANO"));
        Assert.Equal(1L, Sql("SELECT count(*) FROM SUBBRANO s JOIN BRANO b ON b.ID_BRANO = s.FK_BRANO JOIN AUDIO a ON a.ID_AUDIO = b.FK_AUDIO WHERE a.FK_DIBATTIMENTO = (SELECT FK_DIBATTIMENTO FROM EVENTI)"));
        Assert.True(Directory.Exists(Path.Combine(audio, Cartella)));

        Start();
        Stop();
        // After a second start each table still holds one row, so the first run's records are
        // reused rather than duplicated.
        Assert.Equal("1 1 1 1", Sql("SELECT (SELECT count(*) FROM DIBATTIMENTO) || ' ' || (SELECT count(*) FROM AUDIO) || ' ' || (SELECT count(*) FROM BRANO) || ' ' || (SELECT count(*) FROM SUBBRANO)"));
    }

    [Fact]
    public void HelloRegistersHeartbeatKeepsLiveSilentIsStaleThenDropped()
    {
        Start();
        WaitRecords();
        Hello(11, 12);
        // Right after both hellos each id shows !; after 6 s of heartbeats from 12 alone, 11 turns
        // to ? while 12 stays !.
        Assert.NotNull(Receive(client[12], s => s == "GASU#12#HEAD#~11>!~12>!~#"));
        for (int i = 0; i < 6; i++)
        {
            Send("GASU#7#ASCV_>12//");
            Thread.Sleep(1000);
        }
        Assert.NotNull(Receive(client[12], s => s == "GASU#12#HEAD#~11>?~12>!~#"));

        // Moving 11's lost time back 30 minutes should make the next HEAD begin with 12, meaning
        // 11 was dropped.
        lock (Clients) Clients[11].dataLostTime -= TimeSpan.FromMinutes(30);
        Assert.NotNull(Receive(client[12], s => s.StartsWith("GASU#12#HEAD#~12>")));
    }

    [Fact]
    public void HelloOfIdsOfOneOrThreeDigitsRegistersTheirAddress()
    {
        Start();
        WaitRecords();
        Hello(5, 123);
        Assert.NotNull(Receive(client[5], s => s == "GASU#5#HEAD#~5>!~123>!~#"));
        Assert.NotNull(Receive(client[123], s => s == "GASU#123#HEAD#~5>!~123>!~#"));
    }

    [Fact]
    public void ClientsComingAndGoingWhileHeadIsSentLeaveTheEventRunning()
    {
        Start();
        // Ids 10 to 99 all register at client 12's port; then for 5 s the ids are cycled through
        // vedo and hello while HEADs go out, and the task must still be running 3 s later.
        for (int i = 10; i < 100; i++)
            Send("GASU#7#hello_>" + i + "//127.0.0.1~" + Port(client[12]) + "_//");
        DateTime fine = DateTime.Now.AddSeconds(5);
        for (int i = 0; DateTime.Now < fine; i = (i + 1) % 90)
            Send("GASU#7#" + (i % 2 == 0 ? "vedo_>" : "hello_>") + (10 + i) + "//127.0.0.1~" + Port(client[12]) + "_//");
        Assert.False(task.Wait(3000));
    }

    [Fact]
    public void JobsGoToTheLeastLoadedLiveClient()
    {
        Start();
        WaitRecords();
        Sql("INSERT INTO BRANO (FK_AUDIO, XMLID) SELECT ID_AUDIO, 'JOB' FROM AUDIO");
        // Two open jobs (STATO 1) lasting 5000 and 1000 under a new BRANO; RETURNING gives their
        // ids for the frames and for the assignment check.
        long a = (long)Sql("INSERT INTO SUBBRANO (FK_BRANO, XMLID, XMLDURATION, STATO) SELECT ID_BRANO, 'A', '5000', 1 FROM BRANO WHERE XMLID = 'JOB' RETURNING ID_SUBBRANO");
        long b = (long)Sql("INSERT INTO SUBBRANO (FK_BRANO, XMLID, XMLDURATION, STATO) SELECT ID_BRANO, 'B', '1000', 1 FROM BRANO WHERE XMLID = 'JOB' RETURNING ID_SUBBRANO");
        Hello(11, 12, 13);

        Send("GASU#7#ASSIGN_COMMAND|" + a + "|x|y|z|5000");
        // Job a is forwarded unchanged to 12; after Alla, 13 receives ASSEG, and ASSEGNAZIONI
        // holds a for 12 and b for 13, both with STATO 0.
        Assert.NotNull(Receive(client[12], s => s == "GASU#12#ASSIGN_COMMAND|" + a + "|x|y|z|5000"));
        Send("GASU#7#Alla");
        Assert.NotNull(Receive(client[13], s => s == "GASU#13#ASSEG#"));
        Assert.Equal("12 0 " + a + ",13 0 " + b, Sql("SELECT string_agg(FK_UTENTE || ' ' || STATO || ' ' || ID_SUBBRANO, ',' ORDER BY ID_SUBBRANO) FROM ASSEGNAZIONI JOIN SUBBRANO ON ID_SUBBRANO = FK_SUBBRANO"));

        // 13 falls silent, 12 keeps beating: 13's lighter load no longer wins it the job
        for (int i = 0; i < 5; i++)
        {
            Send("GASU#7#ASCV_>12//");
            Thread.Sleep(1000);
        }
        Send("GASU#7#ASSIGN_COMMAND|" + b + "|x|y|z|1000");
        Assert.NotNull(Receive(client[12], s => s.StartsWith("GASU#12#ASSIGN_COMMAND|" + b + "|")));
        Assert.Equal("12", Sql("SELECT string_agg(FK_UTENTE::text, ',') FROM ASSEGNAZIONI WHERE FK_SUBBRANO = " + b));
    }

    [Fact]
    public void AssegGoesToTheFonicoEsitToAllAndBadFramesAreIgnored()
    {
        Start();
        Hello(11, 12);
        byte[] md5 = new STROMPacket("GASU#7#ASSEG#md5").ToByteArray();
        // Flipping the lowest bit of the last byte and appending a zero byte spoil two frames, and
        // the third names event 8. The filter takes the first ASSEG frame that 11 receives, so if
        // any of these three got through, the Equal would fail.
        md5[md5.Length - 1] ^= 1;
        Send(md5);
        byte[] lunghezza = new STROMPacket("GASU#7#ASSEG#lunghezza").ToByteArray();
        Send(lunghezza.Concat(new byte[] { 0 }).ToArray());
        Send("GASU#8#ASSEG#altro");
        Send("GASU#7#ASSEG#ok");
        Assert.Equal("GASU#11#ASSEG#ok", Receive(client[11], s => s.StartsWith("GASU#11#ASSEG#")));

        Send("GASU#7#ESIT|1|x");
        Assert.Equal("GASU#11#ESIT|1|x", Receive(client[11], s => s.Contains("ESIT")));
        // The filter also accepts ASSEG frames, so an ASSEG forwarded to 12 by mistake would fail
        // the Equal.
        Assert.Equal("GASU#12#ESIT|1|x", Receive(client[12], s => s.Contains("ESIT") || s.Contains("ASSEG")));
    }

    [Fact]
    public void DoneTellsTheDispatcherAndEndsTheTask()
    {
        Start();
        Assert.StartsWith("I#", Receive(smistatore, s => true));
        Send("GASU#7#DONE");
        // DONE is expected to make the server send NOT#address#port to the dispatcher and end its
        // task within 15 s.
        Assert.Equal("NOT#127.0.0.1#" + porta, Receive(smistatore, s => true));
        Assert.True(task.Wait(15000));

        Assert.Equal(12, EThreadClass.GetChunkNumberFromFileName("evento_7_12.wav"));
        Assert.Equal(-1, EThreadClass.GetChunkNumberFromFileName("evento.wav"));
    }
}

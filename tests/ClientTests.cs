/*
 * Drives the ClientConnect panel on a shown WinForms form against a PostgreSQL database rebuilt
 * per test from ClientClasses.sql. It reaches the panel's private fields and methods by reflection
 * through Campo, Imposta and Chiama. Each test gets its own profile name, local folder and
 * operator row for Mario. Dispose restores the earlier synchronization context, stops any FTP
 * process, waits for the refresh worker, and removes the folders, the profile file and pooled
 * connections. Collega sets up the panel's connection and refreshes. Attendi pumps the message
 * loop while polling, so work posted through SulForm can run on the form's thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClientClasses;
using ClientClasses.DataSet1TableAdapters;
using Npgsql;
using Xunit;

// The operator's panel (ClientClasses): ClientConnect on its own form, its profile (DataForConnect) in a
// profile of the test, the database made anew from ClientClasses.sql, and for the transfers a
// pyftpdlib server whose user is the placeholder of the hidden FTP credentials. The connection
// string comes from a hidden format, so the tests set the one it would have built.
public class ClientTests : IDisposable
{
    const string Tag = "394838277", Sep = "394838391", InCarico = "394838396";
    /// <summary>
    /// A unique profile name keeps settings saved by one test out of every other; Dispose deletes
    /// its isolated-storage file.
    /// </summary>
    readonly string profilo = "ClientTests_" + Guid.NewGuid().ToString("N");
    readonly string cartella = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Each instance gets a new database built from the script, and cs is its connection string.
    /// </summary>
    readonly string cs = Pg.NewDatabase("clientclasses", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientClasses.sql"));
    readonly string predefinita = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Amanetto..");
    /// <summary>
    /// Records whether the default folder existed beforehand, so Dispose removes it only when this
    /// run left it there empty.
    /// </summary>
    readonly bool cera;
    readonly Form form = new Form();
    readonly ClientConnect pannello;
    readonly long mario;
    Process ftp;
    string ftpRadice;
    /// <summary>
    /// Captured before the constructor installs SulForm, so Dispose can put it back.
    /// </summary>
    readonly SynchronizationContext prima = SynchronizationContext.Current;

    // Mono's WindowsFormsSynchronizationContext posts to the thread that first made one, which may be
    // another test class's, and each new control puts one in: the panel's workers post to this form.
    sealed class SulForm : SynchronizationContext
    {
        readonly Control form;
        public SulForm(Control form) { this.form = form; }
        /// <summary>
        /// BeginInvoke queues the callback on the form's UI thread, where it runs when Attendi
        /// pumps messages.
        /// </summary>
        public override void Post(SendOrPostCallback d, object stato) => form.BeginInvoke(d, stato);
        /// <summary>
        /// Returns itself, so copies keep posting to the same form.
        /// </summary>
        public override SynchronizationContext CreateCopy() => this;
    }

    public ClientTests()
    {
        Directory.CreateDirectory(cartella);
        cera = Directory.Exists(predefinita);
        pannello = new ClientConnect { specialName = profilo, Dock = DockStyle.Fill };
        pannello.OnClientConnected += () => { };
        pannello.OnClientClosed += () => { };
        form.Controls.Add(pannello);
        form.Show();
        // With AutoInstall off, controls created from here on do not replace SulForm; Dispose
        // turns it back on.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        SynchronizationContext.SetSynchronizationContext(new SulForm(form));
        // Default connection data with FTP at port 21; AvviaFtp later points the FTP address at
        // its own port.
        pannello.setDataForConnect("Mario", "pw", cartella, "127.0.0.1", "127.0.0.1:21");
        // RETURNING yields the new operator id, which Collega sets as the panel's user and the
        // tests put on their rows.
        mario = (long)Sql("INSERT INTO OPERATOREESTERO (NOME, PASSWORD) VALUES ('Mario', 'pw') RETURNING ID_OPERATORE");
    }

    public void Dispose()
    {
        SynchronizationContext.SetSynchronizationContext(prima);
        WindowsFormsSynchronizationContext.AutoInstall = true;
        if (ftp != null)
        {
            ftp.Kill();
            ftp.WaitForExit();
            Directory.Delete(ftpRadice, true);
        }
        // The refresh worker must be idle before the form is disposed.
        Attendi(() => !Campo<System.ComponentModel.BackgroundWorker>("bwCheck").IsBusy);
        form.Dispose();
        Directory.Delete(cartella, true);
        IsolatedStorageDelete("myIso" + profilo);
        // Clearing the pools after the panel is gone leaves no pooled connection open on the
        // per-test database.
        NpgsqlConnection.ClearAllPools();
        // A new profile starts from the code's default folder, which it makes.
        if (!cera && Directory.Exists(predefinita) && !Directory.EnumerateFileSystemEntries(predefinita).Any())
            Directory.Delete(predefinita);
    }

    // The profile sits in ClientClasses' isolated storage, which Mono keeps under ~/.config.
    static void IsolatedStorageDelete(string nome)
    {
        string radice = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".isolated-storage");
        // Deletes every file with that exact name anywhere under the isolated-storage root.
        foreach (string f in Directory.GetFiles(radice, nome, SearchOption.AllDirectories))
            File.Delete(f);
    }

    /// <summary>
    /// Opens a fresh connection per call and returns the first column of the first row, or null
    /// when the statement returns no rows.
    /// </summary>
    object Sql(string sql)
    {
        using (var conn = new NpgsqlConnection(cs))
        {
            conn.Open();
            return new NpgsqlCommand(sql, conn).ExecuteScalar();
        }
    }

    /// <summary>
    /// Inserts a row with fixed NUMERO and RIT plus the given columns and values, which are pasted
    /// into the SQL as written, and returns its ID_BROGLIACCIO.
    /// </summary>
    long Elemento(string campi, string valori) =>
        (long)Sql("INSERT INTO ELEMENTIPERSCARICARE (NUMERO, RIT, " + campi + ") VALUES ('333', '12/24', " + valori + ") RETURNING ID_BROGLIACCIO");

    T Campo<T>(string nome) => (T)typeof(ClientConnect).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pannello);

    void Imposta(string nome, object valore) => typeof(ClientConnect).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pannello, valore);

    /// <summary>
    /// Takes the first private instance method with that name and argument count, so overloads with
    /// the same count are not told apart.
    /// </summary>
    object Chiama(string nome, params object[] a) =>
        typeof(ClientConnect).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == nome && m.GetParameters().Length == a.Length).Invoke(pannello, a);

    /// <summary>
    /// Polls for up to 30 seconds, pumping Windows messages between checks so posted UI callbacks
    /// can run, then asserts the condition a final time.
    /// </summary>
    static void Attendi(Func<bool> fatto)
    {
        var sw = Stopwatch.StartNew();
        while (!fatto() && sw.ElapsedMilliseconds < 30000)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Assert.True(fatto());
    }

    // What the connect would have done with the hidden format's connection string, then a refresh.
    void Collega()
    {
        // Sets the fields a connect would fill: the connection string, the user id, and a
        // connection for the main list's table adapter.
        Imposta("connectString", cs);
        Imposta("connectUserID", mario);
        Campo<ELEMENTIPERSCARICARETableAdapter>("aDocUploadTableAdapter").Connection = new NpgsqlConnection(cs);
        Aggiorna();
    }

    void Aggiorna()
    {
        bool finito = false;
        var bw = Campo<System.ComponentModel.BackgroundWorker>("bwCheck");
        // The handler is attached before AggiornaLista starts the worker, so a quick completion is
        // not missed. It is detached afterwards so later refreshes leave this local alone.
        System.ComponentModel.RunWorkerCompletedEventHandler h = (s, e) => finito = true;
        bw.RunWorkerCompleted += h;
        pannello.AggiornaLista();
        Attendi(() => finito);
        bw.RunWorkerCompleted -= h;
    }

    /// <summary>
    /// Read once; tests compare the shown image with it by reference.
    /// </summary>
    static readonly object LogoGrigio = typeof(ClientConnect).Assembly.GetType("ClientClasses.ImageResources")
        .GetField("logo_gray", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    void Clicca(string nome) => Campo<Button>(nome).PerformClick();

    // Runs a transfer from its menu item or button and waits for its end and the refresh after it.
    void Trasferisci(Action avvia, bool upload)
    {
        bool finito = false;
        // Subscribing before the transfer starts means one that ends quickly still sets finito.
        if (upload) pannello.OnUploadTerminated += s => finito = true;
        else pannello.OnDownloadTerminated += s => finito = true;
        avvia();
        Attendi(() => finito);
        // Each transfer is followed by a refresh; waiting for it lets the assertions see the
        // updated lists.
        Attendi(() => !Campo<System.ComponentModel.BackgroundWorker>("bwCheck").IsBusy);
        // One more pump runs whatever the refresh posted on completion.
        Application.DoEvents();
    }

    void AvviaFtp()
    {
        ftpRadice = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(ftpRadice);
        // Picks a free loopback port the same way FreePort does in the chat tests.
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int porta = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        // pyftpdlib runs with write access, the given user and password, and the new temporary
        // folder as its root.
        ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
            "-m pyftpdlib -i 127.0.0.1 -p " + porta + " -w -u 394839036 -P 394839023 -d " + ftpRadice)
            { UseShellExecute = false, RedirectStandardError = true });
        ftp.ErrorDataReceived += (s, e) => { };
        // Standard error is read asynchronously, so the server's log output is drained instead of
        // filling the pipe.
        ftp.BeginErrorReadLine();
        // Retries a TCP connect until the server accepts, so the panel's first transfer does not
        // start before the server is up.
        Attendi(() => { try { new TcpClient("127.0.0.1", porta).Close(); return true; } catch (SocketException) { return false; } });
        pannello.setDataForConnect("Mario", "pw", cartella, "127.0.0.1", "127.0.0.1:" + porta);
    }

    // Where a listed entry lands, on the server and locally: the hidden tag, separator and root
    // marker are placeholders, so the path the download takes apart keeps their digits.
    static string DaScaricare(string tag, string path) => "394840054" + (tag + Sep + path).Substring(3);

    [Fact]
    public void ImpostazioniSalvateTornanoAlPannelloEAllaRiapertura()
    {
        // A timer ticking on the UI thread finds the open settings dialog while the click that
        // opened it is still running. It fills the text boxes in control order and presses the
        // accept button.
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            FomrSettings d = Application.OpenForms.OfType<FomrSettings>().FirstOrDefault();
            if (d == null) return;
            timer.Stop();
            TextBox[] campi = d.Controls.OfType<TextBox>().ToArray();
            string[] valori = { "Luigi", "segreta", "10.0.0.5", cartella, "10.0.0.5:2121" };
            for (int i = 0; i < campi.Length; i++) campi[i].Text = valori[i];
            ((Button)d.AcceptButton).PerformClick();
        };
        timer.Start();
        Clicca("m_button_Settings");

        Assert.Equal("Luigi", Campo<Label>("m_lbl_NomeChiamante").Text);
        using (var riaperta = new FomrSettings(profilo))
            Assert.Equal(new[] { "Luigi", "segreta", "10.0.0.5", cartella, "10.0.0.5:2121" },
                riaperta.Controls.OfType<TextBox>().Select(t => t.Text));
        Assert.Equal("2121", pannello.getDataForConnect().FTPPortNumber);
    }

    [Fact]
    public void LePasswordVengonoDallaConfigurazione()
    {
        DataForConnect dati = pannello.getDataForConnect();
        // The passwords differ from the pw passed in the constructor, so they do not come from the
        // profile.
        Assert.Equal("dbprova", new System.Data.SqlClient.SqlConnectionStringBuilder(dati.GetConnectionString()).Password);
        Assert.Equal("ftpprova", dati.GetNetworkCredentialsForIIS_FTP().Password);
    }

    [Fact]
    public void ConnectSiFermaAllaStringaNascostaMentreGliAdapterTrovanoOperatoreEStati()
    {
        Clicca("m_button_Connect");
        Attendi(() => !Campo<System.ComponentModel.BackgroundWorker>("bwCheck").IsBusy);
        Application.DoEvents();
        // The real connect leaves userID at -1 and the logo grey.
        Assert.Equal(-1, pannello.userID);
        Assert.Same(LogoGrigio, Campo<PictureBox>("m_pbLogo").Image);
        // The refresh after the failed connect fails too, and is not shown as done.
        Assert.Equal(0, Campo<ProgressBar>("m_progress").Value);

        // Two identical operators are both returned by the name-and-password query, the lookup for
        // Mario finds the constructor's id, and a wrong password finds nothing.
        Sql("INSERT INTO OPERATOREESTERO (NOME, PASSWORD) VALUES ('Doppio', 'pw'), ('Doppio', 'pw')");
        var operatori = new OPERATOREESTEROTableAdapter { Connection = new NpgsqlConnection(cs) };
        Assert.Equal(mario, operatori.GetDataByNomePassword("Mario", "pw")[0].ID_OPERATORE);
        Assert.Equal(0, operatori.GetDataByNomePassword("Mario", "altra").Count);
        Assert.Equal(2, operatori.GetDataByNomePassword("Doppio", "pw").Count);
        var dati = new DataSet1();
        // The script fills STATO with 8 rows.
        Assert.Equal(8, new STATOTableAdapter { Connection = new NpgsqlConnection(cs) }.Fill(dati.STATO));
    }

    [Fact]
    public void LoginPausaELogoutScrittiAllaDisconnessione()
    {
        // A downloaded row in state 2 assigned to Mario, so the main list shows it after Collega.
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO", "1, " + mario + ", 2, '2026-01-01'");
        Collega();
        Assert.Equal(1, Campo<DataGridView>("m_lista").Rows.Count);
        Chiama("m_startConnessione");
        // Reads the login log id that the start wrote; if the field is not a long, 0 is used and
        // finds no row.
        long login = pannello.GetType().GetField("loginLogId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pannello) is long l ? l : 0;
        Assert.Equal(mario, (long)Sql("SELECT FK_UTENTE FROM LOG_LOGINOUT WHERE ID = " + login + " AND DATA_LOGOUT IS NULL"));

        // Inactivity began 20 minutes ago, so the recorded pause is 20 × 60 = 1200 seconds, and
        // the bound of 1210 leaves room for the test's own run time.
        pannello.m_startInattivita = DateTime.Now.AddMinutes(-20);
        // Clearing the image lets the later assert show that Disconnetti put the grey logo back.
        Campo<PictureBox>("m_pbLogo").Image = null;
        pannello.Disconnetti();

        Assert.Equal(1L, (long)Sql("SELECT COUNT(*) FROM LOG_LOGINOUT WHERE ID = " + login + " AND DATA_LOGOUT IS NOT NULL"));
        Assert.InRange((long)Sql("SELECT DELTA_TIME FROM LOG_PAUSA WHERE FK_LOG_LOGINOUT = " + login), 1200, 1210);
        Assert.Equal(0, Campo<DataGridView>("m_lista").Rows.Count);
        Assert.Same(LogoGrigio, Campo<PictureBox>("m_pbLogo").Image);
    }

    [Fact]
    public void AggiornaRiempieLeListeEColoraInCaricoDaiFileLocali()
    {
        // Three rows outside state 2, then three downloaded rows whose descriptor is missing,
        // well-formed XML, and malformed XML.
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DURATA_SEC", "1, " + mario + ", 1, 60");
        Elemento("PROGR, FK_OPERATORE_CONTROLLO, FK_STATO, DURATA_SEC", "2, " + mario + ", 5, 60");
        Elemento("PROGR, FK_OPERATORE, FK_STATO", "3, " + mario + ", 0");
        string adesso = "'2026-01-01'";
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO, PATH_FILE_DOC", "4, " + mario + ", 2, " + adesso + ", '/a/manca.cwx'");
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO, PATH_FILE_DOC", "5, " + mario + ", 2, " + adesso + ", '/a/vuoto.cwx'");
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO, PATH_FILE_DOC", "6, " + mario + ", 2, " + adesso + ", '/a/rotto.cwx'");
        Directory.CreateDirectory(Path.Combine(cartella, "a"));
        File.WriteAllText(Path.Combine(cartella, "a", "vuoto.cwx"), "<cwx/>");
        File.WriteAllText(Path.Combine(cartella, "a", "rotto.cwx"), "<cwx");

        Collega();
        // Mono's DataGridView adds bound rows without RowsAdded; the panel's handler runs as .NET's would.
        Chiama("m_lista_DataRowsAdded", Campo<DataGridView>("m_lista"), new DataGridViewRowsAddedEventArgs(0, 3));

        // The three rows outside state 2 fill the correction list.
        Assert.Equal(3, Campo<DataGridView>("m_lista_Correzione").Rows.Count);
        var inCarico = Campo<DataGridView>("m_lista").Rows.Cast<DataGridViewRow>().ToList();
        // Missing descriptor shows Salmon, the well-formed one White, and the malformed one Red.
        Assert.Equal(new[] { System.Drawing.Color.Salmon, System.Drawing.Color.White, System.Drawing.Color.Red },
            inCarico.Select(r => r.DefaultCellStyle.BackColor));
    }

    [Fact]
    public void ScaricaTuttiPortaGliAudioNellaCartellaESegnaScaricati()
    {
        AvviaFtp();
        long trascrivere = Elemento("PROGR, FK_OPERATORE, FK_STATO, PATH_FILE_AUDIO, NOTE", "1, " + mario + ", 1, '/a/1.mp3', 'A & B < C'");
        long controllare = Elemento("PROGR, FK_OPERATORE_CONTROLLO, FK_STATO, PATH_FILE_AUDIO", "2, " + mario + ", 5, '/a/2.mp3'");
        // Only the first row's audio is placed on the server, at the path DaScaricare builds for
        // the download tag.
        string remoto = Path.Combine(ftpRadice, DaScaricare(Tag, "/a/1.mp3"));
        Directory.CreateDirectory(Path.GetDirectoryName(remoto));
        // 100000 bytes cycling through 0 to 255, so any truncation or altered byte shows in the
        // comparison.
        byte[] audio = Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray();
        File.WriteAllBytes(remoto, audio);
        Collega();

        using (new Dialogs())
            Trasferisci(() => Campo<ToolStripMenuItem>("m_menu_ScaricaTutti").PerformClick(), false);

        Assert.Null(Campo<string>("exceptionOnTransfer"));
        // The local copy sits under the test folder at DaScaricare's path without its first
        // character.
        Assert.Equal(audio, File.ReadAllBytes(Path.Combine(cartella, DaScaricare(Tag, "/a/1.mp3").Substring(1))));
        // The tag the download reads back is two characters of the placeholder, so the run marks no
        // row; the panel's marking, by the row's state:
        var righe = Campo<DataSet1>("DataSet1").ELEMENTIPERSCARICARE;
        // The descriptor made for the row without one keeps its notes as text.
        string descrittore = (string)Chiama("GetFullPathFromUploadPath", Chiama("findPathFileNameCwx", righe.First(r => r.ID_BROGLIACCIO == trascrivere)));
        // The & and < in the notes are escaped in the generated descriptor.
        Assert.Contains(">A &amp; B &lt; C<", File.ReadAllText(descrittore));
        Chiama("m_segnaCdeAsScaricato", righe[0]);
        Chiama("m_segnaCdeAsScaricato", righe[1]);
        // After both rows are marked and the list refreshed, the first row moves from state 1 to 2
        // while the controller's row keeps state 5. Both end in the main list.
        Aggiorna();
        Assert.Equal(0, righe.Count);
        Assert.Equal(2, Campo<DataGridView>("m_lista").Rows.Count);
        Assert.Equal(2L, Convert.ToInt64(Sql("SELECT FK_STATO FROM ELEMENTIPERSCARICARE WHERE ID_BROGLIACCIO = " + trascrivere)));
        Assert.Equal(5L, Convert.ToInt64(Sql("SELECT FK_STATO FROM ELEMENTIPERSCARICARE WHERE ID_BROGLIACCIO = " + controllare)));
    }

    [Fact]
    public void ScaricaCorrezionePortaAudioEDescrittoreDelSelezionato()
    {
        AvviaFtp();
        string adesso = "'2026-01-01'";
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO, PATH_FILE_AUDIO, PATH_FILE_DOC", "1, " + mario + ", 2, " + adesso + ", '/a/1.mp3', '/a/1.cwx'");
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO, PATH_FILE_AUDIO, PATH_FILE_DOC", "2, " + mario + ", 2, " + adesso + ", '/b/2.mp3', '/b/2.cwx'");
        foreach (string f in new[] { "/b/2.mp3", "/b/2.cwx" })
        {
            // Only the second row's files are placed on the server, under the in-progress tag.
            string remoto = Path.Combine(ftpRadice, DaScaricare(InCarico, f));
            Directory.CreateDirectory(Path.GetDirectoryName(remoto));
            File.WriteAllText(remoto, "<cwx>" + f + "</cwx>");
        }
        Collega();
        var lista = Campo<DataGridView>("m_lista");
        // Only the second grid row is selected before the menu runs.
        lista.ClearSelection();
        lista.Rows[1].Selected = true;

        // Each entry carries the row's index in the in-progress table.
        var voci = (System.Collections.Generic.List<string>)Chiama("m_creaListaDaScaricare", InCarico, true, -1L);
        Assert.All(voci, v => Assert.EndsWith("394838383" + "1", v));

        using (new Dialogs())
            Trasferisci(() => Campo<ToolStripMenuItem>("m_menu_ScaricaCorrezione").PerformClick(), false);

        foreach (string f in new[] { "/b/2.mp3", "/b/2.cwx" })
            Assert.Equal("<cwx>" + f + "</cwx>", File.ReadAllText(Path.Combine(cartella, DaScaricare(InCarico, f).Substring(1))));
    }

    [Fact]
    public void InviaIDescrittoriEPortaLoStatoNelDatabaseTogliAssegnazioneLiRestituisce()
    {
        AvviaFtp();
        pannello.isDocClient = true;
        string adesso = "'2026-01-01'";
        long inviato = Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO, PATH_FILE_DOC", "1, " + mario + ", 2, " + adesso + ", '/b/2.cwx'");
        Directory.CreateDirectory(Path.Combine(cartella, "b"));
        File.WriteAllText(Path.Combine(cartella, "b", "2.cwx"), "<cwx/>");
        // An RTF file with the descriptor's base name; its text must come back base64-encoded in
        // the FILE_STRISCIATA element of the uploaded descriptor.
        File.WriteAllText(Path.Combine(cartella, "b", "2.394839811"), @"{\rtf1\ansi Trascrizione}");
        Collega();

        using (new Dialogs())
            Trasferisci(() => Clicca("m_button_CorrectSelected"), true);

        string inviatoSulServer = File.ReadAllText(Path.Combine(ftpRadice, "b", "2.cwx"));
        Assert.Contains("Trascrizione", Encoding.UTF8.GetString(Convert.FromBase64String(
            System.Xml.Linq.XElement.Parse(inviatoSulServer).Element("FILE_STRISCIATA").Value)));
        // The sent row moves to state 4 and gets DATA_TRASCRITTO.
        Assert.Equal(4L, Convert.ToInt64(Sql("SELECT FK_STATO FROM ELEMENTIPERSCARICARE WHERE ID_BROGLIACCIO = " + inviato + " AND DATA_TRASCRITTO IS NOT NULL")));

        // A new state 2 row, selected as the first grid row after the refresh, is unassigned
        // through the menu and ends in state 0 with no operator.
        long tolto = Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO", "3, " + mario + ", 2, " + adesso);
        Aggiorna();
        Campo<DataGridView>("m_lista").Rows[0].Selected = true;
        Campo<ToolStripMenuItem>("m_menu_TogliAssegnazione").PerformClick();
        Attendi(() => !Campo<System.ComponentModel.BackgroundWorker>("bwCheck").IsBusy);
        Assert.Equal(0L, Convert.ToInt64(Sql("SELECT FK_STATO FROM ELEMENTIPERSCARICARE WHERE FK_OPERATORE IS NULL AND ID_BROGLIACCIO = " + tolto)));
    }

    [Fact]
    public void UnInvioFallitoSiVede()
    {
        pannello.isDocClient = true;
        Elemento("PROGR, FK_OPERATORE, FK_STATO, DATA_SCARICATO, PATH_FILE_DOC", "1, " + mario + ", 2, '2026-01-01', '/b/2.cwx'");
        // Points FTP at port 1 on loopback, where no server is started, so the upload fails.
        pannello.setDataForConnect("Mario", "pw", cartella, "127.0.0.1", "127.0.0.1:1");
        Collega();
        using (var d = new Dialogs())
        {
            Trasferisci(() => Clicca("m_button_CorrectSelected"), true);
            Assert.Single(d.Seen);
        }
    }
}

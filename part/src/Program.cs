/*
 * Picks a tool by its first argument (the verb) and runs it as a console command or as a window,
 * reading the rest of its arguments by position after the verb. The tools cover a chat hub test, a
 * key and activation test, editing the data block of a CWX file, building and searching a
 * full-text index, the shorthand-machine sample, settings, a client panel, an event task, PDF
 * signing and page counting. With no arguments, or with a verb that matches no case, it opens
 * MediaDocumentForm with the whole argument array.
 */
using System;
using System.Windows.Forms;

static class Program
{
    /// <summary>
    /// Senza verbo apre il visualizzatore; ogni altra parte parte dal suo verbo.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // With no arguments this gives an empty string, which matches no case and falls to
        // default.
        switch (args.Length > 0 ? args[0] : string.Empty)
        {
            case "chat":
            {
                // chat HUBURL APIURL UTENTE [MESSAGGIO]
                var arrivato = new System.Threading.ManualResetEventSlim();
                // The three handlers cover a closed connection, a single incoming message and a
                // list of messages; the last two print each chunk and signal arrivato, but the
                // list only does so when it is not empty.
                var chat = new TrsacrutilitiesClient.CWordHubConnHandler(
                    () => Console.WriteLine("Connessione chiusa"),
                    (id, u, m, c, i) => { Console.WriteLine(TrsacrutilitiesClient.InternalInfo.GetChunkStrDEBUG(id, u, m, c, i)); arrivato.Set(); },
                    l => { foreach (var ch in l) Console.WriteLine(TrsacrutilitiesClient.InternalInfo.GetChunkStrDEBUG(ch)); if (l.Count > 0) arrivato.Set(); });
                // The connection is awaited synchronously, so nothing is sent before it is up.
                chat.ConnectAsync(args[1], args[2], TrsacrutilitiesClient.HubCfg.GetDefaulHub()).Wait();
                // Clears any signal set by messages that came in while connecting, so the wait
                // below only ends on a message that arrives after the send.
                arrivato.Reset();
                // The wait happens only when a message was given and SendMsg reports success; it
                // then gives up after 10 seconds.
                if (args.Length > 4 && chat.SendMsg(args[3], args[4], false, null))
                    arrivato.Wait(10000);
                chat.Disconnect();
                break;
            }
            case "pelvino":
            {
                // pelvino CARTELLA TESTO FILE URL_ATTIVAZIONI
                string chiavi = System.IO.Path.Combine(args[1], "chiave");
                // The same base path is given for both keys; the calls below then read the public
                // key from chiave.pbk and the private key from chiave.prv in that folder.
                Pelvino.AsymetricCryptHelper.GeneratePublicAndPrivateKey(chiavi, chiavi);
                string cifrato = Pelvino.AsymetricCryptHelper.EncryptWithFileKey(args[2], chiavi + ".pbk");
                Console.WriteLine(cifrato);
                // Decrypting the text just encrypted prints it back, so the two key files can be
                // checked against each other.
                Console.WriteLine(Pelvino.AsymetricCryptHelper.DecryptWithFileKey(cifrato, chiavi + ".prv"));
                Console.WriteLine(Pelvino.MD5SumHelper.GetMD5SumFile(args[3]));
                // Sets the activation server address before the query below uses it.
                Pelvino.ActivePlusPostRequest.HttpServers = args[4];
                Console.WriteLine(Pelvino.ActivePlusPostRequest.QueryAttivaCWord(Environment.MachineName, cifrato, "", "1.0"));
                break;
            }
            case "xinfo":
            {
                var datiXInfo = XInfoNet.strucXinfoNet.ExtractFromCWX(args[1]);
                // A null result means the file could not be read, so the form is not opened.
                if (datiXInfo == null)
                {
                    MessageBox.Show("Impossibile leggere il file " + args[1], "XInfoNet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                var form = new XInfoNet.FormXInfoNet(datiXInfo);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The data read from the file and the data returned by the form are merged
                    // before the form's data is written back into the same file.
                    XInfoNet.strucXinfoNet.mergeTwoXINFO(datiXInfo, form.StructDatiXInfo);
                    if (!XInfoNet.strucXinfoNet.ReplaceDatiPraticaIntoCWX(args[1], form.StructDatiXInfo))
                        MessageBox.Show("File non corretto: " + args[1], "XInfoNet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                break;
            }
            case "indice":
            {
                // indice RECORDS.json CARTELLA
                var registrazioni = CwxNfoTs.CwxNfoTsUtilities.DeserializeNfoTsListJson(args[1]);
                string cartella = CwxNfoTs.CwxNfoTsUtilities.GetFullTextDbFolderUpToParagrah(args[2]);
                // Nothing else is called on the creator: it is built and then disposed at once.
                new CwxNfoTs.Lucene3DBCreatorFileDirectory(registrazioni, cartella, true, true).Dispose();
                Console.WriteLine(cartella);
                break;
            }
            case "cerca":
            {
                // cerca CARTELLA TESTO
                using (var cerca = new CwxNfoTs.Lucene3DBSearcherFileDirectory(CwxNfoTs.CwxNfoTsUtilities.GetFullTextDbFolderUpToParagrah(args[1])))
                    Console.WriteLine(CwxNfoTs.CwxNfoTsUtilities.SerializeSearchResultToJsonString(cerca.Search(args[2])));
                break;
            }
            case "stentura":
                Application.Run(new FormStentura(new System.Collections.Generic.List<StenotypeInterfaceUtilities.ClassBattute>()));
                break;
            case "impostazioni":
                // The profile argument is optional and is passed as null when missing.
                new ZalneLix.FormSettings(args.Length > 1 ? args[1] : null).ShowDialog();
                break;
            case "client":
            {
                // client PROFILO
                var pannello = new ClientClasses.ClientConnect
                {
                    specialName = args.Length > 1 ? args[1] : string.Empty,
                    showSettingsButton = true,
                    labelModuloInterno = args.Length > 1 ? args[1] : string.Empty,
                    isDocClient = false,
                    Dock = DockStyle.Fill
                };
                // The window takes the panel's size before the panel is docked to fill it.
                var form = new Form { Text = "Client " + pannello.specialName, ClientSize = pannello.Size };
                // The title shows the user id while connected and drops it again when the client
                // closes.
                pannello.OnClientConnected += () => form.Text = "Client " + pannello.specialName + " (" + pannello.userID + ")";
                pannello.OnClientClosed += () => form.Text = "Client " + pannello.specialName;
                pannello.OnRequestOpenFile += (file, mp3) => new MediaDocumentForm(new[] { file }).Show();
                // The annex is opened by the shell with whatever program is associated with the
                // file.
                pannello.OnRequestAnnexOpenFile += file => System.Diagnostics.Process.Start(file);
                form.FormClosing += delegate { pannello.Disconnetti(); };
                form.Controls.Add(pannello);
                Application.Run(form);
                break;
            }
            case "eventi":
            {
                // eventi IDEVENTO PORTA INDIRIZZO INDIRIZZO_SMISTATORE PORTA_SMISTATORE CONNECTION_STRING
                var evento = new EThreadLib.EThreadClass(long.Parse(args[1]), int.Parse(args[2]), args[3], args[4], int.Parse(args[5]), args[6]);
                // Ctrl+C does not kill the process: the cancel flag is set and the task is asked
                // to close, so the Wait below returns and Main ends normally.
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; evento.CloseTaskFromOutside(); };
                evento.StartTask().Wait();
                break;
            }
            case "firma":
                new FinalTALRITOR.FormFirmaPDF().ShowDialog();
                break;
            case "pagine":
            {
                int pagine;
                // Both counters report through the same out variable, and each result is printed
                // right after its own call, before the next call overwrites it.
                Console.WriteLine("PdfSharp: " + FinalTALRITOR.UtilityFinalizz.ControllaFileAccessibileEContaPagine_PdfSharp(args[1], out pagine) + " " + pagine);
                Console.WriteLine("iPDFSign: " + FinalTALRITOR.UtilityFinalizz.ControllaFileAccessibileEContaPagine_iPDFSign(args[1], out pagine) + " " + pagine);
                break;
            }
            default:
                // Also reached for an unknown verb; the verb itself is then passed to the viewer
                // as part of args.
                Application.Run(new MediaDocumentForm(args));
                break;
        }
    }
}

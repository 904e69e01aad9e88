/*
 * Runs one UDP relay session for a single event. It binds a receive socket on PortIN and a send
 * socket on PortIN+1 and announces itself to a separate dispatcher endpoint. StartTask then starts
 * three parts: an async receive callback that queues valid STROMPacket datagrams into bufferQ, a
 * send task that takes them off the queue and dispatches them through updateClient, and a control
 * loop. The control loop prepares the event's database records, broadcasts client status about
 * every two seconds, and ends the session. The three parts share the clients dictionary, guarded
 * by lock(clients), and all sends go through udpSender under lockSend.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

using System.Text.RegularExpressions;


namespace EThreadLib
{
    /// <summary>
    /// One instance serves one event id; call a constructor, then StartTask once; the session tears
    /// itself down when the control loop ends.
    /// </summary>
    public class EThreadClass
    {

        /// <summary>
        /// Event row loaded by inizializza_registrazione; set back to null when the event is not
        /// found.
        /// </summary>
        private DataSet1.EVENTIRow   ev = null;

        /// <summary>
        /// Event id given to the constructor; it prefixes every accepted command
        /// ("GASU#&lt;id&gt;#") and names the log file.
        /// </summary>
        private long idEvento = -1;
        /// <summary>
        /// Id of the AUDIO row used for this event; stays -1 until inizializza_registrazione
        /// succeeds, and the "Alla" command is ignored while it is not positive.
        /// </summary>
        private long fkAudio = -1;
        /// <summary>
        /// Id of this session's own SUBBRANO row; the "Alla" reassignment skips it.
        /// </summary>
        private long fkSubBrano = -1;


        /// <summary>
        /// Pending BeginReceive result; it is replaced each time the receive callback re-arms
        /// itself.
        /// </summary>
        private IAsyncResult ar;

        // Thread signal.
        readonly private object lockATED = new Object();
        /// <summary>
        /// Serialises every udpSender.Send call, because the receive, send and control tasks can
        /// all try to send.
        /// </summary>
        readonly private object lockSend = new Object();

        /// <summary>
        /// Registered clients keyed by the id parsed from their messages; each entry holds the
        /// client's endpoint, its last "ASCV" time and its accumulated assigned milliseconds.
        /// </summary>
        private Dictionary<long, SessionInfo> clients;

        /// <summary>
        /// Start time plus one day; once it is passed the control loop exits and the session
        /// closes.
        /// </summary>
        private DateTime endValidityDate;

        /// <summary>
        /// Set by DONE, CloseTaskFromOutside or closeConnection; the receive callback stops
        /// re-arming and the control loop stops when it sees it.
        /// </summary>
        private bool closingTask = false;

        /// <summary>
        /// Stop flag for sendThreadLoop only, set by closeAllTasks.
        /// </summary>
        private bool closingConnection = false;
        /// <summary>
        /// Set by the receive callback once it has seen closingTask and will not re-arm;
        /// closeConnection polls it from another thread before it closes udpReceiver.
        /// </summary>
        private volatile bool connectionClosed = false;

        /// <summary>
        /// Bound to localEP1 (PortIN); every incoming datagram arrives here.
        /// </summary>
        UdpClient udpReceiver;
        /// <summary>
        /// Bound to localEP2 (PortIN+1); every outgoing datagram, including the one sent to this
        /// instance's own receiver, leaves from here.
        /// </summary>
        UdpClient udpSender = null;

        IPEndPoint localEP1;
        IPEndPoint localEP2;
        /// <summary>
        /// Dispatcher endpoint that gets the "I#" announce at start and the "NOT#" notice at close.
        /// </summary>
        IPEndPoint senderSmistatoreEP = null;

        int localPort1;
        int localPort2;
        String serverAddr = null;

        /// <summary>
        /// Client id allowed to receive "ASSEG#" forwards; -1 means none. It is set only by "hello"
        /// when entraNelPool accepts the id, and it is reset when that client is removed.
        /// </summary>
        long bestClient = -1;

        /// <summary>
        /// Hand-off queue between the receive callback (producer) and sendThreadLoop (consumer).
        /// </summary>
        private SyncDataQueue bufferQ = new SyncDataQueue();

        /// <summary>
        /// sendThreadLoop task; closeAllTasks waits on it.
        /// </summary>
        private Task sendTask;

        // Prefissi di comando del protocollo client
        private const string IgnoredCommandPrefix = "IGNORED_COMMAND#";
        /// <summary>
        /// A command with IgnoredCommandPrefix makes updateClient return false. With
        /// AssignCommandPrefix the rest of the text is split on '|'.
        /// </summary>
        private const string AssignCommandPrefix = "ASSIGN_COMMAND|";

        #region public
        /// <summary>
        /// The caller gives the start time, so the session expires one day after oraInizio.
        /// </summary>
        public EThreadClass(long _IDEVENTO, DateTime oraInizio, int PortIN, String address, String addressSmistatore, int portSmistatore, String connectionString)
        {
            configuraThread(_IDEVENTO, oraInizio, PortIN, address, addressSmistatore, portSmistatore, connectionString);
        }
        // COSTRUTTORE DEL FONICO
        public EThreadClass(long _IDEVENTO, int PortIN, String address, String addressSmistatore, int portSmistatore, String connectionString)
        {
            configuraThread(_IDEVENTO, DateTime.Now, PortIN, address, addressSmistatore, portSmistatore, connectionString);
        }

        public long GetIdEvento
        {
            get
            {
                return idEvento;
            }
        }
        /// <summary>
        /// Shared set-up for both constructors; it throws, after logging, if an address is not
        /// parseable or a port cannot be bound.
        /// </summary>
        private void  configuraThread(long _IDEVENTO, DateTime oraInizio, int PortIN, String address, String addressSmistatore, int portSmistatore, String connectionString)
        {
            idEvento = _IDEVENTO;

            localPort1 = PortIN; // A volte è la porta di ascolto, A volte è la porta su cui rispondere....
            // The sender takes the next port, so PortIN and PortIN+1 must both be free on the
            // given address.
            localPort2 = PortIN + 1;

            ReportInfo("Server " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            ReportInfo("Connection evento:"+ _IDEVENTO.ToString());

            // Settings.Default is process-wide, so this connection string is seen by every
            // instance in the same process.
            EThreadLib.Properties.Settings.Default["CONNECTION_STRING"] = connectionString;
            clients = new Dictionary<long, SessionInfo>();


            ReportInfo("Initializing...");

            try
            {
                localEP1 = new IPEndPoint(IPAddress.Parse(address), localPort1);
                localEP2 = new IPEndPoint(IPAddress.Parse(address), localPort2);
                senderSmistatoreEP = new IPEndPoint(IPAddress.Parse(addressSmistatore), portSmistatore);


                udpReceiver = new UdpClient(localEP1);
                udpReceiver.DontFragment = true;
                // If the sender cannot bind, the already bound receiver is closed before the
                // rethrow so the failed construction leaves no open socket.
                try
                {
                    udpSender = new UdpClient(localEP2);
                    udpSender.DontFragment = true;
                }
                catch (Exception e)
                {
                    udpSender = null;
                    udpReceiver.Close();
                    throw;
                }

                serverAddr = address;

                // Announce message "I#<address>#<PortIN>" tells the dispatcher which address and
                // port this session listens on; send errors here are swallowed so construction
                // still succeeds.
                STROMPacket buff = new STROMPacket("I#" + address + "#" + localPort1.ToString());
                buff.type = MessageType.commandForSMISTATORE;
                lock (lockSend)
                {

                    try
                    {
                        if (udpSender != null)
                            udpSender.Send(buff.ToByteArray(), buff.TotalLength, senderSmistatoreEP);
                        ReportInfo("Inviato al smistatore:\n" + buff.StringData);
                    }
                    catch { }

                }
            }
            catch (Exception excp)
            {
                ReportInfo(excp.Message, System.Diagnostics.EventLogEntryType.Error);
                throw;
            }
            // For example, a start of 09:00 gives a session that stops by 09:00 on the next day
            // even if nobody closes it.
            endValidityDate = oraInizio.Add(TimeSpan.FromDays(1.0));
        }
        /// <summary>
        /// The flags are reset first, so the receive callback and both loops start in running
        /// state. Receiving is armed before the send task starts, so packets that arrive early wait
        /// in bufferQ. The returned task is the control loop, and it completes only after
        /// closeConnection has run.
        /// </summary>
        public Task StartTask()
        {
            closingTask = false;
            connectionClosed = false;

            ReportInfo("Starting all tasks...");
            ar = udpReceiver.BeginReceive(new AsyncCallback(dataReceived), null);

            startSendTask();
            return Task.Factory.StartNew(ATEDFunction);
        }



        /// <summary>
        /// Only sets the flag; the control loop notices it within about one second, at the end of
        /// its Monitor.Wait timeout, and then performs the close.
        /// </summary>
        public void CloseTaskFromOutside()
        {
            closingTask = true;
        }
        #endregion



        #region private


        #region connessione
        /// <summary>
        /// Runs from the control loop's finally block. The order matters: it stops the send task,
        /// notifies the dispatcher, wakes any waiter on lockATED, unblocks the pending receive,
        /// then waits up to 10 seconds for the callback to confirm before closing the receiver.
        /// </summary>
        private void closeConnection()
        {
            closingTask = true;
            closeAllTasks();
            // Close notice "NOT#<address>#<PortIN>" mirrors the "I#" announce sent at start.
            STROMPacket buff = new STROMPacket("NOT#" + serverAddr + "#" + localPort1.ToString());
            buff.type = MessageType.commandForSMISTATORE;
            lock (lockSend)
            {
                if (udpSender != null)
                    udpSender.Send(buff.ToByteArray(), buff.TotalLength, senderSmistatoreEP);
            }


            // Releases any thread still in Monitor.Wait on lockATED; a woken waiter gets true from
            // Wait.
            lock (lockATED)
                Monitor.PulseAll(lockATED);



            try
            {
                if (udpSender != null)
                {
                    // A one-byte datagram to our own receive port completes the pending
                    // BeginReceive, so dataReceived runs, sees closingTask and sets
                    // connectionClosed instead of re-arming.
                    udpSender.Send(new byte[] { 1 }, 1, localEP1); // Seta la variabile di chiusura del client

                }
                // Chiude per 'interrompere la connessione' 
                if (udpSender != null)
                    udpSender.Close();

                bool esito = true;

                DateTime momentoInizio = DateTime.Now;

                // Polls every 10 ms; if connectionClosed is still false after 10 seconds, esito
                // becomes false.
                while (!connectionClosed)
                {
                    System.Threading.Thread.Sleep(10);

                    #region timeout di chiusura task
                    if ((DateTime.Now - momentoInizio).TotalSeconds > 10)
                    {
                        esito = false;
                        break;
                    }
                    #endregion
                }
                // Solo se è certo che il task di ascolto è concluso, ammazza pulito pulito anche la variabile di ascolto!
                if (esito)
                {
                    // Closed only when the callback confirmed it has stopped; after a timeout the
                    // receiver is left open.
                    udpReceiver.Close();
                }
            }
            catch
            {
                // Se per qualche motivo la chiusura precedente provoca conseguenze o viene effettuata più volte, non succede nulla.
            }

        }


        #endregion


        #region ateD
        /// <summary>
        /// Control loop. It prepares the records once, then repeats: status broadcast on odd turns,
        /// a wait of up to one second on lockATED, then the exit checks. Any exception ends the
        /// loop silently, and the finally block always logs EXIT and closes the connection.
        /// </summary>
        private void ATEDFunction()
        {
            try
            {
                int kontatore = 0;
                inizializza_registrazione();



                while (true)
                {


                    // With about one second per turn, the client status broadcast and stale-client
                    // cleanup run roughly every two seconds, under the clients lock.
                    if ((kontatore % 2) == 1)
                    {
                        lock (clients)
                        loopAggiornamentoClients();
                    }






                    aggiornaStatoTrasferimenti();

                    bool esito = false;
                    #region aspetta messaggi
                    lock (lockATED)
                    {
                        // Attende al massimo 1 secondo, poi prosegue con l'elaborazione
                        esito = Monitor.Wait(lockATED, 1000);
                    }

                    #endregion


                    #region termina thread
                    // Exits when the day has expired, when Wait returned true because lockATED was
                    // pulsed, or when closingTask was set.
                    if (endValidityDate < DateTime.Now || esito || closingTask)
                    {
                        break;
                    }
                    #endregion

                    kontatore++;
                }
            }
            catch
            {

            }
            finally
            {
                // Runs on any exit path, including an exception from inizializza_registrazione's
                // callers or from the broadcast.
                ReportInfo("EXIT (EVENT " + idEvento.ToString() + ")");
                closeConnection();
            }
        }

        #endregion



        #region audio inserimenti


        /// <summary>
        /// The separator is escaped for the regex: on Windows the pattern is an escaped backslash,
        /// elsewhere an escaped slash. A name such as "A/B" therefore becomes "A_B" and cannot
        /// create a nested folder.
        /// </summary>
        private static String SubstitutionRegex(String teststring)
        {
            return Regex.Replace(teststring, "\\" + System.IO.Path.DirectorySeparatorChar, "_");
        }

        /// <summary>
        /// Returns the digits between the last '_' and the next '.'. For "rec_12.wav" the '_' is at
        /// 3, "12.wav" has '.' at 2, and Substring(4, 2) gives 12. It returns -1 when '_' is first
        /// or missing, or when no digit precedes the dot ("a_.wav"). It throws if that text is not
        /// an integer.
        /// </summary>
        public static int GetChunkNumberFromFileName(string nomefile)
        {
            int posSeparatore = nomefile.LastIndexOf("_");
            if (posSeparatore > 0)
            {
                int posPunto = nomefile.Substring(posSeparatore + 1).IndexOf('.');
                if (posPunto > 0)
                {
                    return int.Parse(nomefile.Substring(posSeparatore + 1, posPunto));
                }
            }
            return -1;
        }

        /// <summary>
        /// Loads the event and finds or creates, in order, its DIBATTIMENTO, AUDIO, BRANO and
        /// SUBBRANO rows, each keyed by the previous id, and stores fkAudio and fkSubBrano. Every
        /// failure is only logged, so the session keeps running without these ids.
        /// </summary>
        void inizializza_registrazione()
        {
            try
            {
                DataSet1TableAdapters.EVENTITableAdapter ta = new DataSet1TableAdapters.EVENTITableAdapter();

                // The exception is caught below and only logged, leaving fkAudio at -1.
                if (idEvento < 0)
                    throw new Exception("idEvento not valid");
                DataSet1.EVENTIDataTable evTab = ta.GetDataByIDEvento(idEvento);
                if (evTab != null && evTab.Count > 0)
                {
                    ev = evTab[0];

                    // Folder name is FK_SOCIETA_NOME_yyyyMM_dd_ID_EVENTO_yyyyMMdd, taken from the
                    // event start date, with directory separators in NOME replaced by '_'.
                    string yearMonthDir = ev.FK_SOCIETA + "_" + SubstitutionRegex(ev.NOME) + "_" + ev.ORA_INIZIO.Date.ToString("yyyyMM") + "_" + ev.ORA_INIZIO.Date.ToString("dd") + "_" + ev.ID_EVENTO + "_" + ev.ORA_INIZIO.Date.ToString("yyyyMMdd");



                    DataSet2TableAdapters.AUDIOTableAdapter taudio;
                    DataSet2TableAdapters.BRANOTableAdapter tbrano;
                    DataSet2TableAdapters.SUBBRANOTableAdapter tsubbrano;

                    #region Ricava il path di destinazione e crea se necessario la relativa directory
                    String destinationFolder = "";

                    try
                    {
                        destinationFolder = ((string)global::EThreadLib.Properties.Settings.Default["AUDIO_FOLDER"]);
                        if (!System.IO.Directory.Exists(System.IO.Path.Combine(destinationFolder, yearMonthDir)))
                        {
                            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(destinationFolder, yearMonthDir));
                            ReportInfo("Created Path:\n" + System.IO.Path.Combine(destinationFolder, yearMonthDir), System.Diagnostics.EventLogEntryType.Information);
                        }
                        else
                        {
                            ReportInfo("Registrazione su path già esistente", System.Diagnostics.EventLogEntryType.Warning);
                        }
                    }
                    catch (Exception e)
                    {
                        ReportInfo("Exception in destination path:" + e.Message, System.Diagnostics.EventLogEntryType.Warning);
                        // Se proprio non si riesce non si disabilita la registrazione perchè può anche essere un problema intermittente


                    }

                    #endregion








                    #region Inserisce il record DIBATTIMENTO se non è già collegato
                    long idFK_DIBATTIMENTO = -1;
                    // A new DIBATTIMENTO is created only when the event has none; its id is then
                    // written back to the event so the next start reuses it.
                    if (ev.IsFK_DIBATTIMENTONull())
                    {
                        ReportInfo("Creo dibattimento con AUTORE " + ev.FK_RISORSEEVENTI, System.Diagnostics.EventLogEntryType.Information);
                        DataSet2TableAdapters.DIBATTIMENTOTableAdapter tdib = new DataSet2TableAdapters.DIBATTIMENTOTableAdapter();

                        idFK_DIBATTIMENTO = Convert.ToInt64(tdib.SCALAR_InsertQuery(ev.FK_RISORSEEVENTI,
                                                                                    "Reg evento " + ev.ID_EVENTO.ToString() + " " + "video ",
                                                                                    "Reg evento " + ev.ID_EVENTO.ToString() + " " + "audio ",
                                                                                    yearMonthDir,
                                                                                    string.Empty,
                                                                                    ev.ORA_INIZIO.Date,
                                                                                    DateTime.Now,
                                                                                    ev.ORA_INIZIO.Date + TimeSpan.FromHours(10),
                                                                                    ev.ORA_INIZIO.Date + TimeSpan.FromHours(11),
                                                                                    ev.ORA_INIZIO.Date + TimeSpan.FromHours(10),
                                                                                    ev.ORA_INIZIO.Date + TimeSpan.FromHours(11)));

                        ReportInfo("...AUTORE: " + idFK_DIBATTIMENTO.ToString(), System.Diagnostics.EventLogEntryType.Information);


                        // Links the new row to the event so later starts take the else branch.
                        ta.UpdateFKDibattimento(idFK_DIBATTIMENTO, idEvento);
                        ReportInfo("Linked", System.Diagnostics.EventLogEntryType.Information);
                    }
                    else
                    {
                        idFK_DIBATTIMENTO = ev.FK_DIBATTIMENTO;
                    }
                    #endregion

                    #region Inserisce il record AUDIO se non esiste un record AUDIO già relativo a questo dibattimento
                    taudio = new DataSet2TableAdapters.AUDIOTableAdapter();
                    DataSet2.AUDIODataTable taudioD = taudio.GetData(idFK_DIBATTIMENTO);
                    // Reuses the first AUDIO row of the dibattimento when one exists, so restarts
                    // do not duplicate it.
                    if (taudioD == null || taudioD.Count < 1)
                    {
                        ReportInfo("Nessun record AUDIO per " + idFK_DIBATTIMENTO.ToString()+" -> Inserisco", System.Diagnostics.EventLogEntryType.Information);
                        fkAudio = Convert.ToInt64(taudio.SCALAR_InsertQuery(idFK_DIBATTIMENTO, ev.ORA_INIZIO.Date.ToString("yyMMdd"), ev.ORA_INIZIO.ToString("HHmm"), ev.ORA_INIZIO));
                        ReportInfo("Inserito " + fkAudio.ToString());
                    }
                    else
                    {
                        // Se ce n'è più di 1 presumibilmente qui viene preso il prmo!
                        fkAudio = taudioD[0].ID_AUDIO;
                        ReportInfo("Trovato audio record " + fkAudio.ToString());

                    }
                    #endregion

                    // Inserisce un BRANO e poi un SUB BRANO.
                    #region Inserisce il record BRANO se non esiste uno già assegnato all'audio
                    long idFK_BRANO = -1;
                    tbrano = new DataSet2TableAdapters.BRANOTableAdapter();
                    DataSet2.BRANODataTable tbranoD = tbrano.GetData(fkAudio);
                    // A new BRANO is inserted unless the first existing one has XMLID "AUTORE";
                    // only the first row is checked.
                    if (tbranoD == null || tbranoD.Count < 1 || tbranoD[0].XMLID != "AUTORE")
                    {
                        ReportInfo("Nessun record BRANO trovato -> Inserisco");
                        idFK_BRANO = Convert.ToInt64(tbrano.SCALAR_InsertQuery(fkAudio, "AUTORE", ev.ORA_INIZIO.Date.ToString("yyMMdd"), ev.ORA_INIZIO.ToString("HHmm"), "AUTORE", 1, "DEP." + ev.ID_EVENTO.ToString() + "-"+ev.ORA_INIZIO.Date.Year.ToString(), "Reg evento " + ev.ID_EVENTO.ToString() + " ", ev.ORA_INIZIO.Date, null, ev.ORA_INIZIO, "", "Dunno", false, true, null, null));
                        ReportInfo("...Inserendo BRANO: " + idFK_BRANO.ToString());
                    }
                    else
                    {
                        idFK_BRANO = tbranoD[0].ID_BRANO;
                        ReportInfo("Trovato BRANO tra quelli notati sull'AUDIO corrente: " + idFK_BRANO.ToString());

                    }
                    #endregion

                    #region Crea il SUBBRANO per il nostro thread.

                    // Un eventualmente antecedente subbrano con lo stesso id distinto non è un problema, siccome avverrà la sostituzione del campo stato delle assegnazioni

                    tsubbrano = new DataSet2TableAdapters.SUBBRANOTableAdapter();
                    DataSet2.SUBBRANODataTable tsubbranoD = tsubbrano.GetData(idFK_BRANO);
                    // The first existing SUBBRANO under the brano is reused as this session's own;
                    // otherwise one is inserted.
                    if (tsubbranoD == null || tsubbranoD.Count < 1)
                    {
                        ReportInfo("Nessun record SUBBRANO trovato per il BRANO...Inserisco");
                        fkSubBrano = Convert.ToInt64(tsubbrano.SCALAR_InsertQuery(idFK_BRANO, "AUTORE", "AUTORE", null, null, null, null, null, null, null, null, 0, null, null, string.Empty, string.Empty, null, null, 0, null));

                        ReportInfo("...Inserendo SUBBRANO: " + fkSubBrano.ToString());


                    }
                    else
                    {
                        fkSubBrano = tsubbranoD[0].ID_SUBBRANO;
                        ReportInfo("Trovato SUBBRANO tra quelli notati sul BRANO corrente: " + fkSubBrano.ToString());

                    }

                    #endregion
                }
                else
                {
                    // Missing event: fkAudio = -1 disables the "Alla" reassignment in
                    // updateClient.
                    ev = null;
                    fkAudio = -1;
                    ReportInfo("inizializzaRegistrazione, event record missing !", System.Diagnostics.EventLogEntryType.Error);
                }
            }
            catch (Exception e)
            {
                ReportInfo(e.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Runs on the send task for each dequeued packet. It holds the clients lock for the whole
        /// dispatch. Only text that starts with "GASU#&lt;idEvento&gt;#" is handled; that prefix is
        /// stripped and the rest is dispatched by its leading keyword. It returns false for other
        /// events' packets and for IGNORED_COMMAND#, and true otherwise, including for keywords it
        /// does not match.
        /// </summary>
        bool updateClient(STROMPacket buff)
        {
            string stringData = buff.StringData;


            // The lock guards clients and bestClient against loopAggiornamentoClients on the
            // control loop.
            lock (clients)
            if (stringData.StartsWith("GASU#" + idEvento.ToString() + "#"))
            {

                // Se riceveste questo messaggio allora aggiornavate il vostro stato

                firstCompowkator(stringData);
                #region comando report client
                // Elimina la parte di reportistica che scopuschia il DB

                stringData = stringData.Substring(("GASU#" + idEvento.ToString() + "#").Length);
                // Comanda di spostare lo stato a Done
                if (stringData.StartsWith("DONE"))
                {
                    // Restituisce uno STATO Done
                    CloseTaskFromOutside();
                }
                    #endregion

                    else if (stringData.StartsWith("ASCV"))
                {
                    // "ASCV" is the liveness signal; it refreshes the sender's last-seen time,
                    // which the 4-second checks use.
                    reportArrival(stringData, buff);


                }
                else if (stringData.StartsWith(IgnoredCommandPrefix))
                {
                    // Ignored commands are acknowledged with false and nothing else happens.
                    return false;
                }
                else if (stringData.StartsWith(AssignCommandPrefix))
                {
                    try
                    {
                        // Exactly six '|' fields are required: field 1 is the SUBBRANO id and
                        // field 5 the duration in ms. For "ASSIGN_COMMAND|123|a|b|c|4000" it
                        // assigns SUBBRANO 123 with 4000 ms and forwards the whole text to the
                        // chosen client. A parse error is logged.
                        string[] campi = stringData.Split('|');
                        if (campi.Length == 6)
                        {
                            int dur = int.Parse(campi[5]);
                            long idsb = long.Parse(campi[1]);
                            assegnaTrackClient(stringData, dur, idsb);
                        }
                    }
                    catch (Exception excp)
                    {
                        ReportInfo(excp.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
                else if (stringData.StartsWith("Alla"))
                {
                    // "Alla" spreads every not-yet-assigned SUBBRANO of this audio, except this
                    // session's own, across the free clients. Each client receives a bare "ASSEG#"
                    // and its load grows by that row's XMLDURATION.
                    if (fkAudio > 0)
                    {

                        DataSet2TableAdapters.SUBBRANOTableAdapter tsubbrano = new DataSet2TableAdapters.SUBBRANOTableAdapter();
                        DataSet2.SUBBRANODataTable assegFissateTB = tsubbrano.GetDataByAudioSoloNonAssegnati(fkAudio);
                        if (assegFissateTB != null)
                        {
                            foreach (DataSet2.SUBBRANORow subbrano in assegFissateTB)
                            {

                                if (subbrano.ID_SUBBRANO != fkSubBrano)
                                {
                                    int dur = int.Parse(subbrano.XMLDURATION);
                                    // Riassegna a questo personal client il job se possibile (potrebbe allocare a chi poi chiude)

                                    assegnaTrackClient(null, dur, subbrano.ID_SUBBRANO);
                                }


                            }
                        }
                    }

                }

                else if (stringData.StartsWith("ASSEG#"))
                {
                    // "ASSEG#" commands are forwarded only to bestClient, and only when it is
                    // still registered.
                    if ((bestClient >= 0) && (clients.ContainsKey(bestClient)))
                    {
                        STROMPacket packet = new STROMPacket("GASU#" + bestClient.ToString() + "#" + stringData);
                        lock (lockSend)
                        {
                            try
                            {
                                if (udpSender != null)
                                    udpSender.Send(packet.ToByteArray(), packet.TotalLength, clients[bestClient].clientSender);
                            }
                            catch { }
                        }
                        ReportInfo("Inviato al best client:" + packet.StringData + "\n codice:" + clients[bestClient].clientSender.ToString());

                    }


                }
                // Messaggio di ritorno dal client relativo all'esito dell'assegnazione
                else if (stringData.StartsWith("ESIT"))
                {
                    // "ESIT" needs exactly three '|' fields and is then relayed unchanged to every
                    // registered client, each copy prefixed with that client's own id.
                    string[] splitted = stringData.Split('|');
                    if (splitted.Length == 3)
                    {
                        tryExtractMittente(splitted[2]);
                        foreach (long idClient in clients.Keys)
                        {
                            IPEndPoint sender = clients[idClient].clientSender;
                            STROMPacket packet = new STROMPacket("GASU#" + idClient.ToString() + "#" + stringData);
                            ReportInfo("Inviato ai clients:" + packet.StringData + "\n codice:" + sender.ToString());
                            lock (lockSend)
                            {
                                try
                                {
                                    if (udpSender != null)
                                        udpSender.Send(packet.ToByteArray(), packet.TotalLength, sender);
                                }

                                catch { }
                            }

                        }


                    }


                }
                else if (!stringData.StartsWith("ESTIMATE#"))
                {

                    // "ESTIMATE#" falls through with no action. "vedo" removes the sender's entry,
                    // but only when the text also carries a parseable address.
                    if (stringData.StartsWith("vedo"))
                    {
                        // Returns -1 when the id is unparseable; -1 is then usually not a key, so
                        // nothing is removed.
                        long preIdp = tryExtractSender(stringData); // Estrae l'ID del vedo

                        if ((tryExtractMittente(stringData) != null) && (clients.ContainsKey(preIdp)))
                        {

                            clients.Remove(preIdp);
                        }
                    }

                    else if (stringData.StartsWith("hello"))
                    {
                        // "hello" registers the sender with the endpoint carried in the text, not
                        // the UDP source address. It replaces any old entry, which also resets
                        // that client's load to 0. Nothing happens when no address can be parsed.
                        long idp = tryExtractSender(stringData);
                        IPEndPoint suo = tryExtractMittente(stringData);
                        if (suo != null)
                        {
                            // Toglie un toto perchè s'auto include nella rilevazione
                            if (clients.ContainsKey(idp))
                            {
                                clients.Remove(idp);

                            }


                            clients.Add(idp, new SessionInfo() { clientSender = suo, totalOckets = 0 });

                            // The client becomes bestClient only if its id equals the event's
                            // FK_FONICO; otherwise bestClient keeps its previous value.
                            if (entraNelPool(idp))
                                bestClient = idp;

                        }

                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Called only from updateClient, under the clients lock. It picks the least-loaded live
        /// client other than bestClient and records the assignment in the database: any old
        /// ASSEGNAZIONI row for idsb is deleted first, so each SUBBRANO keeps one. It then sets the
        /// SUBBRANO state to 0, adds the duration to the client's load and sends the client either
        /// the original command or "ASSEG#". It returns false when no client qualifies or a
        /// database call throws.
        /// </summary>
        bool assegnaTrackClient(string messageSendBefore, int durationMillis, long idsb)
        {
            long bookMarkedClientID = getFreeClient();
            if ((bookMarkedClientID >= 0) && (bookMarkedClientID != bestClient)) // il best client è riservato altrimenti
            {
                if (clients.ContainsKey(bookMarkedClientID))
                {
                    try
                    {
                        DataSet3TableAdapters.ASSEGNAZIONITableAdapter assegnaTableA = new DataSet3TableAdapters.ASSEGNAZIONITableAdapter();
                        try
                        {
                            // A failed delete is ignored so the insert is still tried.
                            assegnaTableA.DeleteQuery(idsb);
                        }
                        catch
                        { }
                        assegnaTableA.Insert(bookMarkedClientID, idsb,  DateTime.Now, DateTime.Now, DateTime.Now, null);

                        DataSet2TableAdapters.SUBBRANOTableAdapter tsubbrano = new DataSet2TableAdapters.SUBBRANOTableAdapter();


                        tsubbrano.AggiornaStato(0, idsb);

                        // Load only grows here; it returns to 0 only when the client re-registers
                        // with "hello".
                        clients[bookMarkedClientID].totalOckets += durationMillis; // Workload false: tanto non si può più toccare. mentre init isn't

                        IPEndPoint sender = clients[bookMarkedClientID].clientSender;


                        STROMPacket packet;
                        if (messageSendBefore != null)
                            packet = new STROMPacket("GASU#" + bookMarkedClientID.ToString() + "#" + messageSendBefore);
                        else
                            packet = new STROMPacket("GASU#" + bookMarkedClientID.ToString() + "#ASSEG#");

                        ReportInfo("Inviato al client corretto:" + packet.StringData + "\n codice:" + sender.ToString());
                        lock (lockSend)
                        {

                            try
                            {
                                if (udpSender != null)
                                    udpSender.Send(packet.ToByteArray(), packet.TotalLength, sender);
                            }
                            catch { }
                        }


                        // Send errors are swallowed, so true means the database was updated, not
                        // that the client received the message.
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Re-reads the event on each call. It returns true only when FK_FONICO is set and equals
        /// the candidate id; a missing event or null FK_FONICO gives false.
        /// </summary>
        bool entraNelPool(long possibleClient)
        {

            DataSet1.EVENTIDataTable evTab = new DataSet1TableAdapters.EVENTITableAdapter().GetDataByIDEvento(idEvento);

            if ((evTab == null) || (evTab.Count < 1))
            {
                return false;
            }

            if (evTab[0].IsFK_FONICONull())
            {
                return false;
            }

            return (evTab[0].FK_FONICO == possibleClient);

        }




        #endregion


        /// <summary>
        /// Returns -1 while there is no bestClient. Otherwise it picks, among clients seen within
        /// the last 4 seconds and excluding bestClient, the one with the smallest load. Ties go to
        /// the first one enumerated. For loads {7: 3000, 9: 1000}, with 5 as bestClient, it returns
        /// 9.
        /// </summary>
        long getFreeClient()
        {
            if (bestClient < 0) // Non c'interessa. In caso di '-1' questo ritorna sicuramente -1 percui la funzione va a -1
            {
                return -1;
            }

            // Forza l'assegnamento della playlist se false (siccome ci deve stare per forza un client selezionante)
            int min = int.MaxValue;
            long freeClient = -1;
            foreach (long idClient in clients.Keys)
            {
                if (((DateTime.Now - clients[idClient].dataLostTime).TotalSeconds <= 4) && (idClient != bestClient) && ((clients[idClient].totalOckets < min)))
                {
                    freeClient = idClient;
                    min = clients[idClient].totalOckets;
                }
            }

            return freeClient;


        }


        /// <summary>
        /// Reads the address between the first "//" after "_&gt;" and "_//". For
        /// "hello_&gt;42//X~5000_//" the part taken is "X~5000", which convertToEndPoint splits at
        /// '~'. It returns null if a marker is missing, if "_//" is not more than 8 characters
        /// after "_&gt;", or if parsing throws.
        /// </summary>
        private IPEndPoint tryExtractMittente(string query)
        {
            int posId = query.IndexOf("_>");
            int posFine = query.IndexOf("_//");
            int posIndirizzo = query.IndexOf("//", posId + 1);
            if ((posId >= 0) && (posFine > 0) && (posIndirizzo < posFine) && (posFine > (posId + 8)))
            {

                String addressString = query.Substring(posIndirizzo + 2, posFine - posIndirizzo - 2);
                try
                {
                    return convertToEndPoint(addressString);
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        private void firstCompowkator(string query)
        {

        }

        /// <summary>
        /// Only positive ids already in clients are refreshed; unknown senders are ignored rather
        /// than added.
        /// </summary>
        private void reportArrival(string query, STROMPacket buff)
        {
            long idp = tryExtractSender(query);
            if ((idp > 0) && (clients.ContainsKey(idp)))
            {
                clients[idp].dataLostTime = DateTime.Now;

            }
        }

        /// <summary>
        /// Parses the digits between "_&gt;" and the following "//". In "hello_&gt;42//X~5000_//",
        /// "_&gt;" is at 5 and "//" at 9, so Substring(7, 2) gives 42. It returns -1 when a marker
        /// is missing, the id is empty, or the text is not a long.
        /// </summary>
        private long tryExtractSender(string query)
        {
            long id = -1;
            int posId = query.IndexOf("_>");
            if (posId >= 0)
            {
                int posIndirizzo = query.IndexOf("//", posId);
                if (posIndirizzo > (posId + 2))
                {
                    if (long.TryParse(query.Substring(posId + 2, posIndirizzo - posId - 2), out id))
                        return id;


                    return -1;




                }
                return -1;
            }
            else
                return -1;
        }

        #region Thread di Aggiornamento
        void aggiornaStatoTrasferimenti()
        {
        }

        /// <summary>
        /// Runs under the clients lock. It builds a status string listing each client as "~id&gt;!"
        /// when seen within 4 seconds and "~id&gt;?" otherwise. It removes clients unseen for 30
        /// minutes, clears bestClient if that client is gone, and sends
        /// "GASU#&lt;id&gt;#HEAD#&lt;status&gt;#" to each remaining client.
        /// </summary>
        void loopAggiornamentoClients()
        {
            #region Headstring
            string headString = string.Empty;
            DateTime tnow = DateTime.Now;

            List<long> toBeRemoved = new List<long>();
            DateTime lastSeen;
            foreach (long idClient in clients.Keys)
            {
                lastSeen = clients[idClient].dataLostTime;
                // Example: client 3 seen 1 s ago and client 8 seen 10 s ago give "~3>!~8>?", and
                // after the closing '~' below it becomes "~3>!~8>?~".
                if ((tnow - lastSeen).TotalSeconds > 4)
                {
                    headString += "~" + idClient.ToString() + ">?";
                    // 30 * 60 = 1800 seconds; these removals happen after the loop, because a
                    // Dictionary cannot be changed while it is being enumerated.
                    if ((tnow - lastSeen).TotalSeconds >= 30 * 60)
                    {
                        toBeRemoved.Add(idClient);
                    }
                }
                else
                {
                    headString += "~" + idClient.ToString() + ">!";
                }
            }

            foreach (long idClient in toBeRemoved)
            {
                if (clients.ContainsKey(idClient)) 
                {
                    clients.Remove(idClient);
                    ReportInfo("REMOVED DEFINITIVAMENTE " + idClient.ToString());
                }
            }


            // The status text is cut to 1000 characters before the final '~', so a long list may
            // end mid-entry.
            if (headString.Length > 1000)
            {
                headString = headString.Substring(0, 1000);
            } 



            headString += "~";
            if (!clients.ContainsKey(bestClient))
            {

                bestClient = -1;
            }

            #endregion

            STROMPacket packet;
            foreach (long idClient in clients.Keys)
            {



                #region Broadcast del messaggio ai vari Client

                // Removed clients still appear as ">?" in this round's status text but receive no
                // packet.
                packet = new STROMPacket("GASU#" + idClient.ToString() + "#HEAD#" + headString + "#");
                // Send the packet
                lock (lockSend)
                {

                    try
                    {
                        if (udpSender != null)
                            udpSender.Send(packet.ToByteArray(), packet.TotalLength, clients[idClient].clientSender);
                    }
                    catch
                    {

                    }
                }
                #endregion

            }








        }


        #endregion

        #region Thread Callback
        /// <summary>
        /// Completes one datagram receive. While the session is running it re-arms the next receive
        /// before processing, so later datagrams are not missed, and it queues only packets that
        /// report isPacketOK. Once closingTask is set it does not re-arm and sets connectionClosed
        /// for closeConnection.
        /// </summary>
        void dataReceived(IAsyncResult iar)
        {
            // Tracciamento dell'uscita codice in caso di connessione e ricezione di pacchetti

            IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
            Byte[] rawData = udpReceiver.EndReceive(iar, ref remoteEP);
            // Each completed receive gets a new IAsyncResult, so the old wait handle can be
            // released.
            ar.AsyncWaitHandle.Close();


            if (!closingTask)
            {
                // Reimposta il callback
                ar = udpReceiver.BeginReceive(new AsyncCallback(dataReceived), null);
                STROMPacket buff = new STROMPacket(rawData, remoteEP, DateTime.Now);
                if (buff.isPacketOK)
                {
                    bufferQ.EnqueuePckt(buff);

                }
                return;

            }
            else
            {
                connectionClosed = true;
            }



        }

        #endregion

        #region Send interface



        #region Send Thread Future
        /// <summary>
        /// Must run after the flag reset; otherwise closingConnection left true by an earlier close
        /// would end the new loop at once.
        /// </summary>
        void startSendTask()
        {

            closingConnection = false;

            sendTask = Task.Factory.StartNew(sendThreadLoop);
        }

        /// <summary>
        /// Waits at most 5 seconds; a send task still busy after that is only logged and left
        /// running.
        /// </summary>
        void closeAllTasks()
        {
            closingConnection = true;

            if (!sendTask.Wait(TimeSpan.FromSeconds(5.0)))
            {
                ReportInfo("sendTask Wait incomplete closedSinTask", System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Consumer for bufferQ: it takes one packet per turn and passes it to updateClient, or
        /// calls bufferQ.Aspetta(1000) when the queue is empty. When closingConnection is seen with
        /// packets still queued, it drops them and returns.
        /// </summary>
        void sendThreadLoop()
        {

            while (!closingConnection)
            {

                if (bufferQ.ElemInQueue() > 0)
                {
                    if (!closingConnection)
                    {
                        STROMPacket pckt = bufferQ.DequePackt();
                        if ((pckt.isPacketOK) && (updateClient(pckt)))
                        {

                            continue;

                        }
                    }
                    else
                    {
                        while (bufferQ.ElemInQueue() > 0)
                        {
                            bufferQ.DequePackt();
                        }
                        return;
                    }

                }
                else
                {
                    bufferQ.Aspetta(1000);
                }
            }
        }

        #endregion




        #region Splitting via the gateway
        /// <summary>
        /// Splits "address~port" at the first '~'. Text without '~' makes Substring throw, and
        /// tryExtractMittente turns that into null.
        /// </summary>
        private IPEndPoint convertToEndPoint(string client)
        {
            int posSeparatore = client.IndexOf('~');
            string address = client.Substring(0, posSeparatore);
            string port = client.Substring(posSeparatore + 1);
            return new IPEndPoint(IPAddress.Parse(address), int.Parse(port));
        }
        /// <summary>
        /// Replies "ACK=&lt;IDPACK&gt;" to the endpoint taken from the packet text, and does
        /// nothing when none can be found.
        /// </summary>
        void sendClientConfirmation(STROMPacket pckt)
        {
            IPEndPoint mitte = STROMPacket.GetSenderFromCommand(pckt.StringData);
            if (mitte != null)
            {
                STROMPacket buff = new STROMPacket("ACK=" + pckt.IDPACK);
                lock (lockSend)
                {

                    try
                    {
                        if (udpSender != null)
                            udpSender.Send(buff.ToByteArray(), buff.TotalLength, mitte);
                    }
                    catch { }
                }

            }
            return;
        }
        #endregion

        #endregion

        #region log

        protected void ReportInfo(String message)
        {
            ReportInfo(message, System.Diagnostics.EventLogEntryType.Information);

        }
        /// <summary>
        /// Appends one line per message to "EThreadLog&lt;idEvento&gt;.txt", resolved against the
        /// process's current directory; any I/O error is swallowed so logging can never throw into
        /// the caller.
        /// </summary>
        protected void ReportInfo(String message, System.Diagnostics.EventLogEntryType tipoMess)
        {
            try
            {
                using (System.IO.StreamWriter lfile = new System.IO.StreamWriter("EThreadLog" + idEvento.ToString() + ".txt", true))
                {
                    lfile.WriteLine(message);

                }
            }
            catch
            {
            }
        }
        #endregion
        #endregion




    }


}

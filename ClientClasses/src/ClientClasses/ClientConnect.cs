/*
 * Windows Forms user control that logs an operator into a database and shows two grids: items
 * waiting to be downloaded, and items this operator already has in progress. It moves each item's
 * audio, descriptor XML and attachment files between an FTP server and a local working folder, and
 * updates the item's status in the database. Connecting builds the connection string, checks the
 * operator and loads the status tables. A refresh then runs bwCheck to fill both tables, and the
 * RowsAdded handlers colour each row from its local descriptor. Downloads and uploads build lists
 * of encoded entry strings on the UI thread and pass them to bwGetFromServer or bwSendToServer,
 * which share exceptionOnTransfer with their completion handlers. GetFullPathFromUploadPath and
 * convertFullPathToUploadPath convert between stored paths and local paths under the default
 * directory's parent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;
using System.IO;
using LogHelpers;
using ChryFTPLib;


namespace ClientClasses {

    //******************************************************
	/// <summary>
	/// Control to connect database and see my files.
	/// </summary>
    public class ClientConnect : System.Windows.Forms.UserControl {

        #region public data

        /// <summary>
        /// Start of the current idle stretch. It is set at login and after every pause check, and
        /// m_endConnessione measures a pause from this moment to now. It is public, so a host can
        /// move it as well.
        /// </summary>
        public DateTime m_startInattivita = DateTime.Now;
        /// <summary>
        /// Idle threshold in minutes. Because it is static, every instance of the control shares
        /// one value, and m_endConnessione compares it, multiplied by 60, against elapsed seconds.
        /// </summary>
        public static int m_iNumMinutiInattivita = 15;

        /// <summary>
        /// Public label whose text is copied from m_strModuloLabel in ClientConnect_Load.
        /// </summary>
        public System.Windows.Forms.Label labelModulo;

        #endregion


        #region private data

        /// <summary>
        /// Text for labelModulo, exposed through labelModuloInterno. Only ClientConnect_Load copies
        /// it into the label, so setting the property after the control has loaded does not change
        /// what is shown.
        /// </summary>
        private string m_strModuloLabel = StringTable.cs(394838841);
        /// <summary>
        /// Switches three behaviours. Uploads first merge the sibling document into the descriptor,
        /// a new descriptor also gets an empty sibling document file, and every in-progress row is
        /// sent rather than only the rows tagged as ready.
        /// </summary>
        private bool m_IsDocClient = false;
        /// <summary>
        /// Maps an original file name to the colour of its cell in the in-progress grid. It is
        /// cleared at the start of each RowsAdded batch on m_lista.
        /// </summary>
        private Dictionary<string, Color> m_colori = new Dictionary<string, Color>();
        /// <summary>
        /// Static, so every instance draws its random row colours from one shared sequence.
        /// </summary>
        private static readonly Random m_generatore = new Random();
        /// <summary>
        /// Operator ID from the last connect that matched exactly one operator, or -1 after a
        /// refused login. It selects the rows for both list fills and is the user stored in the
        /// login record.
        /// </summary>
        private long connectUserID = -1;
        private long idFromTreeSelected = -1;
        /// <summary>
        /// Message of the exception that ended the last transfer worker, or null. The worker writes
        /// it on its own thread, and the completion handler reads it on the UI thread after the
        /// worker has finished.
        /// </summary>
        private string exceptionOnTransfer = null;
        /// <summary>
        /// Account used by both FTP workers. Together with the next field, it is read from the
        /// string table once for the type.
        /// </summary>
        private static string m_ftpUser = StringTable.cs(394839036);
        private static string m_ftpPassword = StringTable.cs(394839023);

        /// <summary>
        /// ID of the open login record, or -1. Only a value above 0 lets m_endConnessione write
        /// logout and pause records.
        /// </summary>
        internal long loginLogId = -1;
        /// <summary>
        /// Passed to every DataForConnect.CreateFromPersonalData call in this control, so all
        /// settings reads and writes here use the same value.
        /// </summary>
        private string m_specialName = string.Empty;
        /// <summary>
        /// Database connection string. isConnected treats any non-empty value as connected. The
        /// constructor fills it from the string table, and a connect rebuilds it from the stored
        /// settings.
        /// </summary>
        private string connectString = string.Empty;

        private System.ComponentModel.IContainer components;
        private SplitContainer m_splitContainer;
        /// <summary>
        /// Grid of items still to download. Its binding source is aDocUploadBindingSource, so its
        /// rows come from DataSet1.
        /// </summary>
        private DataGridView m_lista_Correzione;
        /// <summary>
        /// Grid of items in progress for the operator. Its binding source is
        /// aDocUploadBindingSource_Correzione, so its rows come from DataSet1_Correzione.
        /// </summary>
        private DataGridView m_lista;
        private Button m_button_GetFiles;
        private Button m_button_GetSelected;
        private Button m_button_Correzione;
        private Button m_button_CorrectSelected;
        private Button m_button_Settings;
        private Button m_button_Connect;
        private Button m_btnBDisconet;
        private PictureBox m_pbLogo;
        private Label m_lbl_NomeChiamante;
        private ProgressBar m_progress;
        private Button m_btn_StopAttivita;
        private Label m_lbl_DaScaricare;
        private Label m_lbl_InCarico;
        private ToolTip m_toolTip;
        /// <summary>
        /// Fills both tables for a refresh. The refresh button's handler and AggiornaLista start it
        /// through m_startCaricamentolista.
        /// </summary>
        private BackgroundWorker bwCheck;
        /// <summary>
        /// Upload worker. Its argument is a list of descriptor paths taken from m_lista rows.
        /// </summary>
        private BackgroundWorker bwSendToServer;
        /// <summary>
        /// Download worker. Its argument is a list of encoded entries that
        /// vediCheAppOggettoEScompPath parses.
        /// </summary>
        private BackgroundWorker bwGetFromServer;
        private Label m_NomeFileScaricato;
        private BindingSource aDocUploadBindingSource;
        /// <summary>
        /// Holds the to-download table for m_lista_Correzione and one copy of the status table.
        /// </summary>
        private DataSet1 DataSet1;
        /// <summary>
        /// One adapter for both list fills and for every status update. Connect points its
        /// connection at the new connection string.
        /// </summary>
        private DataSet1TableAdapters.ELEMENTIPERSCARICARETableAdapter aDocUploadTableAdapter;
        private DataSet1TableAdapters.TableAdapterManager tableAdapterManager;
        private BindingSource aDocUploadBindingSource_Correzione;
        /// <summary>
        /// Holds the in-progress table for m_lista and a second copy of the status table.
        /// </summary>
        private DataSet1 DataSet1_Correzione;
        private ContextMenuStrip m_menu_Lista;
        private ToolStripMenuItem m_menu_ScaricaCorrezione;
        private ToolStripMenuItem m_menu_TogliAssegnazione;
        private ToolStripMenuItem m_menu_ApriCartella;
        private ToolStripSeparator m_menu_Separatore;
        private ToolStripMenuItem m_menu_Allegato;
        private ToolStripMenuItem m_menu_AllegatoUtenza;
        private ToolStripMenuItem m_menu_Scarica;
        private DataGridViewTextBoxColumn colData;
        private DataGridViewTextBoxColumn colFileOriginale;
        private DataGridViewTextBoxColumn durata_Correzione;
        private DataGridViewTextBoxColumn numFileCorrezione;
        private DataGridViewTextBoxColumn numCorrezioneUtenza;
        private DataGridViewTextBoxColumn FileLungo;
        private DataGridViewTextBoxColumn colData_Correzione;
        private DataGridViewTextBoxColumn colFileOriginale_Correzione;
        private DataGridViewTextBoxColumn durataOriginale_Correzione;
        private DataGridViewTextBoxColumn colStato_Correzione;
        private DataGridViewTextBoxColumn numFile_Correzione;
        private DataGridViewTextBoxColumn numFile_CorrezioneUtenza;
        private DataGridViewTextBoxColumn FileLungoCorrezione;
        private Label m_total_Duration;
        private Label m_total_Correction_Duration;
        private ContextMenuStrip m_menu_ListaDaScaricare;
        private ToolStripMenuItem m_menu_ScaricaTutti;
        private ToolStripSeparator m_menu_SeparatoreDaScaricare;
        private ToolStripMenuItem m_menu_ScaricaSelezionato;

        #endregion


        #region delegates

        public delegate void ConnectionClosedHandler();
        public delegate void ConnectionEstablishedHandler();
        public delegate void FileDownloadedCreateCwxHandler(long idBrogliaccio, string mp3fileName, string storePath, out string createdFile);
        /// <summary>
        /// Matches what the progress handlers pass on: the percentage and the worker's raw
        /// UserState text.
        /// </summary>
        public delegate void ProgressChangeHandler(int percentage, string infostring);
        public delegate void RequestAnnexOpenFile(string fullPathToOpen);
        /// <summary>
        /// The first argument is the descriptor's local path. The second is the audio's local path,
        /// or empty when the row has no audio.
        /// </summary>
        public delegate void RequestOpenFile(string fullPathToOpen, string mp3Connected);
        public delegate void StartGettingListHandler();
        public delegate void TransferHandler(string fileToDownloadedPath);

        #endregion


        //******************************************************
        #region public functions

        /// <summary>
        /// Costructor.
        /// </summary>
        public ClientConnect() {
            // Must run first, because it creates the label that the next lines fill.
            InitializeComponent();
            
            // Reads the stored settings only to show the operator name. No database connection is
            // opened here.
            DataForConnect connectData = DataForConnect.CreateFromPersonalData( specialName );

            this.m_lbl_NomeChiamante.Text = connectData.nome;
            // Because connectString is filled here, isConnected is already true right after
            // construction, before any connect has run.
            connectString = StringTable.cs(394838824);
            // The value is set on the settings object in memory only. Nothing in this control
            // calls Save.
            Properties.Settings.Default[StringTable.cs(394838943)] = connectString;
        }


        [Category("Pelvino")]
        [Description("Label Modulo.")]
        public string labelModuloInterno
        {
            get { return this.m_strModuloLabel; }
            set { this.m_strModuloLabel = value; }
        }

        [Description("Is Modulo Doc Client")]
        [Category("Pelvino")]
        public bool isDocClient
        {
            get { return this.m_IsDocClient; }
            set { this.m_IsDocClient = value; }
        }

        [Description("Mostra/nasconmde bottone settings.")]
        [Category("Pelvino")]
        public bool showSettingsButton
        {
            // Reads and writes the button's Visible flag directly, so this property has no backing
            // field of its own.
            get { return this.m_button_Settings.Visible; }
            set { this.m_button_Settings.Visible = value; }
        }

        [Description("Informa se il client è connesso.")]
        [Category("Pelvino")]
        public bool isConnected
        {
            // True whenever the connection string is not empty. This does not show that a login
            // succeeded.
            get { return connectString != string.Empty; }
        }

        [Description("Legge ID dell'utente.")]
        [Category("Pelvino")]
        public long userID
        {
            // Stays -1 until a connect finds exactly one matching operator, and goes back to -1
            // after a refused login.
            get { return connectUserID; }
        }

        public DataForConnect getDataForConnect()
        {
            // Each call builds a new object from the stored settings for specialName.
            return DataForConnect.CreateFromPersonalData(this.specialName);
        }

        public string specialName
        {
            // Null is turned into the empty string, so CreateFromPersonalData never receives null
            // from this property.
            get { return string.IsNullOrEmpty(this.m_specialName)? 
                               string.Empty: 
                               this.m_specialName; }
            set { this.m_specialName = value; }
        }

        public void setDataForConnect(
            string nome,
            string password,
            string defaultDirectory,
            string indirizzo,
            string ftp_addressAndPort)
        {
            // The current settings are loaded first, so any fields of the object not set below
            // keep their stored values when Store writes them back.
            DataForConnect _data = DataForConnect.CreateFromPersonalData(this.specialName);
            _data.nome = nome;
            _data.password = password;
            _data.defaultDirectory = defaultDirectory;
            _data.indirizzo = indirizzo;
            _data.ftp_addressAndPort = ftp_addressAndPort;
            _data.Store();
        }

        /// <summary>
        /// Cancels only the first busy worker, in the order check, download, upload.
        /// </summary>
        public void AbortCurrentOperation()
        {
            // Only one worker is cancelled per call. A second call reaches the next busy worker.
            if (bwCheck.IsBusy)
            {
                // CancelAsync only raises CancellationPending. m_backgroundWorkerStart never tests
                // it, so a running fill goes on to its end and its completion handler sees no
                // cancel.
                bwCheck.CancelAsync();
            }
            else if (bwGetFromServer.IsBusy)
            {
                bwGetFromServer.CancelAsync();
            }
            else if (bwSendToServer.IsBusy)
            {
                bwSendToServer.CancelAsync();
            }
        }

        public void ResetProgressBar()
        {
            // Only the value changes. A Marquee style set by a refresh stays in place until that
            // refresh completes.
            this.m_progress.Value = 0;
        }

        public void AggiornaLista()
        {
            // Goes through the refresh button's handler, which only starts the list load and shows
            // the not-connected message when connectString is empty.
            m_button_GetFiles_Click(this, null);
        }

        #endregion




        //******************************************************
        #region private functions


        #region Settings
        private void m_button_Settings_Click(object sender, System.EventArgs e)
        {
            // The dialog is modal, so the name label below is read only after the dialog closes,
            // and it shows whatever the dialog stored.
            FomrSettings f_settings = new FomrSettings(this.specialName);
            f_settings.ShowDialog( this );
            DataForConnect _data = DataForConnect.CreateFromPersonalData(this.specialName);
            this.m_lbl_NomeChiamante.Text = _data.nome;
        }
        #endregion



        #region Connect / Disconnect
        /// <summary>
        /// Builds the connection string, checks that the name and password match exactly one
        /// operator, and loads the status tables into both datasets. The log session and the button
        /// states are set only when a connection handler is subscribed.
        /// </summary>
        private void m_button_Connect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor is reset in finally, whichever way the try ends.
                this.Cursor = Cursors.WaitCursor;

                DataForConnect connectData = DataForConnect.CreateFromPersonalData(this.specialName);
                // The format string and its four fixed arguments come from the string table. Only
                // the server address comes from the stored settings.
                this.connectString = string.Format(
                    StringTable.cs(394838997),
                    connectData.indirizzo,
                    StringTable.cs(394838560),
                    StringTable.cs(394838544),
                    StringTable.cs(394838653),
                    StringTable.cs(394838637));

                // A separate adapter, pointed at the new connection string, returns the operators
                // whose name and password match the stored ones.
                DataSet1.OPERATOREESTERODataTable operatoreTable = new DataSet1TableAdapters.OPERATOREESTEROTableAdapter
                    {
                        Connection = { ConnectionString = this.connectString }
                    }
                    .GetDataByNomePassword(connectData.nome, connectData.password);
                // Zero matches and duplicate matches are both refused, and the user ID is reset to
                // -1.
                if (operatoreTable == null || operatoreTable.Count < 1)
                {
                    MessageBox.Show(this, StringTable.cs(394838626));
                    this.m_pbLogo.Image = ImageResources.logo_gray;
                    connectUserID = -1;
                    return;
                }
                if (operatoreTable.Count > 1)
                {
                    MessageBox.Show(this, StringTable.cs(394838592));
                    this.m_pbLogo.Image = ImageResources.logo_gray;
                    connectUserID = -1;
                    return;
                }

                // The logo turns green as soon as exactly one operator matches, before the status
                // tables load. An exception later in the try turns it gray again in the catch.
                this.m_pbLogo.Image = ImageResources.logo_green;

                connectUserID = operatoreTable[0].ID_OPERATORE;

                // From here on, the list adapter and the table adapter manager share one
                // connection object.
                this.aDocUploadTableAdapter.Connection.ConnectionString = this.connectString;
                this.tableAdapterManager.Connection = this.aDocUploadTableAdapter.Connection;
                DataSet1TableAdapters.STATOTableAdapter statoTableAdapter = 
                    new DataSet1TableAdapters.STATOTableAdapter(){
                        Connection = { ConnectionString = this.connectString }};
                // The same status rows are loaded into both datasets, because each grid binds to
                // its own dataset.
                statoTableAdapter.Fill(this.DataSet1.STATO);
                statoTableAdapter.Fill(this.DataSet1_Correzione.STATO);
                if (OnClientConnected != null)
                {
                    OnClientConnected();
                    // m_startConnessione needs connectUserID from above, and it runs only after
                    // the host has been told of the connection.
                    m_startConnessione();

                    m_button_Connect.Enabled = false;
                    m_btnBDisconet.Enabled = true;
                    m_button_GetFiles.Enabled = true;
                }
            }
            catch
            {
                // After an exception, the buttons show the control as disconnected. connectString
                // keeps its new value, though, so isConnected stays true, and connectUserID may
                // keep its new value as well.
                this.Cursor = Cursors.Default;
                m_button_Connect.Enabled = true;
                m_btnBDisconet.Enabled = false;
                m_button_GetFiles.Enabled = false;
                this.m_pbLogo.Image = ImageResources.logo_gray;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            
            // The list refresh runs after an exception too. The early returns above skip it.
            AggiornaLista();
        }

        /// <summary>
        /// Opens the login record and starts idle timing. On failure loginLogId stays -1, so later
        /// pause logging is skipped.
        /// </summary>
        private void m_startConnessione()
        {
            try
            {
                // The log helper uses the same connection string as the lists.
                LogLoginHelper logHelper = new LogLoginHelper(connectString);

                // DataLogout is left null. m_endConnessione(true) fills it later through
                // UpdateLogLoginout.
                loginLogId = logHelper.CreateLogLoginout(
                    new LogLoginout()
                    {
                        DataLogin = DateTime.Now,
                        DataLogout = null,
                        FkUtente = connectUserID
                    });

                // Idle time is measured from the moment of login.
                m_startInattivita = DateTime.Now;
            }
            catch (Exception)
            {
            }
        }
        
        private void m_endConnessione()
        {
            // The parameterless overload is the full logout: it closes the login record and
            // records any pending pause.
            m_endConnessione(true);
        }

        /// <summary>
        /// Ends an idle stretch without closing the login, so only the pause is recorded.
        /// </summary>
        public void SegnaStopInattivita()
        {
            m_endConnessione(false);
        }

        /// <summary>
        /// Closes the login record when setTime is true. In either case, if more than
        /// m_iNumMinutiInattivita minutes passed since m_startInattivita, it writes a pause record.
        /// With 15 minutes, 20 minutes idle gives 1200 s, which is over 900 s, so a 1200 s pause is
        /// logged. The idle start then resets to now. It does nothing before a login record exists,
        /// and database errors are swallowed.
        /// </summary>
        private void m_endConnessione(bool setTime)
        {
            try
            {
                if (loginLogId > 0)
                {
                    // Logout time and pause end share this one value, so the two records agree.
                    DateTime endTime = DateTime.Now;

                    LogLoginHelper logHelper = new LogLoginHelper(connectString);
                    if (setTime)
                    {
                        // loginLogId is not cleared afterwards, so a later call with true updates
                        // the same record again.
                        logHelper.UpdateLogLoginout(loginLogId, endTime);
                    }

                    TimeSpan inattivitaTimeSpan = endTime - m_startInattivita;
                    if (inattivitaTimeSpan.TotalSeconds > m_iNumMinutiInattivita * 60)
                    {
                        LogPause pausa = new LogPause();
                        // The cast truncates to whole seconds. For example, 1200.7 s is stored as
                        // 1200.
                        pausa.DeltaTime = (long)inattivitaTimeSpan.TotalSeconds;
                        pausa.FkLogLoginout = loginLogId;
                        pausa.OraInizioInattivita = m_startInattivita;
                        pausa.OraFineInattivita = endTime;

                        logHelper.CreateLogPause(pausa);
                    }

                    m_startInattivita = DateTime.Now;
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void m_btnBDisconet_Click(object sender, System.EventArgs e)
        {
            // The button and the public Disconnetti share one path.
            Disconnetti();
        }

        /// <summary>
        /// The logout is written only when a closed handler is subscribed.
        /// </summary>
        public void Disconnetti()
        {
            // The logo and the cleared datasets change even when no host handler is subscribed.
            this.m_pbLogo.Image = ImageResources.logo_gray;
            // Clearing a dataset empties the grid bound to it through its binding source.
            this.DataSet1.Clear();
            this.DataSet1_Correzione.Clear();
            if (OnClientClosed != null)
            {
                OnClientClosed();
                // The host handler runs before the logout and pause records are written.
                m_endConnessione();
            }

            // The buttons are reset whether or not a handler exists. Connect, by contrast, enables
            // them only when a handler exists.
            m_button_Connect.Enabled = true;
            m_btnBDisconet.Enabled = false;
            m_button_GetFiles.Enabled = false;
        }

        #endregion


        private void m_button_Correzione_Click(object sender, EventArgs e)
        {
        }

        private void m_btn_StopAttivita_Click(object sender, EventArgs e)
        {
            // Cancels at most one worker per click, in the order that AbortCurrentOperation checks
            // them.
            AbortCurrentOperation();
        }


        #region Lista files da Scaricare/Correggere


        [Category("ChryAction")]
        [Description("Fires when Connected.")]
        public event ConnectionEstablishedHandler OnClientConnected;

        /// <summary>
        /// Uses the same parameterless delegate type as OnClientConnected.
        /// </summary>
        [Category("ChryAction")]
        [Description("Fires when connection closed.")]
        public event ConnectionEstablishedHandler OnClientClosed;

        /// <summary>
        /// Raised on the UI thread just before the refresh worker starts.
        /// </summary>
        [Category("ChryAction")]
        [Description("Fires when start getting list.")]
        public event StartGettingListHandler OnGettingListStarted;

        /// <summary>
        /// Receives the final status label text, not a file path.
        /// </summary>
        [Category("ChryAction")]
        [Description("Fires when data download finish.")]
        public event TransferHandler OnDownloadTerminated;

        /// <summary>
        /// Raised with an empty string before the FTP address check, so it fires even when the
        /// download stops immediately.
        /// </summary>
        [Category("ChryAction")]
        [Description("Fires when data download start.")]
        public event TransferHandler OnDownloadStart;

        [Category("ChryAction")]
        [Description("Fires when data upload finish.")]
        public event TransferHandler OnUploadTerminated;

        /// <summary>
        /// Raised with an empty string before the upload list is built, even when the list turns
        /// out to be empty.
        /// </summary>
        [Category("ChryAction")]
        [Description("Fires when data upload finish.")]
        public event TransferHandler OnUploadStart;

        /// <summary>
        /// Every progress handler raises it on the UI thread with the worker's raw UserState text.
        /// </summary>
        [Category("ChryAction")]
        [Description("Fires during download/upload for progress.")]
        public event ProgressChangeHandler OnProgressChange;

        [Category("ChryAction")]
        [Description("User ask to open a file.")]
        public event RequestOpenFile OnRequestOpenFile;

        [Category("ChryAction")]
        [Description("User ask to open a annex file.")]
        public event RequestAnnexOpenFile OnRequestAnnexOpenFile;

        private void m_button_GetFiles_Click(object sender, EventArgs e)
        {
            // Used by the button, AggiornaLista and both transfer completion handlers.
            this.m_startCaricamentolista();
        }

        private void m_menu_ScaricaCorrezione_Click(object sender, EventArgs e)
        {
            // true also queues the descriptors of the selected in-progress rows.
            this.m_startScaricamento( true );
        }

        private void m_menu_Scarica_Click(object sender, EventArgs e)
        {
            // false downloads audio and attachments only. The descriptors are still created or
            // refreshed locally.
            this.m_startScaricamento( false );
        }

        /// <summary>
        /// Downloads the selected in-progress rows; in correction their descriptors too.
        /// </summary>
        private void m_startScaricamento(bool isInCorrection)
        {
            // The in-progress tag makes the list come from the rows selected in m_lista, not from
            // the to-download table.
            List<string> toTransfer = m_creaListaDaScaricare(StringTable.cs(394838396), isInCorrection, -1);
            if (toTransfer.Count < 1)
            {
                MessageBox.Show(this, StringTable.cs(394839318), StringTable.cs(394840010));
                return;
            }

            // The buttons are disabled first. The download completion handler enables them again.
            this.m_DisableElementsListWhileCorrection( false );
            // RunWorkerAsync throws if the download worker is already busy.
            bwGetFromServer.RunWorkerAsync(toTransfer);
        }

        private void m_startCaricamentolista()
        {
            // Because the constructor fills connectString, this check passes even before any
            // login, while connectUserID is still -1.
            if (!this.isConnected)
            {
                MessageBox.Show(this, StringTable.cs(394838776), StringTable.cs(394838757));
                return;
            }

            if (OnGettingListStarted != null)
            {
                OnGettingListStarted();
            }

            // Marquee shows activity of unknown length while the fill runs. The completion handler
            // switches the bar back to Continuous.
            m_progress.Style = ProgressBarStyle.Marquee;
            m_progress.MarqueeAnimationSpeed = 400;

            // The grids stop reacting while the worker fills their tables on another thread. The
            // completion handler turns this back on and resets the bindings.
            this.aDocUploadBindingSource.RaiseListChangedEvents = false;
            this.aDocUploadBindingSource_Correzione.RaiseListChangedEvents = false;
            // RunWorkerAsync throws if a previous refresh is still running.
            bwCheck.RunWorkerAsync();
        }

        private void m_backgroundWorkerProgress(object sender, ProgressChangedEventArgs e)
        {
			// ProgressChanged runs on the UI thread, so the controls can be updated here.
			this.m_progress.Value = e.ProgressPercentage;
            if (e.UserState is string)
            {
                this.m_NomeFileScaricato.Text = (string)e.UserState;
            }

            if (this.OnProgressChange != null)
            {
                // The cast works for a string or null. bwCheck reports only strings.
                this.OnProgressChange(e.ProgressPercentage, (string)e.UserState);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It fills the to-download list and then the in-progress list
        /// for the connected user.
        /// </summary>
        private void m_backgroundWorkerStart(object sender, DoWorkEventArgs e)
        {
            // The short sleeps only space out the steps. Progress reaches 100 before the
            // in-progress fill, so the bar can read 100 while that list is still loading.
            System.Threading.Thread.Sleep(90);
            bwCheck.ReportProgress(50, StringTable.cs(394838744));

            System.Threading.Thread.Sleep(10);
            // Fills DataSet1 on the worker thread while its grid's binding events are muted.
            // ClearBeforeFill, set in the designer, empties the table first.
            this.aDocUploadTableAdapter.FillByIDOpNoScaricat(this.DataSet1.ELEMENTIPERSCARICARE, connectUserID);
            bwCheck.ReportProgress(100, StringTable.cs(394838744));

            System.Threading.Thread.Sleep(10);

            // The same adapter fills the in-progress table in the second dataset.
            this.aDocUploadTableAdapter.FillInCarico(this.DataSet1_Correzione.ELEMENTIPERSCARICARE, connectUserID);

            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Runs on the UI thread. Re-enabling the events and resetting the bindings makes the grids
        /// pick up the filled tables, and the duration labels are recomputed.
        /// </summary>
        private void m_backgroundWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            this.aDocUploadBindingSource.RaiseListChangedEvents = true;
            this.aDocUploadBindingSource_Correzione.RaiseListChangedEvents = true;

            // A fill exception ends up in e.Error, and it only changes the label text. No message
            // box is shown.
            if (!e.Cancelled && e.Error == null)
            {
                m_progress.Style = ProgressBarStyle.Continuous;
                m_progress.Value = 100;
                this.m_NomeFileScaricato.Text = StringTable.cs(394838335);
            }
            else
            {
                m_progress.Style = ProgressBarStyle.Continuous;
                m_progress.Value = 0;
                this.m_NomeFileScaricato.Text = StringTable.cs(394838304);
            }

            // With false, the bindings report a reset without a schema change, and each grid
            // reloads its rows from the filled table.
            this.aDocUploadBindingSource.ResetBindings( false );
            this.aDocUploadBindingSource_Correzione.ResetBindings( false );

            // The duration totals are recomputed after the grids hold the new rows.
            this.m_SelectChanged();
            this.m_Selected_Correction_Changed();
        }

        /// <summary>
        /// Builds the transfer list. Each entry is type tag + separator + relative path, ending
        /// either with the index marker and row index or with the "new empty descriptor" marker.
        /// vediCheAppOggettoEScompPath parses this exact layout, so both must change together.
        /// </summary>
        private List<string> m_creaListaDaScaricare(string fileType, bool isInCorrection, long idBrogliaccioSelected)
        {
            List<string> toDownloadFiles = new List<string>();

            // The to-download tag walks the whole table in DataSet1. iIndex is the row's position
            // in that table, and the download worker later uses it to index
            // DataSet1.ELEMENTIPERSCARICARE.
            if (fileType == StringTable.cs(394838277))
            {
                int iIndex = 0;

                foreach(DataSet1.ELEMENTIPERSCARICARERow row in this.DataSet1.ELEMENTIPERSCARICARE)
                {
                    // -1 selects every row. Otherwise only the row with that ID is added.
                    if (idBrogliaccioSelected == -1)
                    {
                        m_creaListaDaScaricareTryAdd(fileType, toDownloadFiles, iIndex, row);
                    }

                    if (row.ID_BROGLIACCIO == idBrogliaccioSelected)
                    {
                        m_creaListaDaScaricareTryAdd(fileType, toDownloadFiles, iIndex, row);
                    }

                    // iIndex advances for every row, added or not, so it stays equal to the row's
                    // index in the table.
                    iIndex++;
                }
            }

            else if (fileType == StringTable.cs(394838396))
            {
                // In the in-progress branch, i is the row's index in the in-progress table.
                foreach (DataGridViewRow rowSelected in this.m_lista.SelectedRows)
                {
                    // The DataRowView bound to each selected grid row gives the typed row behind
                    // it.
                    DataSet1.ELEMENTIPERSCARICARERow row =
                        (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)rowSelected.DataBoundItem).Row;
                    int i = this.DataSet1_Correzione.ELEMENTIPERSCARICARE.Rows.IndexOf(row);
                    // A row without audio adds nothing at all here, not even its descriptor or
                    // attachments.
                    if (!row.IsPATH_FILE_AUDIONull())
                    {
                        toDownloadFiles.Add(fileType + StringTable.cs(394838391) +
                                          convertFullPathToUploadPath(row.PATH_FILE_AUDIO) +
                                          StringTable.cs(394838383) + i.ToString());

                        // Only the file name, which a new descriptor stores as its audio
                        // reference.
                        string strFileAudioName = Path.GetFileName( GetFullPathFromUploadPath( row.PATH_FILE_AUDIO ) );

                        bool is_empty_cwx = false;
                        // A row without a document path gets a new local descriptor, and the path
                        // is written back into the row. Such descriptors are marked so the
                        // download step skips them.
                        if (row.IsPATH_FILE_DOCNull() || string.IsNullOrEmpty(row.PATH_FILE_DOC))
                        {
                            row.PATH_FILE_DOC =
                                SegnaXmlCwxScaricato(findPathFileNameCwx(row), row, strFileAudioName);
                            is_empty_cwx = true;
                        }
                        else
                        {
                            // Derived path, used for the existence check only. The list entries
                            // below use the stored PATH_FILE_DOC.
                            string fullPathToDownload = GetFullPathFromUploadPath(findPathFileNameCwx(row));
                            // An existing path whose local file is gone gets regenerated locally.
                            // It is still listed for download with its index.
                            if (!File.Exists(fullPathToDownload))
                            {
                                SegnaXmlCwxScaricato(findPathFileNameCwx(row), row, strFileAudioName);
                            }
                        }

                        // Without correction, the descriptor is still created or refreshed locally
                        // above, but it is not queued for download.
                        if (isInCorrection)
                        {
                            if (is_empty_cwx)
                            {
                                toDownloadFiles.Add(fileType + StringTable.cs(394838391) +
                                          convertFullPathToUploadPath(row.PATH_FILE_DOC) +
                                          StringTable.cs(394838369));
                            }
                            else
                            {
                                toDownloadFiles.Add(fileType + StringTable.cs(394838391) +
                                              convertFullPathToUploadPath(row.PATH_FILE_DOC) +
                                              StringTable.cs(394838383) + i.ToString());
                            }
                        }

                        // Both attachments carry the same in-progress index as the audio entry.
                        if (!row.IsPATH_FILE_ALLEGATONull() && !string.IsNullOrEmpty(row.PATH_FILE_ALLEGATO))
                        {
                            toDownloadFiles.Add(fileType + StringTable.cs(394838391) +
                                              convertFullPathToUploadPath(row.PATH_FILE_ALLEGATO) +
                                              StringTable.cs(394838383) + i.ToString());
                        }

                        if (!row.IsALLEGATO_UTENZANull() && !string.IsNullOrEmpty(row.ALLEGATO_UTENZA))
                        {
                            toDownloadFiles.Add(fileType + StringTable.cs(394838391) +
                                              convertFullPathToUploadPath(row.ALLEGATO_UTENZA) +
                                              StringTable.cs(394838383) + i.ToString());
                        }
                    }
                }
            }
            
            return toDownloadFiles;
        }

        /// <summary>
        /// Adds the audio, descriptor, attachment and user attachment entries of one row to the
        /// list, all carrying index j. An audio path with invalid path characters is not added, and
        /// a warning is shown instead. The descriptor is still listed.
        /// </summary>
        private void m_creaListaDaScaricareTryAdd(
            string fileType,
            List<string> toDownloadFiles,
            int j,
            DataSet1.ELEMENTIPERSCARICARERow row)
        {
            // Stays empty when the row has no audio, so a new descriptor then gets no audio
            // element.
            string defaultCwx = string.Empty;

            // 1) downloadEntry = mp3 file
            if (!row.IsPATH_FILE_AUDIONull() && !string.IsNullOrEmpty(row.PATH_FILE_AUDIO))
            {
                string downloadEntry =
                    fileType +
                    StringTable.cs(394838391) +
                    convertFullPathToUploadPath(row.PATH_FILE_AUDIO) +
                    StringTable.cs(394838383) + j.ToString();

                // Taken before the validity check, so a new descriptor names the audio file even
                // when the audio entry is rejected.
                defaultCwx = Path.GetFileName( GetFullPathFromUploadPath( row.PATH_FILE_AUDIO ) );

                // The whole entry, including its tag and markers, is tested for invalid path
                // characters.
                if (downloadEntry.IndexOfAny(Path.GetInvalidPathChars()) > -1)
                {
                    MessageBox.Show(this,
                        StringTable.cs(394838363) +
                        Environment.NewLine +
                        row.PATH_FILE_AUDIO,
                        StringTable.cs(394838430),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                else
                    toDownloadFiles.Add(downloadEntry);
            }

            // 2) downloadEntry = cwx file
            bool is_empty_cwx = false;
            // Unlike the in-progress branch, an existing descriptor path is not checked on disk
            // here.
            if (row.IsPATH_FILE_DOCNull() || string.IsNullOrEmpty(row.PATH_FILE_DOC))
            {
                row.PATH_FILE_DOC = SegnaXmlCwxScaricato(findPathFileNameCwx(row), row, defaultCwx);
                is_empty_cwx = true;
            }

            // An empty-descriptor entry tells the download worker to skip fetching, so the file
            // just created locally is not overwritten.
            if (is_empty_cwx)
            {
                toDownloadFiles.Add(fileType +
                              StringTable.cs(394838391) +
                              convertFullPathToUploadPath(row.PATH_FILE_DOC) +
                              StringTable.cs(394838369));
            }
            else
            {
                toDownloadFiles.Add(fileType +
                              StringTable.cs(394838391) +
                              convertFullPathToUploadPath(row.PATH_FILE_DOC) +
                              StringTable.cs(394838383) + j.ToString());
            }

            // 3) downloadEntry = file allegato
            if (!row.IsPATH_FILE_ALLEGATONull() && !string.IsNullOrEmpty(row.PATH_FILE_ALLEGATO))
            {
                toDownloadFiles.Add(fileType + StringTable.cs(394838391) + 
                    convertFullPathToUploadPath(row.PATH_FILE_ALLEGATO) + StringTable.cs(394838383) + 
                    j.ToString());
            }

            // An attachment present on the row is queued even when its audio entry was rejected.
            if (!row.IsALLEGATO_UTENZANull() && !string.IsNullOrEmpty(row.ALLEGATO_UTENZA))
            {
                toDownloadFiles.Add(fileType + StringTable.cs(394838391) + 
                    convertFullPathToUploadPath(row.ALLEGATO_UTENZA) + StringTable.cs(394838383) + j.ToString());
            }
        }


        /// <summary>
        /// Writes a fresh descriptor XML for a row at the given relative path and creates the
        /// folder if needed. It always returns the path it was given, even when writing failed; the
        /// failure is only shown in a message box.
        /// </summary>
        private string SegnaXmlCwxScaricato(
            string xmlPathCompleta,
            DataSet1.ELEMENTIPERSCARICARERow row,
            string fileMp3Name)
        {
            // Declared outside the try so the catch can close a half-written file.
            XmlTextWriter w = null;
            string strFullPathCwxFile = GetFullPathFromUploadPath(xmlPathCompleta);
            string strFullPathDir = Path.GetDirectoryName(strFullPathCwxFile);
            try
            {
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(strFullPathDir))
                {
                    Directory.CreateDirectory(strFullPathDir);
                }
                // With a null encoding, XmlTextWriter writes UTF-8 and leaves out the encoding
                // declaration.
                w = new XmlTextWriter(strFullPathCwxFile, null);
                w.Formatting = System.Xml.Formatting.Indented;
                w.Indentation = 5;
                w.WriteStartDocument();

                w.WriteComment(StringTable.cs(394838405));

                w.WriteStartElement(StringTable.cs(394838486), StringTable.cs(394838079));

                {
                    // The audio element is written only when there is an audio file name. Its
                    // child name gets the suffix 1.
                    if (fileMp3Name != null && fileMp3Name.Length > 0)
                    {
                        w.WriteStartElement(StringTable.cs(394838065));

                        w.WriteElementString(StringTable.cs(394838044) + "1", fileMp3Name);
                        
                        w.WriteEndElement();
                    }

                    w.WriteStartElement(StringTable.cs(394838036));

                    // The date is written in the invariant culture with a format from the string
                    // table. m_signCdeAsInCorrection reads it back with ParseExact and the same
                    // format.
                    if (!row.IsDATANull())
                    {
                        w.WriteAttributeString(StringTable.cs(394838022),
                            row.DATA.ToString(StringTable.cs(394838139),
                            CultureInfo.InvariantCulture));
                    }

                    // ID and PROGR are always written. NUMERO and RIT are written without a null
                    // check, so a null in those columns throws and lands in the catch below.
                    w.WriteAttributeString(StringTable.cs(394838109),
                        row.ID_BROGLIACCIO.ToString());
                    w.WriteAttributeString(StringTable.cs(394838089),
                        row.PROGR.ToString());
                    
                    if (!row.IsVERSONull())
                    {
                        // VERSO is stored as one of two string-table values.
                        // m_signCdeAsInCorrection maps them back to true and false.
                        w.WriteAttributeString(StringTable.cs(394838203), 
                            row.VERSO? 
                              StringTable.cs(394838186) :
                              StringTable.cs(394838194));
                    }

                    if (!row.IsCHIAMATO_ANTENull())
                    {
                        w.WriteAttributeString(StringTable.cs(394838178), row.CHIAMATO_ANTE);
                    }

                    if (!row.IsUTENTENull())
                    {
                        w.WriteAttributeString(StringTable.cs(394838156), row.UTENTE);
                    }

                    if (!row.IsINTERLOCUTORENull())
                    {
                        w.WriteAttributeString(StringTable.cs(394838147), row.INTERLOCUTORE);
                    }

                    w.WriteAttributeString(StringTable.cs(394838255), row.NUMERO);

                    if (!row.IsIDENTIFICATIVONull())
                    {
                        w.WriteAttributeString(StringTable.cs(394838228), row.IDENTIFICATIVO);
                    }

                    w.WriteAttributeString(StringTable.cs(394838216), row.RIT);

                    if (!row.IsRG_TRIBNull())
                    {
                        w.WriteAttributeString(StringTable.cs(394838210), row.RG_TRIB);
                    }

                    if (!row.IsRG_NRNull())
                    {
                        w.WriteAttributeString(StringTable.cs(394839857), row.RG_NR);
                    }

                    if (!row.IsDURATA_SECNull())
                    {
                        // Duration is written as plain integer text.
                        w.WriteAttributeString(StringTable.cs(394839850), row.DURATA_SEC.ToString());
                    }

                    if (!row.IsFK_TIPO_TELEFONATANull())
                    {
                        // Written as a number. After upload it is read back with int.Parse, and a
                        // missing or bad value falls back to 2.
                        w.WriteAttributeString(StringTable.cs(394839829), row.FK_TIPO_TELEFONATA.ToString());
                    }

                    w.WriteEndElement();


                    // The notes element is always present, and it is empty when NOTE is null.
                    w.WriteStartElement(StringTable.cs(394839822));

                    if (!row.IsNOTENull())
                    {
                        // Notes are written as text, escaped, as the rewrite after download does.
                        w.WriteString(row.NOTE);
                    }

                    w.WriteEndElement();


                }
                w.WriteEndDocument();
                // Closing here flushes the descriptor to disk before the optional document file is
                // created.
                w.Close();

                // Lo scaricamento del file doc mi comporta la creazione del .chr
                if (this.m_IsDocClient)
                {
                    // The document file sits beside the descriptor with only its extension
                    // changed. An existing one is never overwritten.
                    string strFullChr = Path.ChangeExtension(strFullPathCwxFile, 
                        StringTable.cs(394839811));
                    if (!File.Exists( strFullChr ))
                    {
                        // Saves an empty rich-text document in Doc format.
                        DevExpress.XtraRichEdit.RichEditDocumentServer server = 
                            new DevExpress.XtraRichEdit.RichEditDocumentServer();
                        server.SaveDocument( strFullChr, DevExpress.XtraRichEdit.DocumentFormat.Doc );
                        server.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Closing releases the file handle. The partly written file stays on disk.
                if (w != null)
                {
                    w.Close();
                }
                // The message shows the relative path and the full exception text.
                MessageBox.Show(this, 
                    StringTable.cs(394839924) +
                    xmlPathCompleta +
                    StringTable.cs(394839981) +
                    ex.ToString(), StringTable.cs(394839972),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Callers store this value in PATH_FILE_DOC whether or not the write succeeded.
            return xmlPathCompleta;
        }

        /// <summary>
        /// Builds the descriptor path from the folder of the first present file (audio, then
        /// document, then attachment) plus PROGR. With none of them present it returns an empty
        /// string.
        /// </summary>
        private string findPathFileNameCwx(DataSet1.ELEMENTIPERSCARICARERow row)
        {
            string defaultCwx = string.Empty;
            try
            {
                if (!row.IsPATH_FILE_AUDIONull() && !string.IsNullOrEmpty(row.PATH_FILE_AUDIO))
                {
                    // The folder of the audio path, then a string-table separator, PROGR and the
                    // descriptor extension. The same extension marks descriptor entries in the
                    // download worker.
                    defaultCwx = Path.GetDirectoryName(row.PATH_FILE_AUDIO) + StringTable.cs(394839955) +
                        row.PROGR.ToString() + StringTable.cs(394839941);
                }
                else if (!row.IsPATH_FILE_DOCNull() && !string.IsNullOrEmpty(row.PATH_FILE_DOC))
                {
                    defaultCwx = Path.GetDirectoryName(row.PATH_FILE_DOC) + StringTable.cs(394839955) +
                        row.PROGR.ToString() + StringTable.cs(394839941);
                }
                else if (!row.IsPATH_FILE_ALLEGATONull() && !string.IsNullOrEmpty(row.PATH_FILE_ALLEGATO))
                {
                    defaultCwx = Path.GetDirectoryName(row.PATH_FILE_ALLEGATO) + StringTable.cs(394839955) +
                        row.PROGR.ToString() + StringTable.cs(394839941);
                }
            }
            catch (Exception ex)
            {
                // An error such as invalid path characters is only shown, and the value built so
                // far, usually empty, is returned.
                MessageBox.Show(ex.ToString());
            }

            return defaultCwx;
        }

        /// <summary>
        /// Turns a stored server-side path into a local path under the default directory's parent.
        /// Slashes become backslashes, a path containing the drive marker loses its first two
        /// characters, and one leading separator is dropped before prefixing. Null input returns
        /// null.
        /// </summary>
        private string GetFullPathFromUploadPath(string fullPathToCreate)
        {
            if (fullPathToCreate == null)
            {
                return null;
            }

            // Settings are read on every call, so a change made in the settings dialog takes
            // effect at once.
            DataForConnect _data = DataForConnect.CreateFromPersonalData(this.specialName);

            string temp = fullPathToCreate;
            // Stored paths may use either separator. Backslashes are used from here on.
            temp = temp.Replace('/', '\\');
            _data.defaultDirectory = _data.getDefaultDirectoryParent().Replace('/', '\\');

            // The marker is searched for anywhere in the path, yet the cut always removes the
            // first two characters.
            if (temp.Contains(StringTable.cs(394840062)))
            {
                temp = temp.Substring(2);
            }

            if (temp.StartsWith(StringTable.cs(394840054)))
            {
                return _data.getDefaultDirectoryParent() + temp.Substring(1);
            }
            else
            {
                return _data.getDefaultDirectoryParent() + temp;
            }
        }

        /// <summary>
        /// Inverse of GetFullPathFromUploadPath. A path under the default directory's parent keeps
        /// the parent's last character as its first character. For example, with parent "C:\Data\",
        /// "C:\Data\a\b.mp3" becomes "\a\b.mp3". Other paths are returned unchanged.
        /// </summary>
        private string convertFullPathToUploadPath(string fullPath)
        {
            DataForConnect _data = DataForConnect.CreateFromPersonalData(this.specialName);
            // Null and empty both give the empty string.
            if (string.IsNullOrEmpty(fullPath))
            {
                return string.Empty;
            }
            else if (fullPath.StartsWith(_data.getDefaultDirectoryParent()))
            {
                // Keeping the parent's last character means the result starts with a separator
                // when the parent ends with one.
                return fullPath.Substring(
                    _data.getDefaultDirectoryParent().Length - 1);
            }
            else
            {
                return fullPath;
            }
        }

        private void m_backgroundWorkerUploadSingoloStarter(object sender, EventArgs e)
        {
            try
            {
                // Raised before the list is checked, so the host is notified even when nothing is
                // sent.
                if (OnUploadStart != null)
                {
                    OnUploadStart(string.Empty);
                }

                // The list is built on the UI thread from the grid. The worker only receives the
                // paths.
                List<string> toTransfer = m_creaListaCdeDaInviare();
                if (toTransfer.Count < 1)
                {
                    MessageBox.Show(this, StringTable.cs(394840046), StringTable.cs(394840010));
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The upload completion handler enables this button again.
                    this.m_button_CorrectSelected.Enabled = false;
                    bwSendToServer.RunWorkerAsync(toTransfer);
                }
                // Returning from inside the try still runs finally, so the cursor goes back to
                // default right after the worker starts, not when it ends.
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Upload worker. It walks every row of the in-progress grid, not the list order, and
        /// uploads the descriptor whose PATH_FILE_DOC appears in the argument list. i is the grid
        /// row index sent with progress so the UI can move to that row, and z is the position in
        /// the list, used for "n of total".
        /// </summary>
        private void m_backgroundWorkerUploadSingolo(object sender, DoWorkEventArgs e)
        {
            // Cleared at the start so the completion handler reports only errors from this run.
            this.exceptionOnTransfer = null;

            ChryFTPClient ftpClient = null;
            try
            {
                DataForConnect connectData = DataForConnect.CreateFromPersonalData(this.specialName);
                // The FTP setting may be "host" plus separator plus "port". int.Parse throws on a
                // non-numeric port, and that exception stops the worker with its message in
                // exceptionOnTransfer.
                if (connectData.ftp_addressAndPort.Contains(StringTable.cs(394840062)))
                {
                    // Same host and port split as in the download worker.
                    int iPosPunti = connectData.ftp_addressAndPort.IndexOf(StringTable.cs(394840062));
                    string strHost = connectData.ftp_addressAndPort.Substring(0, iPosPunti);
                    int iPort = int.Parse(connectData.ftp_addressAndPort.Substring(iPosPunti + 1));
                    ftpClient = new ChryFTPClient(strHost, iPort, m_ftpUser, m_ftpPassword);
                }
                else
                {
                    ftpClient = new ChryFTPClient(
                        connectData.ftp_addressAndPort.Trim(),
                        m_ftpUser,
                        m_ftpPassword);
                }

                // Connect is followed by a polling wait, checked every 50 ms.
                ftpClient.Connect();
                // Waits until the client reports a connection. There is no timeout, so the worker
                // blocks while the server cannot be reached.
                while (!ftpClient.IsConnected)
                {
                    System.Threading.Thread.Sleep(50);
                }

	            // Paths in the order the UI built them. Position z in this list gives the "n of
	            // total" numbers.
	            List<string> toUploadMessages = (List<string>) e.Argument;

                int i = 0;
                // Reads the grid's rows on the worker thread.
                foreach (DataGridViewRow rowSelected in this.m_lista.Rows)
                {
                    DataSet1.ELEMENTIPERSCARICARERow row = (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)rowSelected.DataBoundItem).Row;

                    int z = -1;
                    // Matching is by the PATH_FILE_DOC text. Two rows with the same path both
                    // match the first position in the list.
                    if (!toUploadMessages.Contains(row.PATH_FILE_DOC))
                    {
                        i++;
                        continue;
                    }

                    // The same list position can come up for several grid rows when their paths
                    // match, so the "n of total" numbers then repeat.
                    z = toUploadMessages.IndexOf(row.PATH_FILE_DOC);

                    // Interrotto dall'utente
                    if (bwSendToServer.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    // The stored path is turned into a local path under the default directory's
                    // parent. The FTP target keeps the stored path as it is.
                    string fullPath =
                        GetFullPathFromUploadPath(toUploadMessages[z]);
                    string uploadPath = 
                        toUploadMessages[z];
                    // A listed descriptor that is missing on disk is skipped without any progress
                    // report.
                    if (File.Exists(fullPath))
                    {
                        // MakeDir errors are ignored because the folder usually already exists on
                        // the server.
                        try
                        {
                            // Creazione della directory
                            ftpClient.MakeDir(Path.GetDirectoryName(uploadPath));
                        }
                        catch
                        {
                        }

                        bool canGoWithUpload = true;
                        // The document client first merges the edited document into the
                        // descriptor. If that fails, or the document is missing or empty, the row
                        // is skipped without an upload.
                        if (m_IsDocClient)
                        {
                            canGoWithUpload = m_apriSeCèCWX(fullPath);
                        }

                        if (canGoWithUpload)
                        {
                            ftpClient.OpenUpload(fullPath, uploadPath, false);
                            DateTime tempo_inizio_trasferimento = DateTime.Now;
                            bool interrotto = false;
                            // DoUpload is called repeatedly until BytesTotal reaches FileSize. A
                            // negative return ends the loop as interrupted.
                            do
                            {
                                // Interrotto dall'utente
                                if (bwSendToServer.CancellationPending
                                    || ftpClient.DoUpload() < 0)
                                {
                                    interrotto = true;
                                    break;
                                }

                                if (ftpClient.FileSize > 0)
                                {
                                    // Same percent formula as the download, for example 300 of
                                    // 1200 bytes gives 25.
                                    double res = 
                                        100.0d * ftpClient.BytesTotal / ftpClient.FileSize;
                                    
                                    TimeSpan spanFine = DateTime.Now - tempo_inizio_trasferimento;
                                    // Average speed since the transfer began, in KB/s. For
                                    // example, 1024000 bytes after 4 s gives 250.
                                    double speedInKB = ftpClient.BytesTotal / 1024.0d / spanFine.TotalSeconds; 

                                    // The message starts with the grid row index i, which
                                    // m_progressValueChangedCorrezione splits off at '$' to move
                                    // the current cell to the row being sent.
                                    bwSendToServer.ReportProgress((int)res,
                                        i + StringTable.cs(394839605) +
                                        (z + 1) +
                                        StringTable.cs(394839595) +
                                        toUploadMessages.Count +
                                        StringTable.cs(394839587) + 
                                        Path.GetFileName(toUploadMessages[z]) + 
                                        StringTable.cs(394839573) +
                                        speedInKB.ToString(StringTable.cs(394838186)) +
                                        StringTable.cs(394839567));
                                }
                            } while (ftpClient.BytesTotal < ftpClient.FileSize);

                            // The database status changes only after the whole file was sent. A
                            // cancelled or failed transfer leaves the row's state untouched.
                            if (!interrotto)
                            {
                                ftpClient.CloseDownload();
                            
                                // Runs on the worker thread and writes to the database through the
                                // shared adapter.
                                this.m_signCdeAsInCorrection(row);
                            }

                            // A short transfer raises an exception. That ends the whole batch, so
                            // the later rows are not sent.
                            if (ftpClient.BytesTotal >= ftpClient.FileSize)
                            {
                                // The end-of-file report carries only the file name, so the
                                // progress handler shows it without moving the cell.
                                bwSendToServer.ReportProgress(100,
                                    Path.GetFileNameWithoutExtension(toUploadMessages[z]));
                            }
                            else
                            {
                                throw new Exception(StringTable.cs(394839676) + toUploadMessages[z]);
                            }
                        }
                    }

                    // i advances for every grid row, matched or not, so it stays equal to the grid
                    // row index.
                    i++;
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept. The completion handler shows it in a message box.
                this.exceptionOnTransfer = ex.Message;
            }
            finally
            {
                if (ftpClient != null)
                {
                    try
                    {
                        // Disconnect errors are ignored so they cannot replace the transfer error.
                        ftpClient.Disconnect();
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Returns true only if the sibling document file exists, has text, and was merged into the
        /// descriptor. A missing or empty document blocks the upload of that descriptor.
        /// </summary>
        private static bool m_apriSeCèCWX(string file)
        {
            // This initial value is overwritten on every path below.
            bool canGoWithUpload = true;

            // The same sibling path that SegnaXmlCwxScaricato creates in document mode.
            string possibileChr = Path.ChangeExtension(file, StringTable.cs(394839811));
            // A hidden control is created to load the document. CreateControl is needed before
            // Load can work on an unshown control.
            TXTextControl.TextControl localTXTControl =
                new TXTextControl.TextControl();
            localTXTControl.CreateControl();
            // The control is never shown. WebLayout is set before Load.
            localTXTControl.ViewMode = TXTextControl.ViewMode.WebLayout;
            if (File.Exists(possibileChr))
            {
                localTXTControl.Load(possibileChr,
                    TXTextControl.StreamType.WordprocessingML);
                if (localTXTControl.Text.Length > 0)
                {
                    canGoWithUpload =
                        XInfoNet.ClassUtility.InsertNewDocInCwx(file, localTXTControl);
                }
                else
                {
                    canGoWithUpload = false;
                }
            }
            else
            {
                canGoWithUpload = false;
            }

            // The hidden control is created for each call and disposed before the method returns.
            localTXTControl.Dispose();
            return canGoWithUpload;
        }

        /// <summary>
        /// After upload, the descriptor's fields are read back from the local file and written to
        /// the database, then the item's status is advanced. Every failure is swallowed, so a
        /// broken descriptor leaves the database as it was.
        /// </summary>
        private void m_signCdeAsInCorrection(DataSet1.ELEMENTIPERSCARICARERow row)
        {
            // Stays empty unless the descriptor has a state element. Empty selects the FK_STATO
            // branch of the status rule below.
            string statoCwx = string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                string fileCdeNameToCheck =
                    GetFullPathFromUploadPath( row.PATH_FILE_DOC );
                // The descriptor was uploaded from this same local path, so these are the values
                // that were just sent.
                doc.Load(fileCdeNameToCheck);

                XmlNodeList list_brogliaccio = doc.GetElementsByTagName(StringTable.cs(394838036));
                // Without the data element, no fields are written, but the status step below still
                // runs.
                if (list_brogliaccio.Count > 0)
                {
                    // A missing date or direction is passed to the database as null. The text
                    // fields default to empty strings.
                    DateTime? data = null;
                    bool? verso = null;
                    string chiamatoAnte = string.Empty;
                    string utente = string.Empty;
                    string interlocutore = string.Empty;
                    // Call type 2 is the default used when the descriptor has no parseable value.
                    long? tipoTelefonata = 2;
                    string note = string.Empty;
                    string valore;

                    // Each attribute sits in its own try, so a missing or malformed attribute
                    // leaves only that field at its default.
                    try
                    {
                        valore = list_brogliaccio[0].Attributes[StringTable.cs(394838022)].Value;
                        // The date format must match the one SegnaXmlCwxScaricato and
                        // m_riscriviCwx write, or the date stays null.
                        data = DateTime.ParseExact(valore, StringTable.cs(394838139), CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                    }
                    try
                    {
                        valore = list_brogliaccio[0].Attributes[StringTable.cs(394838203)].Value;
                        // Any value other than the two known ones leaves direction null.
                        if (valore == StringTable.cs(394838186))
                        {
                            verso = true;
                        }
                        else if (valore == StringTable.cs(394838194))
                        {
                            verso = false;
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        chiamatoAnte = list_brogliaccio[0].Attributes[StringTable.cs(394838178)].Value;
                    }
                    catch
                    {
                    }
                    try
                    {
                        utente = list_brogliaccio[0].Attributes[StringTable.cs(394838156)].Value;
                    }
                    catch
                    {
                    }
                    try
                    {
                        interlocutore = list_brogliaccio[0].Attributes[StringTable.cs(394838147)].Value;
                    }
                    catch
                    {
                    }
                    try
                    {
                        valore = list_brogliaccio[0].Attributes[StringTable.cs(394839829)].Value;
                        // A missing or non-integer value keeps the default of 2.
                        tipoTelefonata = int.Parse(valore);
                    }
                    catch
                    {
                    }

                    XmlNodeList list_note = doc.GetElementsByTagName(StringTable.cs(394839822));
                    if (list_note != null && list_note.Count > 0)
                    {
                        // InnerText joins all text below the element, unescaping the escaped
                        // notes.
                        string testoNote = list_note[0].InnerText;
                        if (testoNote != null)
                        {
                            note = testoNote;
                        }
                    }

                    XmlNodeList list_stato = doc.GetElementsByTagName(StringTable.cs(394839652));
                    if (list_stato != null && list_stato.Count > 0)
                    {
                        string testoStato = list_stato[0].InnerText;
                        if (testoStato != null)
                        {
                            // Lower-cased before the comparisons below, so the state values in the
                            // string table must be lower case to match.
                            statoCwx = testoStato.ToLower();
                        }
                    }

                    // The argument order must match the adapter query: date, direction, called
                    // party, interlocutor, call type, user, notes, ID.
                    aDocUploadTableAdapter.UpdateCampiNelCWX(
                        data, verso, chiamatoAnte, interlocutore, tipoTelefonata, utente, note, row.ID_BROGLIACCIO);
                }

                // Status rule: a descriptor state that matches the first known value, or any
                // unknown value, gives 4; the two review values give 6 and 7. With no state in the
                // file, rows below 4 move to 4 and the rest to 6.
                int nuovoStato = 0;
                if (!string.IsNullOrEmpty(statoCwx.Trim()))
                {
                    if (statoCwx == StringTable.cs(394839629))
                    {
                        nuovoStato = 4;
                    }
                    else if (statoCwx == StringTable.cs(394839740))
                    {
                        nuovoStato = 6;
                    }
                    else if (statoCwx == StringTable.cs(394839726))
                    {
                        nuovoStato = 7;
                    }
                    else
                    {
                        nuovoStato = 4;
                    }
                }
                else if (row.FK_STATO < 4)
                {
                    // For example, with no state in the file, FK_STATO 3 gives 4, while FK_STATO 5
                    // gives 6.
                    nuovoStato = 4;
                }
                else
                {
                    nuovoStato = 6;
                }

                // Both resume values default to 0 and stay 0 when their element is missing or is
                // not an integer.
                int ora_trascrizione_ripresa = 0;
                int ora_scadenza_ripresa = 0;

                XmlNodeList list_ora_t_r =
                    doc.GetElementsByTagName(
                        StringTable.cs(394839704));
                if (list_ora_t_r != null && list_ora_t_r.Count > 0)
                {
                    try
                    {
                        ora_trascrizione_ripresa = int.Parse(list_ora_t_r[0].InnerText);
                    }
                    catch
                    {
                    }
                }

                XmlNodeList list_ora_s_r =
                    doc.GetElementsByTagName(
                        StringTable.cs(394839680));
                if (list_ora_s_r != null && list_ora_s_r.Count > 0)
                {
                    try
                    {
                        ora_scadenza_ripresa = int.Parse(list_ora_s_r[0].InnerText);
                    }
                    catch
                    {
                    }
                }

                // Only status 4 stores the document path and the resume times. The other statuses
                // record only the check time.
                if (nuovoStato == 4)
                {
                    // Also stores PATH_FILE_DOC, so the path derived in the RowsAdded handler for
                    // rows that had none is saved to the database here.
                    aDocUploadTableAdapter.UpdateUploadDataTrascritto(
                        nuovoStato,
                        row.PATH_FILE_DOC,
                        ora_trascrizione_ripresa,
                        ora_scadenza_ripresa,
                        DateTime.Now,
                        row.ID_BROGLIACCIO);
                }
                else
                {
                    // Status 6 and 7 record only the check time, with the current local clock.
                    aDocUploadTableAdapter.UpdateUploadDataControllato(
                        nuovoStato,
                        DateTime.Now,
                        row.ID_BROGLIACCIO);
                }
            }
            catch
            {
            }
        }

        #region Ritorno correzione

        /// <summary>
        /// The document client sends every row. The other client sends only rows whose Tag was set
        /// when the grid rows were added, that is descriptors whose state marks them ready.
        /// </summary>
        private List<string> m_creaListaCdeDaInviare()
        {
            List<string> elements = new List<string>();

            // Walks all rows, not the selection. The row order sets the list order, and so the "n
            // of total" numbers during upload.
            foreach (DataGridViewRow rowSelected in this.m_lista.Rows)
            {
                if (this.m_IsDocClient)
                {
                    DataSet1.ELEMENTIPERSCARICARERow row =
                    (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)rowSelected.DataBoundItem).Row;

                    elements.Add(row.PATH_FILE_DOC);
                }
                else
                {
                    // m_lista_DataRowsAdded sets Tag to 1 for a transcribed descriptor while
                    // FK_STATO is below 4, and for the two review states.
                    if (rowSelected.Tag != null)
                    {
                        DataSet1.ELEMENTIPERSCARICARERow row =
                    (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)rowSelected.DataBoundItem).Row;

                        elements.Add(row.PATH_FILE_DOC);
                    }
                }
            }

            return elements;
        }

        /// <summary>
        /// UserState is "rowIndex$text". When it contains '$', the grid's current cell moves to
        /// that row, so the index must be a valid row of m_lista.
        /// </summary>
        private void m_progressValueChangedCorrezione(object sender, ProgressChangedEventArgs e)
        {
            this.m_progress.Value = e.ProgressPercentage;

            // For example, UserState "3$abc" shows "abc" and moves the current cell to row 3. Only
            // the second part is shown, so a further '$' in the text cuts it short.
            string[] s = e.UserState.ToString().Split(new Char[] { '$' });
            if (s.Length >= 2)
            {
                this.m_NomeFileScaricato.Text = s[1];

                // int.Parse throws if the first part is not a number, and the exception is raised
                // on the UI thread.
                int index = int.Parse(s[0]);

                // 1) mi devo spostare alla cella giusta
                this.m_lista.CurrentCell = this.m_lista.Rows[index].Cells[0];
            }
            else
            {
                this.m_NomeFileScaricato.Text = e.UserState.ToString();
            }

            if (this.OnProgressChange != null)
            {
                this.OnProgressChange(e.ProgressPercentage, (string)e.UserState);
            }
        }

        private void m_backgroundWorkerUploadSingoloTerminated(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.exceptionOnTransfer != null)
            {
                MessageBox.Show(this, this.exceptionOnTransfer, StringTable.cs(394838757));
            }
            // A run that ended in a caught exception is not marked cancelled, so it also takes
            // this branch after its error message.
            if (!e.Cancelled)
            {
                this.m_progress.Value = 100;
                this.m_NomeFileScaricato.Text = StringTable.cs(394839791);
            }
            else
            {
                this.m_NomeFileScaricato.Text = StringTable.cs(394839764);
            }

            m_button_CorrectSelected.Enabled = true;
            // Reloads both lists so the new states and colours show.
            m_button_GetFiles_Click(null, null);

            if (OnUploadTerminated != null)
            {
                // Receives the final status text.
                OnUploadTerminated(this.m_NomeFileScaricato.Text);
            }

            this.Cursor = Cursors.Default;
        }

        #endregion



        /// <summary>
        /// Enables or disables the list menu and every button except the stop button, including
        /// buttons inside the split panels. The stop button stays usable so a running transfer can
        /// be aborted.
        /// </summary>
        private void m_DisableElementsListWhileCorrection(bool enabled)
        {
            // Only m_menu_Lista is toggled. The to-download grid's context menu stays enabled.
            this.m_menu_Lista.Enabled = enabled;
            foreach (Control cControl in this.Controls)
            {
                if (cControl is Button)
                {
                    if (cControl != this.m_btn_StopAttivita)
                    {
                        cControl.Enabled = enabled;
                    }
                }
                else if (cControl is SplitContainer)
                {
                    // Goes two levels down: the split container's panels, then their direct
                    // children.
                    foreach (var oControl in cControl.Controls)
                    {
                        foreach (Control innerControol in ((Control)oControl).Controls)
                        {
                            if (innerControol is Button)
                            {
                                // Inside the panels there is no exception for the stop button,
                                // because it sits directly on the control.
                                innerControol.Enabled = enabled;
                            }
                        }
                    }
                }
            }
        }

        #endregion


        #region Scarica files selezionati nella lista

        /// <summary>
        /// Only the first selected row that has audio is downloaded. With none, -1 makes every row
        /// download.
        /// </summary>
        private void m_menu_ScaricaSelezionato_Click(object sender, EventArgs e)
        {
            long idBrogliaccioSelected = -1;
            // Scans m_lista_Correzione, the grid bound to DataSet1, in row order.
            foreach (DataGridViewRow rowSelected in this.m_lista_Correzione.Rows)
            {
                DataSet1.ELEMENTIPERSCARICARERow row =
                    (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)rowSelected.DataBoundItem).Row;
                if (!row.IsPATH_FILE_AUDIONull() && rowSelected.Selected)
                {
                    idBrogliaccioSelected = row.ID_BROGLIACCIO;
                    break;
                }
            }

            // Raised before the FTP address check, as in m_startGetSingolo.
            if (OnDownloadStart != null)
            {
                OnDownloadStart(string.Empty);
            }

            if ( string.IsNullOrEmpty( DataForConnect.CreateFromPersonalData( 
                                                  this.specialName).ftp_addressAndPort))
            {
                MessageBox.Show(this, StringTable.cs(394839357), StringTable.cs(394838757));
                return;
            }

            // With the to-download tag, the list comes from DataSet1's table, keeping only the
            // chosen ID, or every row when no row was chosen.
            List<string> toDownload = m_creaListaDaScaricare(StringTable.cs(394838277), true, idBrogliaccioSelected);
            if (toDownload.Count < 1)
            {
                MessageBox.Show(this, StringTable.cs(394839318), StringTable.cs(394840010));
                return;
            }

            // The buttons and the list menu stay disabled until the download completion handler
            // runs.
            m_DisableElementsListWhileCorrection(false);
            bwGetFromServer.RunWorkerAsync(toDownload);
        }

        private void m_backgroundWorkerGetSingoloStarter(object sender, EventArgs e)
        {
            // The button and the menu item start the same full download.
            this.m_startGetSingolo();
        }

        private void m_menu_ScaricaTutti_Click(object sender, EventArgs e)
        {
            this.m_startGetSingolo();
        }

        private void m_startGetSingolo()
        {
            if (OnDownloadStart != null)
            {
                OnDownloadStart(string.Empty);
            }

            if ( string.IsNullOrEmpty( DataForConnect.CreateFromPersonalData( 
                                                  this.specialName).ftp_addressAndPort))
            {
                MessageBox.Show(
                    this, 
                    StringTable.cs(394839357),
                    StringTable.cs(394838757));
                return;
            }

            // -1 queues every row of the to-download table.
            List<string> toDownload =
                m_creaListaDaScaricare(StringTable.cs(394838277), true, -1);
            if (toDownload.Count < 1)
            {
                MessageBox.Show(this, StringTable.cs(394839318), StringTable.cs(394840010));
                return;
            }

            m_DisableElementsListWhileCorrection(false);

            bwGetFromServer.RunWorkerAsync(toDownload);
        }

        private void m_backgroundWorkerGetSingolo(object sender, DoWorkEventArgs e)
        {
            // Cleared at the start so the completion handler reports only errors from this run.
            this.exceptionOnTransfer = null;
            ChryFTPClient ftpClient = null;
            try
            {
                DataForConnect connectData = DataForConnect.CreateFromPersonalData(this.specialName);
                // Same host and port split as in the upload worker. A non-numeric port ends the
                // run with the parse error.
                if (connectData.ftp_addressAndPort.Contains(StringTable.cs(394840062)))
                {
                    int iPosPunti = connectData.ftp_addressAndPort.IndexOf(StringTable.cs(394840062));
                    string strHost = connectData.ftp_addressAndPort.Substring(0, iPosPunti);
                    int iPort = int.Parse(connectData.ftp_addressAndPort.Substring(iPosPunti + 1));
                    ftpClient = new ChryFTPClient(
                        strHost,
                        iPort,
                        m_ftpUser,
                        m_ftpPassword);
                }
                else
                {
                    ftpClient = new ChryFTPClient(
                        connectData.ftp_addressAndPort.Trim(),
                        m_ftpUser,
                        m_ftpPassword);
                }

                ftpClient.Connect();
                // Same polling wait as in the upload, without a timeout.
                while (!ftpClient.IsConnected)
                {
                    System.Threading.Thread.Sleep(50);
                }

                List<string> toDownloadMessages =
                    (List<string>)e.Argument;

                // Entries run in list order. For each row, this is audio, then descriptor, then
                // attachments, as m_creaListaDaScaricareTryAdd added them.
                for (int i = 0; i < toDownloadMessages.Count; i++)
                {
                    // Interrotto dall'utente
                    if (bwGetFromServer.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    string strAppoggioStatoElemento;
                    int dataRowIndex;
                    // Returns an empty path for an empty-descriptor entry. Otherwise it returns
                    // the path and the index that was saved when the list was built.
                    string fileNameToDownload =
                        this.vediCheAppOggettoEScompPath( 
                        toDownloadMessages[i], out dataRowIndex, out strAppoggioStatoElemento);
                    // Keeps the original row index so the right dataset row can still be found for
                    // descriptor rewriting. dataRowIndex itself may be reset to -1 just below.
                    int originalRowIndex = dataRowIndex;
                    // For entries whose tag is not the download-list tag, the index is hidden from
                    // the progress report. The progress handler then skips moving the current
                    // cell, because that index does not refer to rows of the download grid.
                    if ( strAppoggioStatoElemento != StringTable.cs(394838277))
                    {
                        dataRowIndex = -1;
                    }

                    // An empty path means the entry carried the "new empty descriptor" marker.
                    // That file exists only locally and is never fetched.
                    if (fileNameToDownload != string.Empty &&
                        this.vedeSeFaScaricaFGiusta(
                            ftpClient, connectData,
                            fileNameToDownload,
                            toDownloadMessages.Count, i,
                            dataRowIndex))
                    {
                        // The row is marked as downloaded only on the non-descriptor file with a
                        // valid index. Marking it once per row keeps the status update from
                        // repeating for each attached file.
                        if (!fileNameToDownload.EndsWith(StringTable.cs(394839941)) &&
                            dataRowIndex >= 0 &&
                            strAppoggioStatoElemento == StringTable.cs(394838277))
                        {
                            // Uses the table position saved when the list was built. The row's
                            // FK_STATO picks which status query runs.
                            this.m_segnaCdeAsScaricato(
                                this.DataSet1.ELEMENTIPERSCARICARE[dataRowIndex]);
                        }

                        // After a descriptor is downloaded, the copy on disk is rewritten with the
                        // current database fields. The database row wins over what the server file
                        // held.
                        if (fileNameToDownload.EndsWith(StringTable.cs(394839941)))
                        {
                            // Rebuilds the local path in the same way the download did. Null means
                            // the path resolved outside the base folder.
                            string cwxPath = m_combinaInCartella(
                                connectData.getDefaultDirectoryParent(),
                                fileNameToDownload.Substring(1));

                            if (cwxPath == null)
                            {
                                throw new Exception(StringTable.cs(394839363) + fileNameToDownload);
                            }

                            // The tag decides which dataset the saved index points into: the
                            // download list or the in-progress list.
                            if (strAppoggioStatoElemento == StringTable.cs(394838277))
                            {
                                this.m_riscriviCwx(cwxPath,
                                    this.DataSet1.ELEMENTIPERSCARICARE[originalRowIndex]);
                            }
                            else
                            {
                                this.m_riscriviCwx(cwxPath,
                                    this.DataSet1_Correzione.ELEMENTIPERSCARICARE[originalRowIndex]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one file's failure, ends the loop, so the later entries
                // are not downloaded.
                this.exceptionOnTransfer = ex.Message;
            }
            finally
            {
                if (ftpClient != null)
                {
                    try
                    {
                        ftpClient.Disconnect();
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the downloaded descriptor with the row's current fields, creating the data
        /// element or the notes element if missing. Notes go in as plain text here, as at creation.
        /// Load or save failures are swallowed, leaving the file as downloaded.
        /// </summary>
        private void m_riscriviCwx(string cwxPath, DataSet1.ELEMENTIPERSCARICARERow row)
        {
            try
            {
                // A descriptor that cannot be loaded leaves this method at once through the outer
                // catch, without saving.
                XmlDocument cwxDoc = new XmlDocument();
                cwxDoc.Load( cwxPath);
                try
                {
                    XmlElement elemento = null;
                    try
                    {
                        // The XmlNodeList indexer returns null when the list is empty, so a
                        // missing element reaches the create branch below.
                        elemento = (XmlElement)cwxDoc.GetElementsByTagName(
                            StringTable.cs(394838036))[0];
                    }
                    catch
                    {
                        elemento = null;
                    }
                    if (elemento == null)
                    {
                        // The new element has no namespace and is appended to the root.
                        elemento =
                            (XmlElement)cwxDoc.CreateNode(XmlNodeType.Element,
                            StringTable.cs(394838036), null);
                        cwxDoc.DocumentElement.AppendChild(elemento);
                    }

                    if (!row.IsDATANull())
                    {
                        string strTryDaDataOra = row.DATA.ToString(
                                StringTable.cs(394838139),
                                CultureInfo.InvariantCulture);
                        elemento.SetAttribute(
                            StringTable.cs(394838022),
                            strTryDaDataOra);
                    }
                    // Date, ID and PROGR use the same formats as SegnaXmlCwxScaricato, so the two
                    // writers produce matching attributes.
                    elemento.SetAttribute(
                        StringTable.cs(394838109), 
                        row.ID_BROGLIACCIO.ToString());
                    elemento.SetAttribute(
                        StringTable.cs(394838089), 
                        row.PROGR.ToString());
                    if (!row.IsVERSONull())
                    {
                        elemento.SetAttribute(
                            StringTable.cs(394838203),
                            row.VERSO ? StringTable.cs(394838186) : StringTable.cs(394838194));
                    }
                    if (!row.IsCHIAMATO_ANTENull())
                    {
                        elemento.SetAttribute(
                            StringTable.cs(394838178),
                            row.CHIAMATO_ANTE);
                    }
                    if (!row.IsUTENTENull())
                    {
                        elemento.SetAttribute(
                            StringTable.cs(394838156),
                        row.UTENTE);
                    }
                    if (!row.IsINTERLOCUTORENull())
                    {
                        elemento.SetAttribute(
                            StringTable.cs(394838147),
                            row.INTERLOCUTORE);
                    }
                    // FK_TIPO_TELEFONATA is read without a null check. A null throws, and the
                    // inner catch then skips the notes update while the save still happens.
                    elemento.SetAttribute(
                        StringTable.cs(394839829),
                        row.FK_TIPO_TELEFONATA.ToString());

                    // Reused for the notes element. The first element's attributes are already set
                    // on the document.
                    elemento = null;
                    try
                    {
                        elemento =
                            (XmlElement)cwxDoc.GetElementsByTagName(
                                StringTable.cs(394839822))[0];
                    }
                    catch
                    {
                        elemento = null;
                    }
                    if (elemento == null)
                    {
                        elemento =
                            (XmlElement)cwxDoc.CreateNode(XmlNodeType.Element,
                            StringTable.cs(394839822), null);
                        cwxDoc.DocumentElement.AppendChild(elemento);
                    }
                    // Setting InnerText replaces any text the server copy held, and a null NOTE
                    // empties it.
                    if (!row.IsNOTENull())
                    {
                        elemento.InnerText =
                            row.NOTE;
                    }
                    else
                    {
                        elemento.InnerText = string.Empty;
                    }
                }
                catch
                {
                }

                // Saved even when the inner try stopped early, so attributes set before the error
                // are kept.
                cwxDoc.Save(cwxPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Splits one entry of the transfer list into its parts. The first two characters are the
        /// element-type tag, returned in fileType, and one more character after them is skipped. If
        /// the rest contains the "new empty descriptor" marker, nothing is downloaded: the method
        /// returns an empty path and rowIndex = -1. If the rest contains the index marker, the text before
        /// it is the path and the text after it is the row index in rowIndex. Otherwise the whole
        /// remainder is the path and rowIndex = -1. The code takes the index marker to be exactly three
        /// characters long.
        /// </summary>
        private string vediCheAppOggettoEScompPath(string fullPath, out int rowIndex, out string fileType)
        {
            // The tag is the first two characters, so every tag passed to m_creaListaDaScaricare
            // must be exactly two characters, followed by a one-character separator.
            fileType = fullPath.Substring(0,2);
            fullPath = fullPath.Substring(3);
            // The empty-descriptor marker is tested first, so it wins over the index marker.
            if (fullPath.Contains(StringTable.cs(394838369)))
            {
                rowIndex = -1;
                return string.Empty;
            }

            if (fullPath.Contains(StringTable.cs(394838383)))
            {
                // The split happens at the first index marker. For example, a remainder of path
                // plus marker plus "7" gives that path and rowIndex 7.
                int iSecondoPos = fullPath.IndexOf(StringTable.cs(394838383));
                string strPath = fullPath.Substring(0, iSecondoPos);
                string strIndex = fullPath.Substring(iSecondoPos + 3);
                // int.Parse throws if the suffix is not a number. That exception ends the whole
                // download run and goes through exceptionOnTransfer.
                rowIndex = int.Parse(strIndex);
                return strPath;
            }
            rowIndex = -1;
            return fullPath;
        }

        /// <summary>
        /// Downloads one file into the local working folder below the default directory's parent.
        /// It returns true only when the whole file arrived, and false when the server reports size
        /// 0 or the size cannot be read. On any failure it deletes the partial local file and
        /// rethrows, so a half-written file is never left behind.
        /// </summary>
        private bool vedeSeFaScaricaFGiusta(ChryFTPClient ftpClient, DataForConnect connectData,
            string fileFullPathDownload, int filesToDownload, int currentIndex, int progressIndex)
        {
            bool scaricatoConSuccesso = false;
            string fullPathToDownload = null;
            try
            {
                // A leading separator is added so the Substring(1) below always strips exactly one
                // character before combining.
                if (!fileFullPathDownload.StartsWith(StringTable.cs(394840054)))
                {
                    // Stored paths from convertFullPathToUploadPath usually already start with the
                    // separator, and this adds one only when they do not.
                    fileFullPathDownload = StringTable.cs(394840054) + fileFullPathDownload;
                }

                // Null means the path resolved outside the base folder, and the throw below then
                // aborts the file.
                string combinedPath = m_combinaInCartella(
                    connectData.getDefaultDirectoryParent(),
                    fileFullPathDownload.Substring(1));
                if (combinedPath == null)
                {
                    throw new Exception(
                        StringTable.cs(394839363) + fileFullPathDownload);
                }

                fullPathToDownload = combinedPath;

                // Creates the whole local folder chain before the download writes into it.
                if (!Directory.Exists(
                        Path.GetDirectoryName(fullPathToDownload)))
                {
                    Directory.CreateDirectory(
                        Path.GetDirectoryName(fullPathToDownload));
                }

		        // The FTP server path uses forward slashes, while the local path keeps
		        // backslashes.
		        fileFullPathDownload = 
			        fileFullPathDownload.Replace('\\', '/');

                // An existing local file with this extension is copied to a timestamped name in
                // the parent folder before it is overwritten. This keeps the operator's earlier
                // work.
                if (File.Exists(fullPathToDownload)
                    && fullPathToDownload.EndsWith(StringTable.cs(394839410)))
                {
                    // The backup name is the file name, a string-table separator and the current
                    // time in a string-table format. It goes into the default directory's parent,
                    // not beside the original.
                    string pathdest = Path.GetFileName(fullPathToDownload);
                    pathdest = pathdest + StringTable.cs(394839396) + DateTime.Now.ToString(StringTable.cs(394839391));
                    string newFilePath = Path.Combine(connectData.getDefaultDirectoryParent(), pathdest);
                    // File.Copy does not overwrite here, so an existing backup with the same name
                    // makes it throw.
                    File.Copy(fullPathToDownload, newFilePath);
                }

                long serverSize = 0L;
                try
                {
                    // A failed size query counts as size 0, so the file is skipped quietly instead
                    // of aborting the batch.
                    serverSize = ftpClient.GetFileSize(fileFullPathDownload);
                }
                catch (Exception)
                {
                    serverSize = 0;
                }

                // Size 0 skips the file and returns false, so the caller neither marks the row nor
                // rewrites a descriptor.
                if (serverSize > 0)
                {
                    ftpClient.OpenDownload(fileFullPathDownload, fullPathToDownload, false);

                    DateTime tempo_inizio_trasferimento = DateTime.Now;
                    do
                    {
                        // Interrotto dall'utente
                        if (bwGetFromServer.CancellationPending
                            || ftpClient.DoDownload() < 0)
                        {
                            // A cancel while a file is transferring leaves BytesTotal short. The
                            // size check below turns that into an exception, so the run ends with
                            // an error message rather than as cancelled.
                            break;
                        }

                        if (ftpClient.FileSize > 0)
                        {
                            // Progress in percent of bytes received. For example, 512000 of
                            // 2048000 bytes gives 25.
                            double res =
                                100.0d * ftpClient.BytesTotal / ftpClient.FileSize;
                            
                            TimeSpan spanFine = 
                                DateTime.Now - tempo_inizio_trasferimento;
                            // Average speed since the transfer began, in KB/s. For example, 512000
                            // bytes after 2 s gives 250.
                            double speedInKB = 
                                ftpClient.BytesTotal / 1024.0d / spanFine.TotalSeconds;

                            // Report text is "rowIndex" + separator + "n" + ... + "total" + file
                            // name + speed. The progress handler splits on '$' and reads the row
                            // index from the first part, so the index must stay first.
                            bwGetFromServer.ReportProgress((int)res,
                                progressIndex.ToString() + 
                                StringTable.cs(394839605) +
                                (currentIndex + 1).ToString() +
                                StringTable.cs(394839595) +
                                filesToDownload.ToString() +
                                StringTable.cs(394839587) +
                                Path.GetFileName( 
                                    fileFullPathDownload ) +
                                StringTable.cs(394839573) + 
                                speedInKB.ToString(StringTable.cs(394838186)) + 
                                StringTable.cs(394839567));
                        }

                    } while (ftpClient.BytesTotal < ftpClient.FileSize);

                    // Runs on both normal end and cancel. The size check below then decides
                    // between success and an exception.
                    ftpClient.CloseDownload();

                    if (ftpClient.BytesTotal >= ftpClient.FileSize)
                    {
                        scaricatoConSuccesso = true;
                        // The end-of-file report carries no row index, so the progress handler
                        // shows only the name.
                        bwGetFromServer.ReportProgress(100,
                            Path.GetFileNameWithoutExtension(fileFullPathDownload));
                    }
                    else
                    {
                        throw new Exception(
                            StringTable.cs(394839363) + fileFullPathDownload);
                    }
                }
            }
            catch (Exception _e)
            {
                try
                {
                    if (fullPathToDownload != null)
                    {
                        // Delete errors are ignored so the original exception still reaches the
                        // caller.
                        File.Delete(fullPathToDownload);
                    }
                }
                catch
                {
                }

                // Rethrowing the caught object resets its stack trace. Only the message is kept,
                // in exceptionOnTransfer.
                throw _e ;
            }
            return scaricatoConSuccesso;
        }

        /// <summary>
        /// Joins a relative path onto a base folder and returns it only if the fully resolved
        /// result still lies inside that base; otherwise it returns null. An empty base counts as
        /// the current directory. For example, base "C:\Work" and relative "a\b.cwx" give
        /// "C:\Work\a\b.cwx", but "..\x.cwx" resolves outside the base and yields null. Callers
        /// treat null as an error and throw.
        /// </summary>
        private static string m_combinaInCartella(string basePath, string relativePath)
        {
            // Path.Combine returns relativePath alone when it is rooted. The check below then
            // rejects it unless it lies under the base.
            string combined = Path.Combine(basePath, relativePath);
            // The base is resolved to an absolute path so the prefix test compares like with like.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            // The trailing separator makes the prefix test match whole folder names, so "C:\Work"
            // does not accept "C:\Work2\file".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }

            string full = Path.GetFullPath(combined);
            // The comparison ignores case because Windows paths are case-insensitive. GetFullPath
            // collapses any ".." segments before the test, so a relative path cannot climb out
            // unnoticed.
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // This returns the combined path as built, not the normalised one, so callers get the
            // same text they would get from Path.Combine.
            return combined;
        }

        /// <summary>
        /// The status update depends on FK_STATO: below 4 it is the first download, otherwise the
        /// download for checking.
        /// </summary>
        private void m_segnaCdeAsScaricato(DataSet1.ELEMENTIPERSCARICARERow row)
        {
            if (row.FK_STATO < 4)
            {
                // Both queries take only the row ID, and the status they set is decided in the
                // database.
                aDocUploadTableAdapter.UpdateQuerySetScaricato(row.ID_BROGLIACCIO);
            }
            else
            {
                this.aDocUploadTableAdapter.UpdateQuerySetScaricatoControllo(row.ID_BROGLIACCIO);
            }
        }

        /// <summary>
        /// Same format as the upload handler. A negative index, used for entries of the other list,
        /// leaves the current cell where it is.
        /// </summary>
        private void m_backgroundWorkerGetSingoloProgress(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. The percentage comes from the worker.
            this.m_progress.Value = e.ProgressPercentage;

            string[] s = e.UserState.ToString().Split(new Char[] { '$' });
            if (s.Length >= 2)
            {
                this.m_NomeFileScaricato.Text = s[1];

                // The first part is the progress index passed to vedeSeFaScaricaFGiusta, which is
                // -1 for entries of the in-progress list.
                int index = int.Parse(s[0]);

                if (index >= 0)
                {
                    // 1) mi devo spostare alla cella giusta
                    this.m_lista_Correzione.CurrentCell = this.m_lista_Correzione.Rows[index].Cells[0];
                }
            }
            else
            {
                this.m_NomeFileScaricato.Text = e.UserState.ToString();
            }


            if (this.OnProgressChange != null)
            {
                this.OnProgressChange(e.ProgressPercentage, (string)e.UserState);
            }
        }

        /// <summary>
        /// Re-enables the lists, reports any error saved by the worker, then reloads the lists so
        /// the new states show.
        /// </summary>
        private void m_backgroundWorkerGetSingoloTerminated(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs first, so the buttons and the menu are usable again before any message box
            // appears.
            m_DisableElementsListWhileCorrection(true);

            if (this.exceptionOnTransfer != null)
            {
                // Form.ActiveForm is null when the application is not active, and the message box
                // then has no owner.
                MessageBox.Show(
                    Form.ActiveForm,
                    StringTable.cs(394839461) + this.exceptionOnTransfer, StringTable.cs(394838757));
            }
            if (!e.Cancelled)
            {
                this.m_progress.Value = 100;
                this.m_NomeFileScaricato.Text = StringTable.cs(394839436);
            }
            else
            {
                this.m_NomeFileScaricato.Text = StringTable.cs(394839543);
            }

            // The split-panel buttons were already re-enabled by the call above.
            m_button_GetSelected.Enabled = true;
            // The reload also runs after a cancel or an error.
            m_button_GetFiles_Click(null, null);
            
            // Receives the final status label text.
            if (OnDownloadTerminated != null)
            {
                OnDownloadTerminated(this.m_NomeFileScaricato.Text);
            }
        }

        #endregion




        #region Lista

        /// <summary>
        /// Removes the assignment of each selected row, with the query chosen by FK_STATO as on
        /// download. The lists reload only if something was selected.
        /// </summary>
        private void m_menu_TogliAssegnazione_Click(object sender, EventArgs e)
        {
            // Counts the handled rows so the reload is skipped when nothing was selected.
            int iCount = 0;
            foreach (DataGridViewRow rowSelected in this.m_lista.SelectedRows)
            {
                DataSet1.ELEMENTIPERSCARICARERow row =
                    (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)rowSelected.DataBoundItem).Row;
                if (row.FK_STATO < 4)
                {
                    aDocUploadTableAdapter.TogliAssegnazione(row.ID_BROGLIACCIO);
                }
                else
                {
                    aDocUploadTableAdapter.TogliAssegnazioneControllo(row.ID_BROGLIACCIO);
                }
                // Each row is updated in the database at once. A failure throws out of the loop
                // before the reload.
                iCount++;
            }

            if (iCount > 0)
            {
                AggiornaLista();
            }
        }

        private void ClientConnect_Load(object sender, EventArgs e)
        {
            DataForConnect dataForConnect = DataForConnect.CreateFromPersonalData( this.specialName );

            this.m_lbl_NomeChiamante.Text = dataForConnect.nome;
            this.labelModulo.Text = this.m_strModuloLabel;
        }

        /// <summary>
        /// An empty DataError handler stops the grid from showing its default error dialog for bad
        /// cell values.
        /// </summary>
        private void m_lista_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Same as the other grid: bad cell values are ignored without a dialog.
        /// </summary>
        private void m_lista_Correzione_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void m_Ascolta_Click(object sender, EventArgs e)
        {
            // Nothing happens without a host handler or without a selected row.
            if (this.OnRequestAnnexOpenFile != null)
            {
                if (m_lista.SelectedRows != null &&
                    m_lista.SelectedRows.Count > 0)
                {
                    // Only the first selected row is used.
                    DataSet1.ELEMENTIPERSCARICARERow row =
                        (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)m_lista.SelectedRows[0].DataBoundItem).Row;

                    if (!row.IsPATH_FILE_ALLEGATONull()
                        && !string.IsNullOrEmpty(
                            row.PATH_FILE_ALLEGATO))
                    {
                        string fileAllegato =
                            GetFullPathFromUploadPath(
                                row.PATH_FILE_ALLEGATO);
                        // The stored path is first turned into a local path, so the attachment
                        // must already be downloaded.
                        if (File.Exists(fileAllegato))
                        {
                            this.OnRequestAnnexOpenFile(
                                fileAllegato);
                        }
                        else
                        {
                            MessageBox.Show(this,
                                StringTable.cs(394839177),
                                StringTable.cs(394839197),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this,
                            StringTable.cs(394839283),
                            StringTable.cs(394839197),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void m_AscoltaDaUtenza_Click(object sender, EventArgs e)
        {
            // Same flow as m_Ascolta_Click, but with the user attachment column and its own
            // message for a row without one.
            if (this.OnRequestAnnexOpenFile != null)
            {
                if (m_lista.SelectedRows != null &&
                    m_lista.SelectedRows.Count > 0)
                {
                    DataSet1.ELEMENTIPERSCARICARERow row =
                        (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)m_lista.SelectedRows[0].DataBoundItem).Row;

                    if (!row.IsALLEGATO_UTENZANull()
                        && !string.IsNullOrEmpty(
                            row.ALLEGATO_UTENZA))
                    {
                        string fileAllegato =
                            GetFullPathFromUploadPath(
                                row.ALLEGATO_UTENZA);
                        if (File.Exists(fileAllegato))
                        {
                            this.OnRequestAnnexOpenFile(
                                fileAllegato);
                        }
                        else
                        {
                            MessageBox.Show(this,
                                StringTable.cs(394839177),
                                StringTable.cs(394839197),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this,
                            StringTable.cs(394840876),
                            StringTable.cs(394839197),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Formats seconds as minutes and seconds. For example, "125" gives 2.0833 minutes, so 2
        /// minutes and 5 seconds. Null, empty or non-numeric input returns the fixed placeholder or
        /// 0 minutes.
        /// </summary>
        private string getTempoString(string value)
        {
            // Null and empty both return the same string-table placeholder.
            if (value == null)
            {
                return StringTable.cs(394840945);
            }

            if (value.Length < 1)
            {
                return StringTable.cs(394840945);
            }

            double toPrevView;

            // TryParse uses the current culture, like the double.ToString calls that produce the
            // callers' input, so the round trip parses.
            if (double.TryParse(value, out toPrevView))
            {
                toPrevView = toPrevView / 60.0d;
            }
            else
            {
                toPrevView = 0;
            }

            // For example, 125 seconds gives 2.0833 minutes, and Floor gives 2.
            double minutes = Math.Floor(toPrevView);
            // The seconds are computed back from the fraction, so they can carry rounding error.
            // The format string controls their display.
            double secondi = toPrevView * 60.0d - minutes * 60.0d;
            // The minute count uses default formatting. The separator and the seconds format come
            // from the string table.
            return minutes.ToString() + StringTable.cs(394840932) + secondi.ToString(StringTable.cs(394840927));
        }

        private void m_evidenziazione_Correzione(object sender, EventArgs e)
        {
            this.m_Selected_Correction_Changed();
        }

        /// <summary>
        /// Sums DURATA_SEC of all rows and of the selected rows for the label. A row with a null
        /// duration throws, and the label then shows the error text.
        /// </summary>
        private void m_Selected_Correction_Changed()
        {
            try
            {
                // A double, so long durations are summed without integer overflow.
                double durataTot = 0;
                double durataPartial = 0;
                int j = 0;
                // Walks every row of m_lista_Correzione, the grid bound to DataSet1.
                for(j = 0;j < this.m_lista_Correzione.Rows.Count; j++)
                {
                    DataSet1.ELEMENTIPERSCARICARERow row_recount =
                        (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)this.m_lista_Correzione.Rows[j].DataBoundItem).Row;
                    durataTot += row_recount.DURATA_SEC;
                    if (m_lista_Correzione.Rows[j].Selected)
                    {
                        durataPartial += row_recount.DURATA_SEC;
                    }
                }
                // Shows the selected total, then the overall total. For example, 300 s selected of
                // 900 s shows 5 minutes 0 seconds and 15 minutes 0 seconds.
                m_total_Correction_Duration.Text =
                    StringTable.cs(394840918) +
                    getTempoString(durataPartial.ToString()) +
                    StringTable.cs(394840903) +
                    getTempoString(durataTot.ToString());
            }
            catch (Exception)
            {
                m_total_Correction_Duration.Text =
                    StringTable.cs(394841017);
            }
        }

        private void m_evidenziazione(object sender, EventArgs e)
        {
            this.m_SelectChanged();
        }

        /// <summary>
        /// The same sums as m_Selected_Correction_Changed, for m_lista and the m_total_Duration
        /// label.
        /// </summary>
        private void m_SelectChanged()
        {
            try
            {
                double durataTot = 0;
                double durataPartial = 0;
                int j = 0;
                for( j = 0; j < this.m_lista.Rows.Count; j++)
                {
                    DataSet1.ELEMENTIPERSCARICARERow row_recount =
                        (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)this.m_lista.Rows[j].DataBoundItem).Row;
                    durataTot += row_recount.DURATA_SEC;
                    if (m_lista.Rows[j].Selected)
                    {
                        durataPartial += row_recount.DURATA_SEC;
                    }
                }
                m_total_Duration.Text = StringTable.cs(394840918) +
                    getTempoString(durataPartial.ToString()) + 
                    StringTable.cs(394840903) +
                    getTempoString(durataTot.ToString());
            }
            catch (Exception)
            {
                // Any row with a null duration stops the sum, and the whole label shows the error
                // text.
                m_total_Duration.Text = StringTable.cs(394841017);
            }
        }

        private double getTempoFromString(string value)
        {
            if (value == null)
            {
                return 0;
            }

            if (value.Length < 1)
            {
                return 0;
            }

            double toPrevView;

            if (!double.TryParse(value, out toPrevView))
            {
                toPrevView = 0;
            }

            return toPrevView;
        }

        /// <summary>
        /// Fills the computed cells and the colour of each new in-progress row from the local
        /// descriptor. Tag = 1 marks a row as ready for upload. The colour map is cleared per
        /// batch, so the same original file gets the same colour only within one fill.
        /// </summary>
        private void m_lista_DataRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            m_colori.Clear();
            // e.RowIndex is the first new row, and each new row is reached as e.RowIndex + i.
            for (int i = 0; i < e.RowCount; i++)
            {
                DataSet1.ELEMENTIPERSCARICARERow row =
                        (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)this.m_lista.Rows[e.RowIndex + i].DataBoundItem).Row;

                // Derived from the row's folder and PROGR. It is used only when the row has no
                // stored document path.
                string currentFilename = findPathFileNameCwx(row);
                if (row.IsPATH_FILE_DOCNull()
                            || string.IsNullOrEmpty(row.PATH_FILE_DOC))
                {
                    // Rows without a document path get the derived descriptor path written back.
                    row.PATH_FILE_DOC = currentFilename;
                }

                else if (currentFilename != row.PATH_FILE_DOC)
                {
                    // A stored document path wins over the derived one.
                    currentFilename = row.PATH_FILE_DOC;
                }

                // From here on, currentFilename is the local descriptor path used for the
                // existence check and the state read.
                currentFilename = GetFullPathFromUploadPath(currentFilename);    
                if (!row.IsPATH_FILE_ALLEGATONull()
                    && !string.IsNullOrEmpty(row.PATH_FILE_ALLEGATO))
                {
                    // Only the file name is shown. The full path stays in the row.
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.numFile_Correzione.Index].Value =
                        Path.GetFileName(row.PATH_FILE_ALLEGATO);
                }
                else
                {
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.numFile_Correzione.Index].Value =
                        string.Empty;
                }
                if (!row.IsALLEGATO_UTENZANull()
                    && !string.IsNullOrEmpty(row.ALLEGATO_UTENZA))
                {
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.numFile_CorrezioneUtenza.Index].Value =
                        Path.GetFileName(row.ALLEGATO_UTENZA);
                }
                else
                {
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.numFile_CorrezioneUtenza.Index].Value =
                        string.Empty;
                }
                if (!row.IsRICHIESTA_TRASCRIZIONI_FILENAMENull()
                    && !string.IsNullOrEmpty(row.RICHIESTA_TRASCRIZIONI_FILENAME))
                {
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.FileLungoCorrezione.Index].Value =
                        Path.GetFileName(row.RICHIESTA_TRASCRIZIONI_FILENAME);
                }
                else
                {
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.FileLungoCorrezione.Index].Value =
                        string.Empty;
                }

                // Tag is reset before the state check, so only the ready cases below set it.
                this.m_lista.Rows[e.RowIndex + i].Tag = null;

                // A missing local descriptor shows the row in salmon with the not-downloaded
                // label.
                if (!File.Exists(currentFilename))
                {
                    this.m_lista.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.Salmon;
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.colStato_Correzione.Index].Value =
                        StringTable.cs(394839518); 
                }
                else
                {
                    XmlNodeList _statoList;
                    XmlDocument _statoDoc = new XmlDocument();
                    try
                    {
                        _statoDoc.Load(currentFilename);
                        // The first state element decides. A state value other than the ones
                        // tested below leaves the row's colour and state cell unchanged, with Tag
                        // null.
                        _statoList = _statoDoc.GetElementsByTagName(
                            StringTable.cs(394839652));

                        // No state element, or the "empty" state value, counts as not yet worked
                        // on.
                        if (_statoList.Count < 1 ||
                            _statoList[0].InnerText.ToLower()
                            == StringTable.cs(394839497))
                        {
                            
                            this.m_lista.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.White;
                            this.m_lista.Rows[e.RowIndex + i].Cells[this.colStato_Correzione.Index].Value =
                                StringTable.cs(394839092);
                        }
                        else if (_statoList[0].InnerText.ToLower()
                            == StringTable.cs(394839629))
                        {
                            // A transcribed descriptor is ready (Tag 1) only while the database
                            // status is below 4. Above that it is shown yellow and is not sent
                            // again.
                            if (row.FK_STATO < 4)
                            {
                                this.m_lista.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.LightGreen;
                                this.m_lista.Rows[e.RowIndex + i].Tag = 1;
                                this.m_lista.Rows[e.RowIndex + i].Cells[this.colStato_Correzione.Index].Value =
                                    StringTable.cs(394839075);
                            }
                            else
                            {
                                this.m_lista.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.Yellow;
                                this.m_lista.Rows[e.RowIndex + i].Tag = null;
                                this.m_lista.Rows[e.RowIndex + i].Cells[this.colStato_Correzione.Index].Value =
                                    StringTable.cs(394839058);
                            }
                        }
                        else if (_statoList[0].InnerText.ToLower() == StringTable.cs(394839740) ||
                                 _statoList[0].InnerText.ToLower() == StringTable.cs(394839726))
                        {
                            // Both review states are ready whatever the FK_STATO value.
                            this.m_lista.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.LightBlue;
                            this.m_lista.Rows[e.RowIndex + i].Tag = 1;

                            if (_statoList[0].InnerText.ToLower() == StringTable.cs(394839740))
                            {
                                this.m_lista.Rows[e.RowIndex + i].Cells[this.colStato_Correzione.Index].Value = 
                                    StringTable.cs(394839161);
                            }
                            else
                            {
                                this.m_lista.Rows[e.RowIndex + i].Cells[this.colStato_Correzione.Index].Value =
                                    StringTable.cs(394839147);
                            }
                        }
                    }
                    catch
                    {
                        // A load or parse error paints the row red with the error text, and the
                        // row is not sent.
                        this.m_lista.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.Red;
                        this.m_lista.Rows[e.RowIndex + i].Cells[this.colStato_Correzione.Index].Value =
                                StringTable.cs(394838757);
                    }
                }

                // A null duration leaves the cell empty.
                if (!row.IsDURATA_SECNull())
                {
                    string temp_in_min = getTempoString(row.DURATA_SEC.ToString());
                    this.m_lista.Rows[e.RowIndex + i].Cells[this.durataOriginale_Correzione.Index].Value = temp_in_min;
                }

                // The colour is assigned last, after all the other cells of the row are filled.
                m_lista_Correzione_Settacolorefile_Originali(e, i);
            }
        }

        /// <summary>
        /// Gives each distinct original file name a random colour, reused for later rows with the
        /// same name in this batch.
        /// </summary>
        private void m_lista_Correzione_Settacolorefile_Originali(DataGridViewRowsAddedEventArgs e, int i)
        {
            Color temp;
            string valoreTemp;

            // prendo il colore con cui inizializzarlo
            temp = new Color();
            // Value.ToString throws if the cell is empty. That exception escapes the RowsAdded
            // handler.
            valoreTemp = this.m_lista.Rows[e.RowIndex + i].Cells[this.colFileOriginale_Correzione.Index].Value.ToString();
            // The first time a name appears in this batch, it gets a new random colour.
            if (!m_colori.ContainsKey(valoreTemp))
            {
                temp = m_creaColoreCasuale();                
                m_colori.Add(valoreTemp, temp);
            }
            else
            {
                // prendo il colore associato
                foreach (KeyValuePair<string, Color> elemento in m_colori)
                {
                    // Linear search over the map. The result equals m_colori[valoreTemp], since
                    // the key is known to exist.
                    if (elemento.Key == valoreTemp)
                    {
                        temp = elemento.Value;
                    }
                }
            }

            this.m_lista.Rows[e.RowIndex + i].Cells[this.colFileOriginale_Correzione.Index].Style.BackColor =
                temp;
        }

        private Color m_creaColoreCasuale()
        {
            // Next(256) gives 0 to 255 for each channel. This overload makes the colour fully
            // opaque.
            return Color.FromArgb(m_generatore.Next(256),
                   m_generatore.Next(256),
                   m_generatore.Next(256));         
        }

        /// <summary>
        /// Asks the host to open the descriptor with its audio path, which is empty when the row
        /// has no audio.
        /// </summary>
        private void m_lista_RowSelected(object sender, DataGridViewCellEventArgs e)
        {
            // Wired to CellDoubleClick. e.RowIndex is -1 for a header double-click, which is
            // ignored.
            if (this.OnRequestOpenFile != null &&
                e.RowIndex >= 0)
            {
                DataSet1.ELEMENTIPERSCARICARERow row =
                    (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)this.m_lista.Rows[e.RowIndex].DataBoundItem).Row;

                try
                {
                    string pathMp3 = string.Empty;
                    if (!row.IsPATH_FILE_AUDIONull())
                    {
                        pathMp3 =
                            GetFullPathFromUploadPath(
                                row.PATH_FILE_AUDIO);
                    }

                    // PATH_FILE_DOC has already been filled by the RowsAdded handler for rows that
                    // lacked it, so a derived path can be passed here.
                    this.OnRequestOpenFile(
                        GetFullPathFromUploadPath( row.PATH_FILE_DOC ),
                        pathMp3);
                }
                catch (Exception ece)
                {
                    MessageBox.Show(ece.Message);
                }
            }
        }

        private void m_lista_Correzione_DataRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = 0; i < e.RowCount; i++)
            {
                DataSet1.ELEMENTIPERSCARICARERow row =
                    (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)
                       this.m_lista_Correzione.Rows[e.RowIndex + i].DataBoundItem).Row;

                // Errors while formatting the duration are ignored, so the other cells still fill.
                try
                {
                    if (!row.IsDURATA_SECNull())
                    {
                        string temp_in_min = getTempoString(row.DURATA_SEC.ToString());
                        this.m_lista_Correzione.Rows[e.RowIndex + i].Cells[this.durata_Correzione.Index].Value =
                            temp_in_min;
                    }
                }
                catch
                {

                }

                if (!row.IsPATH_FILE_ALLEGATONull()
                    && !string.IsNullOrEmpty(row.PATH_FILE_ALLEGATO))
                {
                    this.m_lista_Correzione.Rows[e.RowIndex + i].Cells[this.numFileCorrezione.Index].Value =
                        Path.GetFileName(row.PATH_FILE_ALLEGATO);
                }
                else
                {
                    this.m_lista_Correzione.Rows[e.RowIndex + i].Cells[this.numFileCorrezione.Index].Value =
                        string.Empty;
                }
                if (!row.IsALLEGATO_UTENZANull()
                    && !string.IsNullOrEmpty(row.ALLEGATO_UTENZA))
                {
                    this.m_lista_Correzione.Rows[e.RowIndex + i].Cells[this.numCorrezioneUtenza.Index].Value =
                        Path.GetFileName(row.ALLEGATO_UTENZA);
                }
                else
                {
                    this.m_lista_Correzione.Rows[e.RowIndex + i].Cells[this.numCorrezioneUtenza.Index].Value =
                        string.Empty;
                }
                if (!row.IsRICHIESTA_TRASCRIZIONI_FILENAMENull()
                    && !string.IsNullOrEmpty(row.RICHIESTA_TRASCRIZIONI_FILENAME))
                {
                    this.m_lista_Correzione.Rows[e.RowIndex + i].Cells[this.FileLungo.Index].Value =
                        Path.GetFileName(row.RICHIESTA_TRASCRIZIONI_FILENAME);
                }
                else
                {
                    this.m_lista_Correzione.Rows[e.RowIndex + i].Cells[this.FileLungo.Index].Value =
                        string.Empty;
                }

                // Rows with a status above 4 are highlighted yellow in the download list.
                if (row.FK_STATO > 4)
                {
                    this.m_lista_Correzione.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.Yellow;
                }
                else
                {
                    // Status exactly 4 stays white here, while the in-progress rules split at
                    // below 4.
                    this.m_lista_Correzione.Rows[e.RowIndex + i].DefaultCellStyle.BackColor = Color.White;
                }
            }
        }

        #endregion




        #region Apertura cartella corrente

        /// <summary>
        /// Opens the folder of the selected row's descriptor. Exactly one row must be selected.
        /// </summary>
        private void m_menu_Apri_click(object sender, EventArgs e)
        {
            // Zero or several selected rows are refused with the same message.
            if (this.m_lista.SelectedRows == null || this.m_lista.SelectedRows.Count != 1)
            {
                MessageBox.Show(this, StringTable.cs(394839125), StringTable.cs(394838757));
                return;
            }
            DataForConnect connectData = DataForConnect.CreateFromPersonalData(this.specialName);
            DataSet1.ELEMENTIPERSCARICARERow row =
                    (DataSet1.ELEMENTIPERSCARICARERow)((DataRowView)this.m_lista.SelectedRows[0].DataBoundItem).Row;
            // The descriptor path decides the folder, whether or not the descriptor file itself
            // exists.
            string fileName1 =
                GetFullPathFromUploadPath(row.PATH_FILE_DOC);
            fileName1 = Path.GetDirectoryName(fileName1);
            if (Directory.Exists(fileName1))
            {
                // Process.Start on a folder path opens it in the shell's file browser.
                Process.Start(fileName1);
            }
            else
            {
                MessageBox.Show(this, StringTable.cs(394839230),
                                      StringTable.cs(394839197),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
        #endregion


        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which holds the binding sources, context menus
            // and tooltip that were created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The split container holds the to-download grid in its top panel and the
        /// in-progress grid in the bottom one, and this is where the grid handlers, the worker
        /// events and the button clicks are wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientConnect));
            this.m_splitContainer = new SplitContainer();
            this.m_total_Correction_Duration = new Label();
            this.m_lbl_DaScaricare = new Label();
            this.m_button_GetSelected = new Button();
            this.m_lista_Correzione = new DataGridView();
            this.colData = new DataGridViewTextBoxColumn();
            this.colFileOriginale = new DataGridViewTextBoxColumn();
            this.durata_Correzione = new DataGridViewTextBoxColumn();
            this.numFileCorrezione = new DataGridViewTextBoxColumn();
            this.numCorrezioneUtenza = new DataGridViewTextBoxColumn();
            this.FileLungo = new DataGridViewTextBoxColumn();
            this.aDocUploadBindingSource = new BindingSource(this.components);
            this.DataSet1 = new DataSet1();
            this.m_total_Duration = new Label();
            this.m_lbl_InCarico = new Label();
            this.m_button_Correzione = new Button();
            this.m_button_CorrectSelected = new Button();
            this.m_lista = new DataGridView();
            this.colData_Correzione = new DataGridViewTextBoxColumn();
            this.colFileOriginale_Correzione = new DataGridViewTextBoxColumn();
            this.durataOriginale_Correzione = new DataGridViewTextBoxColumn();
            this.colStato_Correzione = new DataGridViewTextBoxColumn();
            this.numFile_Correzione = new DataGridViewTextBoxColumn();
            this.numFile_CorrezioneUtenza = new DataGridViewTextBoxColumn();
            this.FileLungoCorrezione = new DataGridViewTextBoxColumn();
            this.m_menu_Lista = new ContextMenuStrip(this.components);
            this.m_menu_ScaricaCorrezione = new ToolStripMenuItem();
            this.m_menu_Scarica = new ToolStripMenuItem();
            this.m_menu_TogliAssegnazione = new ToolStripMenuItem();
            this.m_menu_Separatore = new ToolStripSeparator();
            this.m_menu_ApriCartella = new ToolStripMenuItem();
            this.m_menu_Allegato = new ToolStripMenuItem();
            this.m_menu_AllegatoUtenza = new ToolStripMenuItem();
            this.aDocUploadBindingSource_Correzione = new BindingSource(this.components);
            this.DataSet1_Correzione = new DataSet1();
            this.m_button_Connect = new Button();
            this.m_btnBDisconet = new Button();
            this.m_lbl_NomeChiamante = new Label();
            this.m_progress = new ProgressBar();
            this.m_btn_StopAttivita = new Button();
            this.bwCheck = new BackgroundWorker();
            this.bwSendToServer = new BackgroundWorker();
            this.bwGetFromServer = new BackgroundWorker();
            this.m_toolTip = new ToolTip(this.components);
            this.m_button_GetFiles = new Button();
            this.m_pbLogo = new PictureBox();
            this.m_button_Settings = new Button();
            this.m_NomeFileScaricato = new Label();
            this.labelModulo = new Label();
            this.aDocUploadTableAdapter = new DataSet1TableAdapters.ELEMENTIPERSCARICARETableAdapter();
            this.tableAdapterManager = new DataSet1TableAdapters.TableAdapterManager();
            this.m_menu_ListaDaScaricare = new ContextMenuStrip(this.components);
            this.m_menu_ScaricaTutti = new ToolStripMenuItem();
            this.m_menu_SeparatoreDaScaricare = new ToolStripSeparator();
            this.m_menu_ScaricaSelezionato = new ToolStripMenuItem();
            ((ISupportInitialize)(this.m_splitContainer)).BeginInit();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            ((ISupportInitialize)(this.m_lista_Correzione)).BeginInit();
            ((ISupportInitialize)(this.aDocUploadBindingSource)).BeginInit();
            ((ISupportInitialize)(this.DataSet1)).BeginInit();
            ((ISupportInitialize)(this.m_lista)).BeginInit();
            this.m_menu_Lista.SuspendLayout();
            ((ISupportInitialize)(this.aDocUploadBindingSource_Correzione)).BeginInit();
            ((ISupportInitialize)(this.DataSet1_Correzione)).BeginInit();
            ((ISupportInitialize)(this.m_pbLogo)).BeginInit();
            this.m_menu_ListaDaScaricare.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_splitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.m_splitContainer.Location = new Point(6, 46);
            this.m_splitContainer.Name = StringTable.cs(394841002);
            this.m_splitContainer.Orientation = Orientation.Horizontal;
            this.m_splitContainer.Panel1.Controls.Add(this.m_total_Correction_Duration);
            this.m_splitContainer.Panel1.Controls.Add(this.m_lbl_DaScaricare);
            this.m_splitContainer.Panel1.Controls.Add(this.m_button_GetSelected);
            this.m_splitContainer.Panel1.Controls.Add(this.m_lista_Correzione);
            this.m_splitContainer.Panel2.Controls.Add(this.m_total_Duration);
            this.m_splitContainer.Panel2.Controls.Add(this.m_lbl_InCarico);
            this.m_splitContainer.Panel2.Controls.Add(this.m_button_Correzione);
            this.m_splitContainer.Panel2.Controls.Add(this.m_button_CorrectSelected);
            this.m_splitContainer.Panel2.Controls.Add(this.m_lista);
            this.m_splitContainer.Size = new Size(676, 257);
            this.m_splitContainer.SplitterDistance = 121;
            this.m_splitContainer.TabIndex = 0;
            // 
            // m_total_Correction_Duration
            // 
            this.m_total_Correction_Duration.AutoSize = true;
            this.m_total_Correction_Duration.Location = new Point(119, 2);
            this.m_total_Correction_Duration.Name = StringTable.cs(394840976);
            this.m_total_Correction_Duration.Size = new Size(58, 13);
            this.m_total_Correction_Duration.TabIndex = 7;
            this.m_total_Correction_Duration.Text = StringTable.cs(394841083);
            // 
            // m_lbl_DaScaricare
            // 
            this.m_lbl_DaScaricare.AutoSize = true;
            this.m_lbl_DaScaricare.Location = new Point(3, 2);
            this.m_lbl_DaScaricare.Name = StringTable.cs(394841063);
            this.m_lbl_DaScaricare.Size = new Size(79, 13);
            this.m_lbl_DaScaricare.TabIndex = 2;
            this.m_lbl_DaScaricare.Text = StringTable.cs(394841050);
            // 
            // m_button_GetSelected
            // 
            this.m_button_GetSelected.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_button_GetSelected.Image = ImageResources.download;
            this.m_button_GetSelected.Location = new Point(644, 59);
            this.m_button_GetSelected.Name = StringTable.cs(394841027);
            this.m_button_GetSelected.Size = new Size(27, 57);
            this.m_button_GetSelected.TabIndex = 1;
            this.m_toolTip.SetToolTip(this.m_button_GetSelected, StringTable.cs(394840623));
            this.m_button_GetSelected.UseVisualStyleBackColor = true;
            this.m_button_GetSelected.Click += new EventHandler(this.m_backgroundWorkerGetSingoloStarter);
            // 
            // m_lista_Correzione
            // 
            this.m_lista_Correzione.AllowUserToAddRows = false;
            this.m_lista_Correzione.AllowUserToDeleteRows = false;
            this.m_lista_Correzione.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lista_Correzione.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font(StringTable.cs(394840646), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.m_lista_Correzione.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_lista_Correzione.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_lista_Correzione.Columns.AddRange(new DataGridViewColumn[] {
            this.colData,
            this.colFileOriginale,
            this.durata_Correzione,
            this.numFileCorrezione,
            this.numCorrezioneUtenza,
            this.FileLungo});
            this.m_lista_Correzione.ContextMenuStrip = this.m_menu_ListaDaScaricare;
            this.m_lista_Correzione.DataSource = this.aDocUploadBindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font(StringTable.cs(394840646), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.m_lista_Correzione.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_lista_Correzione.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.m_lista_Correzione.Location = new Point(3, 18);
            this.m_lista_Correzione.Name = StringTable.cs(394840747);
            this.m_lista_Correzione.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font(StringTable.cs(394840646), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.m_lista_Correzione.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_lista_Correzione.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_lista_Correzione.Size = new Size(639, 98);
            this.m_lista_Correzione.TabIndex = 0;
            this.m_lista_Correzione.DataError += new DataGridViewDataErrorEventHandler(this.m_lista_Correzione_DataError);
            this.m_lista_Correzione.RowsAdded += new DataGridViewRowsAddedEventHandler(this.m_lista_Correzione_DataRowsAdded);
            this.m_lista_Correzione.SelectionChanged += new EventHandler(this.m_evidenziazione_Correzione);
            // 
            // colData
            // 
            this.colData.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colData.DataPropertyName = StringTable.cs(394840713);
            this.colData.HeaderText = StringTable.cs(394840829);
            this.colData.Name = StringTable.cs(394840813);
            this.colData.ReadOnly = true;
            this.colData.Width = 76;
            // 
            // colFileOriginale
            // 
            this.colFileOriginale.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colFileOriginale.DataPropertyName = StringTable.cs(394840776);
            this.colFileOriginale.HeaderText = StringTable.cs(394840376);
            this.colFileOriginale.Name = StringTable.cs(394840367);
            this.colFileOriginale.ReadOnly = true;
            this.colFileOriginale.Width = 66;
            // 
            // durata_Correzione
            // 
            this.durata_Correzione.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.durata_Correzione.HeaderText = StringTable.cs(394840326);
            this.durata_Correzione.Name = StringTable.cs(394840437);
            this.durata_Correzione.ReadOnly = true;
            this.durata_Correzione.Width = 64;
            // 
            // numFileCorrezione
            // 
            this.numFileCorrezione.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.numFileCorrezione.HeaderText = StringTable.cs(394840396);
            this.numFileCorrezione.MinimumWidth = 150;
            this.numFileCorrezione.Name = StringTable.cs(394840499);
            this.numFileCorrezione.ReadOnly = true;
            this.numFileCorrezione.Width = 150;
            // 
            // numCorrezioneUtenza
            // 
            this.numCorrezioneUtenza.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.numCorrezioneUtenza.HeaderText = StringTable.cs(394840474);
            this.numCorrezioneUtenza.MinimumWidth = 150;
            this.numCorrezioneUtenza.Name = StringTable.cs(394840448);
            this.numCorrezioneUtenza.ReadOnly = true;
            this.numCorrezioneUtenza.Width = 150;
            // 
            // FileLungo
            // 
            this.FileLungo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FileLungo.DataPropertyName = StringTable.cs(394840558);
            this.FileLungo.HeaderText = StringTable.cs(394840558);
            this.FileLungo.Name = StringTable.cs(394840525);
            this.FileLungo.ReadOnly = true;
            // 
            // aDocUploadBindingSource
            // 
            this.aDocUploadBindingSource.DataMember = StringTable.cs(394840107);
            this.aDocUploadBindingSource.DataSource = this.DataSet1;
            // 
            // DataSet1
            // 
            this.DataSet1.DataSetName = StringTable.cs(394840076);
            this.DataSet1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // m_total_Duration
            // 
            this.m_total_Duration.AutoSize = true;
            this.m_total_Duration.Location = new Point(119, 4);
            this.m_total_Duration.Name = StringTable.cs(394840189);
            this.m_total_Duration.Size = new Size(58, 13);
            this.m_total_Duration.TabIndex = 6;
            this.m_total_Duration.Text = StringTable.cs(394841083);
            // 
            // m_lbl_InCarico
            // 
            this.m_lbl_InCarico.AutoSize = true;
            this.m_lbl_InCarico.Location = new Point(3, 4);
            this.m_lbl_InCarico.Name = StringTable.cs(394840168);
            this.m_lbl_InCarico.Size = new Size(91, 13);
            this.m_lbl_InCarico.TabIndex = 2;
            this.m_lbl_InCarico.Text = StringTable.cs(394840159);
            // 
            // m_button_Correzione
            // 
            this.m_button_Correzione.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_button_Correzione.Enabled = false;
            this.m_button_Correzione.Image = ImageResources.correzione;
            this.m_button_Correzione.Location = new Point(644, 86);
            this.m_button_Correzione.Name = StringTable.cs(394840128);
            this.m_button_Correzione.Size = new Size(27, 42);
            this.m_button_Correzione.TabIndex = 1;
            this.m_toolTip.SetToolTip(this.m_button_Correzione, StringTable.cs(394840237));
            this.m_button_Correzione.UseVisualStyleBackColor = true;
            this.m_button_Correzione.Click += new EventHandler(this.m_button_Correzione_Click);
            // 
            // m_button_CorrectSelected
            // 
            this.m_button_CorrectSelected.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_button_CorrectSelected.Image = ImageResources.upload;
            this.m_button_CorrectSelected.Location = new Point(644, 20);
            this.m_button_CorrectSelected.Name = StringTable.cs(394840199);
            this.m_button_CorrectSelected.Size = new Size(27, 56);
            this.m_button_CorrectSelected.TabIndex = 1;
            this.m_toolTip.SetToolTip(this.m_button_CorrectSelected, StringTable.cs(394840310));
            this.m_button_CorrectSelected.UseVisualStyleBackColor = true;
            this.m_button_CorrectSelected.Click += new EventHandler(this.m_backgroundWorkerUploadSingoloStarter);
            // 
            // m_lista
            // 
            this.m_lista.AllowUserToAddRows = false;
            this.m_lista.AllowUserToDeleteRows = false;
            this.m_lista.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lista.AutoGenerateColumns = false;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font(StringTable.cs(394840646), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.m_lista.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.m_lista.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_lista.Columns.AddRange(new DataGridViewColumn[] {
            this.colData_Correzione,
            this.colFileOriginale_Correzione,
            this.durataOriginale_Correzione,
            this.colStato_Correzione,
            this.numFile_Correzione,
            this.numFile_CorrezioneUtenza,
            this.FileLungoCorrezione});
            this.m_lista.ContextMenuStrip = this.m_menu_Lista;
            this.m_lista.DataSource = this.aDocUploadBindingSource_Correzione;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font(StringTable.cs(394840646), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.m_lista.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_lista.Location = new Point(3, 20);
            this.m_lista.Name = StringTable.cs(394840257);
            this.m_lista.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font(StringTable.cs(394840646), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.m_lista.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.m_lista.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_lista.Size = new Size(639, 107);
            this.m_lista.TabIndex = 0;
            this.m_lista.CellDoubleClick += new DataGridViewCellEventHandler(this.m_lista_RowSelected);
            this.m_lista.DataError += new DataGridViewDataErrorEventHandler(this.m_lista_DataError);
            this.m_lista.RowsAdded += new DataGridViewRowsAddedEventHandler(this.m_lista_DataRowsAdded);
            this.m_lista.SelectionChanged += new EventHandler(this.m_evidenziazione);
            // 
            // colData_Correzione
            // 
            this.colData_Correzione.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colData_Correzione.DataPropertyName = StringTable.cs(394840713);
            this.colData_Correzione.HeaderText = StringTable.cs(394840829);
            this.colData_Correzione.Name = StringTable.cs(394841893);
            this.colData_Correzione.ReadOnly = true;
            this.colData_Correzione.Width = 76;
            // 
            // colFileOriginale_Correzione
            // 
            this.colFileOriginale_Correzione.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colFileOriginale_Correzione.DataPropertyName = StringTable.cs(394840776);
            this.colFileOriginale_Correzione.HeaderText = StringTable.cs(394840376);
            this.colFileOriginale_Correzione.Name = StringTable.cs(394841859);
            this.colFileOriginale_Correzione.ReadOnly = true;
            this.colFileOriginale_Correzione.Width = 66;
            // 
            // durataOriginale_Correzione
            // 
            this.durataOriginale_Correzione.HeaderText = StringTable.cs(394840326);
            this.durataOriginale_Correzione.Name = StringTable.cs(394841945);
            this.durataOriginale_Correzione.ReadOnly = true;
            this.durataOriginale_Correzione.Width = 60;
            // 
            // colStato_Correzione
            // 
            this.colStato_Correzione.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colStato_Correzione.HeaderText = StringTable.cs(394841928);
            this.colStato_Correzione.Name = StringTable.cs(394841928);
            this.colStato_Correzione.ReadOnly = true;
            this.colStato_Correzione.Width = 57;
            // 
            // numFile_Correzione
            // 
            this.numFile_Correzione.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.numFile_Correzione.HeaderText = StringTable.cs(394840396);
            this.numFile_Correzione.MinimumWidth = 150;
            this.numFile_Correzione.Name = StringTable.cs(394842044);
            this.numFile_Correzione.ReadOnly = true;
            this.numFile_Correzione.Width = 150;
            // 
            // numFile_CorrezioneUtenza
            // 
            this.numFile_CorrezioneUtenza.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.numFile_CorrezioneUtenza.HeaderText = StringTable.cs(394840474);
            this.numFile_CorrezioneUtenza.MinimumWidth = 150;
            this.numFile_CorrezioneUtenza.Name = StringTable.cs(394842027);
            this.numFile_CorrezioneUtenza.ReadOnly = true;
            this.numFile_CorrezioneUtenza.Width = 150;
            // 
            // FileLungoCorrezione
            // 
            this.FileLungoCorrezione.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FileLungoCorrezione.DataPropertyName = StringTable.cs(394840525);
            this.FileLungoCorrezione.HeaderText = StringTable.cs(394840558);
            this.FileLungoCorrezione.Name = StringTable.cs(394841999);
            this.FileLungoCorrezione.ReadOnly = true;
            // 
            // m_menu_Lista
            // 
            this.m_menu_Lista.Items.AddRange(new ToolStripItem[] {
            this.m_menu_ScaricaCorrezione,
            this.m_menu_Scarica,
            this.m_menu_TogliAssegnazione,
            this.m_menu_Separatore,
            this.m_menu_ApriCartella,
            this.m_menu_Allegato,
            this.m_menu_AllegatoUtenza});
            this.m_menu_Lista.Name = StringTable.cs(394842083);
            this.m_menu_Lista.Size = new Size(280, 142);
            // 
            // m_menu_ScaricaCorrezione
            // 
            this.m_menu_ScaricaCorrezione.Image = ImageResources.download;
            this.m_menu_ScaricaCorrezione.Name = StringTable.cs(394842059);
            this.m_menu_ScaricaCorrezione.Size = new Size(279, 22);
            this.m_menu_ScaricaCorrezione.Text = StringTable.cs(394841624);
            this.m_menu_ScaricaCorrezione.Click += new EventHandler(this.m_menu_ScaricaCorrezione_Click);
            // 
            // m_menu_Scarica
            // 
            this.m_menu_Scarica.Image = ImageResources.scarica;
            this.m_menu_Scarica.Name = StringTable.cs(394841708);
            this.m_menu_Scarica.Size = new Size(279, 22);
            this.m_menu_Scarica.Text = StringTable.cs(394841784);
            this.m_menu_Scarica.Click += new EventHandler(this.m_menu_Scarica_Click);
            // 
            // m_menu_TogliAssegnazione
            // 
            this.m_menu_TogliAssegnazione.Image = ImageResources.togli_assegnazione;
            this.m_menu_TogliAssegnazione.Name = StringTable.cs(394841745);
            this.m_menu_TogliAssegnazione.Size = new Size(279, 22);
            this.m_menu_TogliAssegnazione.Text = StringTable.cs(394841826);
            this.m_menu_TogliAssegnazione.Click += new EventHandler(this.m_menu_TogliAssegnazione_Click);
            // 
            // m_menu_Separatore
            // 
            this.m_menu_Separatore.Name = StringTable.cs(394841406);
            this.m_menu_Separatore.Size = new Size(276, 6);
            // 
            // m_menu_ApriCartella
            // 
            this.m_menu_ApriCartella.Image = ImageResources.cartella;
            this.m_menu_ApriCartella.Name = StringTable.cs(394841376);
            this.m_menu_ApriCartella.Size = new Size(279, 22);
            this.m_menu_ApriCartella.Text = StringTable.cs(394841464);
            this.m_menu_ApriCartella.Click += new EventHandler(this.m_menu_Apri_click);
            // 
            // m_menu_Allegato
            // 
            this.m_menu_Allegato.Image = ImageResources.allegato;
            this.m_menu_Allegato.Name = StringTable.cs(394841443);
            this.m_menu_Allegato.Size = new Size(279, 22);
            this.m_menu_Allegato.Text = StringTable.cs(394841535);
            this.m_menu_Allegato.Click += new EventHandler(this.m_Ascolta_Click);
            // 
            // m_menu_AllegatoUtenza
            // 
            this.m_menu_AllegatoUtenza.Image = ImageResources.allegato_utenza;
            this.m_menu_AllegatoUtenza.Name = StringTable.cs(394841497);
            this.m_menu_AllegatoUtenza.Size = new Size(279, 22);
            this.m_menu_AllegatoUtenza.Text = StringTable.cs(394841587);
            this.m_menu_AllegatoUtenza.Click += new EventHandler(this.m_AscoltaDaUtenza_Click);
            // 
            // aDocUploadBindingSource_Correzione
            // 
            this.aDocUploadBindingSource_Correzione.DataMember = StringTable.cs(394840107);
            this.aDocUploadBindingSource_Correzione.DataSource = this.DataSet1_Correzione;
            // 
            // DataSet1_Correzione
            // 
            this.DataSet1_Correzione.DataSetName = StringTable.cs(394840076);
            this.DataSet1_Correzione.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // m_button_Connect
            // 
            this.m_button_Connect.Location = new Point(48, 10);
            this.m_button_Connect.Name = StringTable.cs(394841556);
            this.m_button_Connect.Size = new Size(75, 23);
            this.m_button_Connect.TabIndex = 1;
            this.m_button_Connect.Text = StringTable.cs(394841539);
            this.m_toolTip.SetToolTip(this.m_button_Connect, StringTable.cs(394841136));
            this.m_button_Connect.UseVisualStyleBackColor = true;
            this.m_button_Connect.Click += new EventHandler(this.m_button_Connect_Click);
            // 
            // m_btnBDisconet
            // 
            this.m_btnBDisconet.Enabled = false;
            this.m_btnBDisconet.Location = new Point(129, 10);
            this.m_btnBDisconet.Name = StringTable.cs(394841101);
            this.m_btnBDisconet.Size = new Size(75, 23);
            this.m_btnBDisconet.TabIndex = 1;
            this.m_btnBDisconet.Text = StringTable.cs(394841205);
            this.m_toolTip.SetToolTip(this.m_btnBDisconet, StringTable.cs(394841191));
            this.m_btnBDisconet.UseVisualStyleBackColor = true;
            this.m_btnBDisconet.Click += new EventHandler(this.m_btnBDisconet_Click);
            // 
            // m_lbl_NomeChiamante
            // 
            this.m_lbl_NomeChiamante.Location = new Point(210, 15);
            this.m_lbl_NomeChiamante.Name = StringTable.cs(394841159);
            this.m_lbl_NomeChiamante.Size = new Size(117, 23);
            this.m_lbl_NomeChiamante.TabIndex = 3;
            this.m_lbl_NomeChiamante.Text = StringTable.cs(394841265);
            this.m_toolTip.SetToolTip(this.m_lbl_NomeChiamante, StringTable.cs(394841234));
            // 
            // m_progress
            // 
            this.m_progress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_progress.Location = new Point(6, 327);
            this.m_progress.Name = StringTable.cs(394841325);
            this.m_progress.Size = new Size(599, 19);
            this.m_progress.TabIndex = 4;
            this.m_progress.Value = 100;
            // 
            // m_btn_StopAttivita
            // 
            this.m_btn_StopAttivita.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btn_StopAttivita.Location = new Point(611, 325);
            this.m_btn_StopAttivita.Name = StringTable.cs(394841310);
            this.m_btn_StopAttivita.Size = new Size(67, 21);
            this.m_btn_StopAttivita.TabIndex = 1;
            this.m_btn_StopAttivita.Text = StringTable.cs(394841288);
            this.m_toolTip.SetToolTip(this.m_btn_StopAttivita, StringTable.cs(394842940));
            this.m_btn_StopAttivita.UseVisualStyleBackColor = true;
            this.m_btn_StopAttivita.Click += new EventHandler(this.m_btn_StopAttivita_Click);
            // 
            // bwCheck
            // 
            this.bwCheck.WorkerReportsProgress = true;
            this.bwCheck.WorkerSupportsCancellation = true;
            this.bwCheck.DoWork += new DoWorkEventHandler(this.m_backgroundWorkerStart);
            this.bwCheck.ProgressChanged += new ProgressChangedEventHandler(this.m_backgroundWorkerProgress);
            this.bwCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.m_backgroundWorkerCompleted);
            // 
            // bwSendToServer
            // 
            this.bwSendToServer.WorkerReportsProgress = true;
            this.bwSendToServer.WorkerSupportsCancellation = true;
            this.bwSendToServer.DoWork += new DoWorkEventHandler(this.m_backgroundWorkerUploadSingolo);
            this.bwSendToServer.ProgressChanged += new ProgressChangedEventHandler(this.m_progressValueChangedCorrezione);
            this.bwSendToServer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.m_backgroundWorkerUploadSingoloTerminated);
            // 
            // bwGetFromServer
            // 
            this.bwGetFromServer.WorkerReportsProgress = true;
            this.bwGetFromServer.WorkerSupportsCancellation = true;
            this.bwGetFromServer.DoWork += new DoWorkEventHandler(this.m_backgroundWorkerGetSingolo);
            this.bwGetFromServer.ProgressChanged += new ProgressChangedEventHandler(this.m_backgroundWorkerGetSingoloProgress);
            this.bwGetFromServer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.m_backgroundWorkerGetSingoloTerminated);
            // 
            // m_button_GetFiles
            // 
            this.m_button_GetFiles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_button_GetFiles.Enabled = false;
            this.m_button_GetFiles.Image = ImageResources.refresh;
            this.m_button_GetFiles.Location = new Point(596, 6);
            this.m_button_GetFiles.Name = StringTable.cs(394842907);
            this.m_button_GetFiles.Size = new Size(43, 30);
            this.m_button_GetFiles.TabIndex = 1;
            this.m_toolTip.SetToolTip(this.m_button_GetFiles, StringTable.cs(394842886));
            this.m_button_GetFiles.UseVisualStyleBackColor = true;
            this.m_button_GetFiles.Click += new EventHandler(this.m_button_GetFiles_Click);
            // 
            // m_pbLogo
            // 
            this.m_pbLogo.Image = ImageResources.logo_gray;
            this.m_pbLogo.Location = new Point(6, 4);
            this.m_pbLogo.Name = StringTable.cs(394842968);
            this.m_pbLogo.Size = new Size(37, 37);
            this.m_pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.m_pbLogo.TabIndex = 2;
            this.m_pbLogo.TabStop = false;
            this.m_toolTip.SetToolTip(this.m_pbLogo, StringTable.cs(394842954));
            // 
            // m_button_Settings
            // 
            this.m_button_Settings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_button_Settings.Image = ImageResources.settings;
            this.m_button_Settings.Location = new Point(645, 6);
            this.m_button_Settings.Name = StringTable.cs(394843107);
            this.m_button_Settings.Size = new Size(33, 30);
            this.m_button_Settings.TabIndex = 1;
            this.m_toolTip.SetToolTip(this.m_button_Settings, StringTable.cs(394843086));
            this.m_button_Settings.UseVisualStyleBackColor = true;
            this.m_button_Settings.Click += new EventHandler(this.m_button_Settings_Click);
            // 
            // m_NomeFileScaricato
            // 
            this.m_NomeFileScaricato.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_NomeFileScaricato.AutoEllipsis = true;
            this.m_NomeFileScaricato.BackColor = Color.Transparent;
            this.m_NomeFileScaricato.Location = new Point(7, 306);
            this.m_NomeFileScaricato.Name = StringTable.cs(394842630);
            this.m_NomeFileScaricato.Size = new Size(598, 18);
            this.m_NomeFileScaricato.TabIndex = 5;
            this.m_NomeFileScaricato.Text = StringTable.cs(394842739);
            this.m_NomeFileScaricato.TextAlign = ContentAlignment.BottomLeft;
            // 
            // labelModulo
            // 
            this.labelModulo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelModulo.BackColor = SystemColors.Control;
            this.labelModulo.Font = new Font(StringTable.cs(394840646), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelModulo.ForeColor = Color.DarkGoldenrod;
            this.labelModulo.Location = new Point(522, 6);
            this.labelModulo.Name = StringTable.cs(394842726);
            this.labelModulo.Size = new Size(68, 30);
            this.labelModulo.TabIndex = 6;
            this.labelModulo.Text = StringTable.cs(394842704);
            this.labelModulo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // aDocUploadTableAdapter
            // 
            this.aDocUploadTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.Connection = null;
            this.tableAdapterManager.STATOTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = DataSet1TableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // m_menu_ListaDaScaricare
            // 
            this.m_menu_ListaDaScaricare.Items.AddRange(new ToolStripItem[] {
            this.m_menu_ScaricaTutti,
            this.m_menu_SeparatoreDaScaricare,
            this.m_menu_ScaricaSelezionato});
            this.m_menu_ListaDaScaricare.Name = StringTable.cs(394842689);
            this.m_menu_ListaDaScaricare.Size = new Size(199, 54);
            // 
            // m_menu_ScaricaTutti
            // 
            this.m_menu_ScaricaTutti.Image = ((Image)(resources.GetObject(StringTable.cs(394842793))));
            this.m_menu_ScaricaTutti.Name = StringTable.cs(394842755);
            this.m_menu_ScaricaTutti.Size = new Size(198, 22);
            this.m_menu_ScaricaTutti.Text = StringTable.cs(394842847);
            this.m_menu_ScaricaTutti.Click += new EventHandler(this.m_menu_ScaricaTutti_Click);
            // 
            // m_menu_SeparatoreDaScaricare
            // 
            this.m_menu_SeparatoreDaScaricare.Name = StringTable.cs(394842827);
            this.m_menu_SeparatoreDaScaricare.Size = new Size(195, 6);
            // 
            // m_menu_ScaricaSelezionato
            // 
            this.m_menu_ScaricaSelezionato.Image = ((Image)(resources.GetObject(StringTable.cs(394842413))));
            this.m_menu_ScaricaSelezionato.Name = StringTable.cs(394842489);
            this.m_menu_ScaricaSelezionato.Size = new Size(198, 22);
            this.m_menu_ScaricaSelezionato.Text = StringTable.cs(394842447);
            this.m_menu_ScaricaSelezionato.Click += new EventHandler(this.m_menu_ScaricaSelezionato_Click);
            // 
            // ClientConnect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.m_button_GetFiles);
            this.Controls.Add(this.labelModulo);
            this.Controls.Add(this.m_NomeFileScaricato);
            this.Controls.Add(this.m_progress);
            this.Controls.Add(this.m_lbl_NomeChiamante);
            this.Controls.Add(this.m_pbLogo);
            this.Controls.Add(this.m_btn_StopAttivita);
            this.Controls.Add(this.m_btnBDisconet);
            this.Controls.Add(this.m_button_Connect);
            this.Controls.Add(this.m_button_Settings);
            this.Controls.Add(this.m_splitContainer);
            this.MinimumSize = new Size(370, 340);
            this.Name = StringTable.cs(394842540);
            this.Size = new Size(682, 349);
            this.Load += new EventHandler(this.ClientConnect_Load);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel1.PerformLayout();
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)(this.m_splitContainer)).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.m_lista_Correzione)).EndInit();
            ((ISupportInitialize)(this.aDocUploadBindingSource)).EndInit();
            ((ISupportInitialize)(this.DataSet1)).EndInit();
            ((ISupportInitialize)(this.m_lista)).EndInit();
            this.m_menu_Lista.ResumeLayout(false);
            ((ISupportInitialize)(this.aDocUploadBindingSource_Correzione)).EndInit();
            ((ISupportInitialize)(this.DataSet1_Correzione)).EndInit();
            ((ISupportInitialize)(this.m_pbLogo)).EndInit();
            this.m_menu_ListaDaScaricare.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

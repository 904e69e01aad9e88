/*
 * Edits one connection profile in a modal dialog. The constructor loads a DataForConnect for the
 * given name, and the Load handler copies its fields into the text boxes and check box. OK copies
 * them back through insertData and persists them with Store. insertData also runs before the
 * password dialog opens, so that dialog sees the values currently typed, but nothing is stored
 * until OK. The administrator flag only changes how the user name is passed to CambiaPassword.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Com.MelleRex.STROM.SettingsUtilityShrd;
using System.IO;

namespace ZalneLix
{
    public partial class FormSettings : Form
    {
        /// <summary>
        /// Set only by the constructors; it decides which CambiaPassword argument receives the user
        /// name.
        /// </summary>
        private bool _isForAdministrator;
        /// <summary>
        /// Public so the caller can read the edited values after ShowDialog returns OK; it is
        /// filled in the constructor, before the Load handler reads it.
        /// </summary>
        public DataForConnect ConnectionData;


        /// <summary>
        /// Same as the two-argument constructor with the administrator flag false.
        /// </summary>
        public
        FormSettings(string specName)
        {
            InitializeComponent();
            _isForAdministrator = false;

            ConnectionData = DataForConnect.CreateFromPersonalData(specName);
        }

        public
        FormSettings(string specName, bool _isForAdmin)
        {
            InitializeComponent();
            _isForAdministrator = _isForAdmin;

            ConnectionData = DataForConnect.CreateFromPersonalData(specName);
        }



        // Control
        void button_Cancel_Click(object sender, EventArgs e)
        {
            // The form's CancelButton is this button, so pressing Escape also ends up here.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The form's AcceptButton is the OK button, so pressing Enter also runs this handler.
        /// </summary>
        void button_OK_Click(object sender, EventArgs e)
        {
            // The OK button is wired to this handler. It saves first, then closes with OK even if
            // creating the folder failed; if the settings can't be written it says so and stays open.
            try {
                storeSettings();
            } catch (Exception ex) {
                MessageBox.Show(this, "Non ho potuto salvare le impostazioni\nLeggere messaggio di errore: " + ex.Message, "ATTENZIONE", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void storeSettings() {

            // Copies the controls into ConnectionData before Store, so the stored values are the
            // typed ones; the returned directory is the normalized one.
            string newDefaultDirectory = this.insertData();

            ConnectionData.Store();

            //if the new default directory doesn't exist, create it
            if (!String.IsNullOrEmpty(newDefaultDirectory) && !Directory.Exists(newDefaultDirectory)) {
                try { 
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(newDefaultDirectory);
                } catch (Exception e ) {
                    MessageBox.Show(this, "Non ho potuto creare la directory predefinita di lavoro " + newDefaultDirectory + "\nLeggere messaggio di errore: " + e.Message, "ATTENZIONE", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    ConnectionData.Store();
                }
            }

        }

        string insertData() {
            string newDefaultDirectory = this.textBox_DefaultDirectory.Text.Trim();
            if (! String.IsNullOrEmpty(newDefaultDirectory))
            {   // La directory indicata dall’utente deve terminare con una barra
                // Example: " C:/Dati/Strom " is trimmed, gets backslashes and a final backslash,
                // giving C:\Dati\Strom\; an empty box stays empty, which makes storeSettings skip
                // creating a folder.
                newDefaultDirectory = newDefaultDirectory.Replace('/', '\\');
                if (!newDefaultDirectory.EndsWith("\\")) {
                    newDefaultDirectory += "\\";
                }
            }
            ConnectionData.defaultDirectory = newDefaultDirectory;

            ConnectionData._indirizzo = this.textBox_Address.Text.Trim();
            ConnectionData._nome = this.textBox_Name.Text.Trim();
            ConnectionData._password = this.textBox_Password.Text.Trim();

            ConnectionData._ftp_addressAndPort = this.textBox_FTPaddress.Text.Trim();
            ConnectionData._servizioEventi = this.textBox_ServizioEventi.Text.Trim();

            // Stored as the strings SI or NO, not as a bool.
            ConnectionData._sbStromoChryne = this.cbSbChryne.Checked ? "SI" : "NO";

            return newDefaultDirectory;
        }

        void FormSettings_Load(object sender, EventArgs e)
        {
            this.version_Label.Text = "Versione " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The box shows what getDefaultDirectoryParent returns, while insertData writes the
            // box text back as defaultDirectory.
            this.textBox_DefaultDirectory.Text = ConnectionData.getDefaultDirectoryParent();
            this.textBox_Address.Text = ConnectionData._indirizzo;
            this.textBox_Name.Text = ConnectionData._nome;
            this.textBox_Password.Text = ConnectionData._password;

            this.textBox_FTPaddress.Text = ConnectionData._ftp_addressAndPort;
            this.textBox_ServizioEventi.Text = ConnectionData._servizioEventi;

            // "SI" as OK stores it, or "1" as the defaults of ZalneLixShrd give it, loads as checked;
            // any other value, null included, as unchecked.
            cbSbChryne.Checked = ConnectionData._sbStromoChryne == "SI" || ConnectionData._sbStromoChryne == "1";
        }

        void button_sfoglia_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlgFind = new FolderBrowserDialog();

            dlgFind.ShowNewFolderButton = true;
            dlgFind.Description = "Selezionare un percorso sotto la quale STROM può creare la directory di lavoro";
            dlgFind.RootFolder = Environment.SpecialFolder.MyComputer;
            if (dlgFind.ShowDialog(this) == DialogResult.OK)
            {
                // The text box is read-only, so this dialog is the only way to change the
                // directory.
                this.textBox_DefaultDirectory.Text = dlgFind.SelectedPath;
            }
        }

        private
        void button_ScegliPassword_Click(object sender, EventArgs e)
        {
            // Pushes the typed values into ConnectionData, without storing them, so CambiaPassword
            // receives current data.
            insertData();

            CambiaPassword dlg;
            // A normal user passes the name as the third argument, an administrator as the second;
            // the other argument is null.
            if (!this._isForAdministrator)
                dlg = new CambiaPassword(ConnectionData, null, textBox_Name.Text.Trim());
            else
                dlg = new CambiaPassword(ConnectionData, textBox_Name.Text.Trim(), null);

            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog(this))
            {
                // Only the password box changes here; the new password is persisted when OK is
                // pressed on this form.
                this.textBox_Password.Text = dlg.textBox1.Text.Trim();
            }
            // ShowDialog does not dispose the dialog, so it is freed here after its text box has
            // been read.
            dlg.Dispose();
        }
    }
}

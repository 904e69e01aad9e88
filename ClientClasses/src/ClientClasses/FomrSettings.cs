/*
 * Shows a fixed-size dialog with five labelled text fields and three buttons, all laid out in code
 * by InitializeComponent. The constructor loads the named profile through
 * DataForConnect.CreateFromPersonalData and copies its values into the fields. The OK handler
 * copies the fields back and calls Store. Both OK and Annulla carry a DialogResult, so either one
 * closes the modal dialog, and Annulla leaves the profile untouched because nothing is copied
 * back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClientClasses
{
    /// <summary>
    /// Settings of one profile: edits its DataForConnect (name, password, server address, default
    /// folder, FTP host:port) and stores it on OK.
    /// </summary>
    public class FomrSettings : Form
    {
        private readonly DataForConnect m_data;
        private TextBox m_txtNome;
        private TextBox m_txtPassword;
        private TextBox m_txtIndirizzo;
        private TextBox m_txtCartella;
        private TextBox m_txtFtp;
        private Button m_btnCartella;
        private Button m_btnOK;
        private Button m_btnAnnulla;

        public FomrSettings(string specName)
        {
            // This must run first, since the text boxes are null until it creates them.
            InitializeComponent();

            m_data = DataForConnect.CreateFromPersonalData(specName);
            m_txtNome.Text = m_data.nome;
            m_txtPassword.Text = m_data.password;
            m_txtIndirizzo.Text = m_data.indirizzo;
            m_txtCartella.Text = m_data.getDefaultDirectory();
            m_txtFtp.Text = m_data.ftp_addressAndPort;
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            m_data.nome = m_txtNome.Text;
            m_data.password = m_txtPassword.Text;
            m_data.indirizzo = m_txtIndirizzo.Text;
            m_data.defaultDirectory = m_txtCartella.Text;
            m_data.ftp_addressAndPort = m_txtFtp.Text;
            m_data.Store();
        }

        private void m_btnCartella_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = m_txtCartella.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_txtCartella.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Rows are 30 pixels apart, with each label 3 pixels below its box. For row 3, the label
        /// sits at y 105 and the box at y 102, so the folder button at y 101 lines up with it.
        /// Narrowing that box to 215 ends it at x 340, which leaves room for the button at x 345.
        /// </summary>
        private TextBox m_aggiungiCampo(string etichetta, int riga)
        {
            Controls.Add(new Label { Text = etichetta, Location = new Point(12, 15 + riga * 30), Size = new Size(110, 20) });
            TextBox campo = new TextBox { Location = new Point(125, 12 + riga * 30), Size = new Size(250, 20) };
            Controls.Add(campo);
            return campo;
        }

        private void InitializeComponent()
        {
            this.m_txtNome = m_aggiungiCampo("Nome", 0);
            this.m_txtPassword = m_aggiungiCampo("Password", 1);
            this.m_txtPassword.UseSystemPasswordChar = true;
            this.m_txtIndirizzo = m_aggiungiCampo("Server", 2);
            this.m_txtCartella = m_aggiungiCampo("Cartella", 3);
            this.m_txtCartella.Width = 215;
            this.m_txtFtp = m_aggiungiCampo("FTP (host:porta)", 4);
            this.m_btnCartella = new Button { Text = "...", Location = new Point(345, 101), Size = new Size(30, 22) };
            this.m_btnCartella.Click += new EventHandler(this.m_btnCartella_Click);
            this.m_btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(219, 165), Size = new Size(75, 25) };
            this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
            this.m_btnAnnulla = new Button { Text = "Annulla", DialogResult = DialogResult.Cancel, Location = new Point(300, 165), Size = new Size(75, 25) };
            this.Controls.AddRange(new Control[] { this.m_btnCartella, this.m_btnOK, this.m_btnAnnulla });
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnAnnulla;
            this.ClientSize = new Size(390, 202);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Impostazioni";
        }
    }
}

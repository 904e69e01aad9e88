/*
 * Modal dialog built entirely in code: a label naming the user, a masked text box, and OK and
 * Annulla buttons whose DialogResult closes the form. The form changes no password itself; it only
 * collects the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Com.MelleRex.STROM.SettingsUtilityShrd
{
    /// <summary>
    /// Dialogo di cambio password di FormSettings: chi lo apre legge la nuova password da
    /// textBox1 dopo OK. adminUser o user porta il nome dell'utente, l'altro è null.
    /// </summary>
    public class CambiaPassword : Form
    {
        public TextBox textBox1;

        public CambiaPassword(ZalneLixShrd.DataForConnectHttp data, string adminUser, string user)
        {
            Label label1 = new Label();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            // user is chosen over adminUser. If both are null, the concatenation adds an empty
            // string and the label ends with "per ".
            label1.Text = "Nuova password per " + (user ?? adminUser);

            textBox1 = new TextBox();
            textBox1.Location = new Point(12, 40);
            textBox1.Size = new Size(260, 20);
            textBox1.PasswordChar = '*';

            Button button_OK = new Button();
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(116, 75);
            button_OK.Text = "OK";

            Button button_Annulla = new Button();
            button_Annulla.DialogResult = DialogResult.Cancel;
            button_Annulla.Location = new Point(197, 75);
            button_Annulla.Text = "Annulla";

            // Enter presses OK and Esc presses Annulla, which sets DialogResult and closes the
            // dialog without any click handler.
            this.AcceptButton = button_OK;
            this.CancelButton = button_Annulla;
            this.ClientSize = new Size(284, 110);
            this.Controls.AddRange(new Control[] { label1, textBox1, button_OK, button_Annulla });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // CenterParent applies when the dialog is shown with an owner, as with ShowDialog from
            // FormSettings.
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cambia password";
        }
    }
}

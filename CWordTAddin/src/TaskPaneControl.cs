/*
 * Hosts the task pane UI that puts text into the active Word document, either from pipe messages
 * or from the buffer text box. The pipe callbacks wrap their bodies in Invoke, so the Word calls
 * and control updates run on the control's UI thread. While the buffer check box is checked,
 * incoming lines collect in tbBuffer; otherwise they go straight to the end of the document. The
 * three buttons move the buffer into the document at the beginning, at the end or at the cursor,
 * then clear it. Word is reached only through the static Addin.WordApplication.
 */
namespace CWordTAddin
{
    using NetWordApi = NetOffice.WordApi;

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #region Using Directives

    using NetOffice.OfficeApi.Enums;
    using NetOffice.WordApi.Enums;
    #endregion

    public partial class TaskPaneControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Insertion targets that PipeReceiver switches over.
        /// </summary>
        public enum TipoInserimeto_t
        { 
            FineDocumentoWord,
            TextBoxGrande,
            TextBoxAltro,
            InizioDocumentoWord,
            AlCursoreDocumentoWord
        }


        #endregion

        #region Constructors

        public TaskPaneControl()
        {
            InitializeComponent();

            // Replaces the designer placeholder text until a pipe callback reports a status.
            lblPipeMessages.Text = "...";
        }

        #endregion

        #region Event Handlers

        #region TaskPaneControl_Load

        private void TaskPaneControl_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region TaskPaneControl_VisibleChanged

        private void TaskPaneControl_VisibleChanged(object sender, System.EventArgs e)
        {
        }

        #endregion

        #endregion
        /// <summary>
        /// Invoke blocks the calling thread until the body has run on the UI thread, so each line
        /// is handled before this method returns.
        /// </summary>
        public void PipeReceiver(String line)
        {
            Invoke(new MethodInvoker(() =>
            {
                TipoInserimeto_t whatToDo;
                // A checked buffer collects lines in tbBuffer; an unchecked one sends each line to
                // the end of the active document.
                if (cbAttivaBuffer.Checked) whatToDo = TipoInserimeto_t.TextBoxGrande; else whatToDo = TipoInserimeto_t.FineDocumentoWord;
                switch (whatToDo)
                {
                    case TipoInserimeto_t.InizioDocumentoWord:
                        InsertTextAtBeginning(line);
                        break;
                    case TipoInserimeto_t.FineDocumentoWord:
                         InsertTextAtEnd(line);
                        break;
                    case TipoInserimeto_t.AlCursoreDocumentoWord:
                        InsertTextAtCursorPosition(line);
                        break;
                    case TipoInserimeto_t.TextBoxGrande:
                        // Lines are joined exactly as received with no separator, so "ab" followed
                        // by "cd" gives "abcd".
                        tbBuffer.Text += line;
                        break;
                    default: break;
                }
        }));
        }

        /// <summary>
        /// Shows the error text in dark red and also writes the same text at the end of the active
        /// document.
        /// </summary>
        public void OnPipeServerError(String txt)
        {
            Invoke(new MethodInvoker(() =>
            {
                lblPipeMessages.ForeColor = Color.DarkRed;
                lblPipeMessages.Text = txt;
                InsertTextAtEnd(txt);
            }));
        }
        /// <summary>
        /// Dark green label text marks that the pipe server has started.
        /// </summary>
        public void OnPipeServerSuccess()
        {
            Invoke(new MethodInvoker(() =>
            {
                lblPipeMessages.ForeColor = Color.DarkGreen;
                lblPipeMessages.Text = "Comunicazione con CWord avviata";
            }));
        }
        public void OnPipeServerStopped()
        {
            Invoke(new MethodInvoker(() =>
            {
                lblPipeMessages.ForeColor = Color.Blue;
                lblPipeMessages.Text = "Comunicazione con CWord fermata!";
                InsertTextAtEnd("Comunicazione con CWord fermata!");

                // The TopMost owner form makes the message box appear above Word, and the using
                // block disposes that form once the box is closed.
                using (Form f = new Form() { TopMost = true })
                    MessageBox.Show(f, "Comunicazione con CWord fermata!");
            }));
        }

        #region insertButton_Click

        /// <summary>
        /// A click with an empty buffer does nothing.
        /// </summary>
        private void insertButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(tbBuffer.Text))
                {
                    
                    InsertTextAtBeginning(tbBuffer.Text);
                    
                    // The buffer is cleared only after the insert returns, so if Word throws, the
                    // text stays in tbBuffer and the error is shown instead.
                    tbBuffer.Text = "";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "An error is occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        private void InsertTextAtBeginning(String txt)
        {
            // The using block disposes the document wrapper once the insert is done.
            using (NetOffice.WordApi.Document document = Addin.WordApplication.ActiveDocument)
            {
                if (null != document)
                {
                    // A collapsed range from 0 to 0 puts the text before the first character of
                    // the document.
                    object sourcePosition = 0; object targetPosition = 0;
                    document.Range(sourcePosition, targetPosition).InsertAfter(txt);

                    // Returns focus to Word after the insert.
                    Addin.WordApplication.Activate();
                }
            }
        }
        private void InsertTextAtEnd(String txt)
        {
            NetOffice.WordApi.Document document = Addin.WordApplication.ActiveDocument;

            if (null != document)
            {
                // The range covers the last character of the content: with Content.End at 10, the
                // range is 9 to 10, and InsertAfter adds the text after it.
                object sourcePosition = document.Content.End - 1; object targetPosition = document.Content.End;
                document.Range(sourcePosition, targetPosition).InsertAfter(txt);

                Addin.WordApplication.Activate();
                document.Dispose();
            }
        }
        private void InsertTextAtCursorPosition(String txt)
        {
            NetOffice.WordApi.Document document = Addin.WordApplication.ActiveDocument;

            if (null != document)
            {
                // Uses the current selection's bounds. InsertAfter places the text after the
                // selection's end and leaves any selected text in place; with nothing selected,
                // start equals end and the text goes in at the cursor.
                object sourcePosition = Addin.WordApplication.Selection.Range.Start; object targetPosition = Addin.WordApplication.Selection.Range.End;
                document.Range(sourcePosition, targetPosition).InsertAfter(txt);

                Addin.WordApplication.Activate();
                document.Dispose();
            }
        }

        private void btnInserisciEnd_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(tbBuffer.Text))
                {
                    
                    InsertTextAtEnd(tbBuffer.Text);

                    tbBuffer.Text = "";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "An error is occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Shows document_text_add while checked and document_text_edit while unchecked.
        /// </summary>
        private void cbAttivaBuffer_CheckedChanged(object sender, EventArgs e)
        {
            if(cbAttivaBuffer.Checked == false)
                this.cbAttivaBuffer.Image = global::CWordTAddin.Properties.Resources.document_text_edit;
            else
                this.cbAttivaBuffer.Image = global::CWordTAddin.Properties.Resources.document_text_add;
        }

        /// <summary>
        /// Like the other buffer buttons, it clears tbBuffer only after a successful insert.
        /// </summary>
        private void btnInseriscialCursore_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(tbBuffer.Text))
                {
                    
                    InsertTextAtCursorPosition(tbBuffer.Text);

                    tbBuffer.Text = "";
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "An error is occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

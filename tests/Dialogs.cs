using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Answers the modal dialogs that the code under test opens, in order: a file dialog gets a path
/// (optionally "path|filter text" to pick the filter entry), a message box gets the given result.
/// A dialog with no answer left is cancelled and counted, so a test never hangs on it.
/// Mono's file dialog makes image thumbnails on a thread that holds a lock while it waits for this
/// thread (Control.Invoke), and closing the dialog takes that lock: a file dialog is answered only
/// while the lock is free, and the lock is held until the answer is given.
/// </summary>
sealed class Dialogs : IDisposable
{
    private readonly Queue<string> answers;
    private readonly Timer timer = new Timer { Interval = 100 };
    public readonly List<string> Seen = new List<string>();

    public Dialogs(params string[] answers)
    {
        this.answers = new Queue<string>(answers);
        timer.Tick += delegate { AnswerOpenDialog(); };
        timer.Start();
    }

    private void AnswerOpenDialog()
    {
        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
        if (dialog == null) return;
        string answer = answers.Count > 0 ? answers.Peek() : "Cancel";
        List<ComboBox> combos = dialog.Controls.OfType<ComboBox>().ToList();
        DialogResult result;
        // A file dialog may show before its boxes are made (a slow machine): answer it at a later tick.
        if (combos.Count < 2 && !Enum.TryParse(answer, out result)) return;
        object thumbnails = ThumbnailLock(dialog);
        if (thumbnails != null && !System.Threading.Monitor.TryEnter(thumbnails)) return;
        try
        {
            Seen.Add(dialog.Text);
            if (answers.Count > 0) answers.Dequeue();
            if (combos.Count >= 2 && answer != "Cancel")
            {
                string[] parts = answer.Split('|');
                if (parts.Length > 1)
                    combos[0].SelectedIndex = combos[0].Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(parts[1]));
                combos[1].Text = parts[0];
                ((Button)dialog.AcceptButton).PerformClick();
            }
            else
            {
                dialog.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), answer);
            }
        }
        finally
        {
            if (thumbnails != null) System.Threading.Monitor.Exit(thumbnails);
        }
    }

    // The lock of the thumbnail maker of a Mono file dialog's file view, or null.
    private static object ThumbnailLock(Form dialog)
    {
        const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        Control view = dialog.Controls.Cast<Control>().FirstOrDefault(c => c.GetType().Name == "MWFFileView");
        object creator = view?.GetType().GetField("thumbCreator", flags)?.GetValue(view);
        return creator?.GetType().GetField("lockobject", flags)?.GetValue(creator);
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}

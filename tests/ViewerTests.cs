/*
 * Tests MediaDocumentForm, a read-only viewer that links a text document to audio. It opens files
 * passed as arguments, reaches private controls and handlers by reflection, and presses its
 * toolbar and menu items. Transcript writes an RTF with three passages, each after a bookmark
 * whose name carries a time and, after "!", the media path. The tests use that file to check
 * seeking, highlighting, saving, appending, packaging and export. Each test has its own temp
 * folder and form, both removed in Dispose; tests don't run in parallel because they share
 * Application.OpenForms.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests : IDisposable
{
    // The hidden prefix of a time bookmark as its stand-in gives it: the id's own text.
    const string TimePrefix = "-750132377";
    /// <summary>
    /// This path is written into every bookmark and also loaded into the playlist; only its file
    /// name is checked.
    /// </summary>
    const string Media = "/audio/udienza.mp3";
    static readonly string[] Passages = { "PRESIDENTE - Buongiorno, iniziamo l'udienza.", "AVVOCATO - Grazie.", "TESTIMONE - Ero presente quella sera." };

    readonly string dir = Path.Combine(Path.GetTempPath(), "viewer" + Guid.NewGuid().ToString("N"));
    MediaDocumentForm form;

    public ViewerTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        // The form is null when a test fails before Open.
        if (form != null) form.Dispose();
        Directory.Delete(dir, true);
    }

    string Transcript()
    {
        // The RTF is minimal: before each passage sits a bookmark start named prefix, ordinal,
        // "!", media; the second passage's bookmark is TimePrefix + "2!/audio/udienza.mp3".
        StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi ");
        for (int i = 0; i < Passages.Length; i++)
            rtf.Append(@"{\*\bkmkstart " + TimePrefix + (i + 1) + "!" + Media + "}" + Passages[i] + @"\par ");
        return Write("udienza.rtf", rtf.Append("}").ToString());
    }

    string Write(string name, string content)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, content);
        return path;
    }

    TextControl Open(string path)
    {
        // The path goes in as the form's command-line arguments.
        form = new MediaDocumentForm(new[] { path });
        form.Show();
        // DoEvents lets pending load messages run before the text control is read.
        Application.DoEvents();
        return Field<TextControl>("textControl1");
    }

    T Field<T>(string name)
    {
        return (T)typeof(MediaDocumentForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    void Call(string name, params object[] args)
    {
        typeof(MediaDocumentForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
    }

    bool Yellow(TextControl tc, string text)
    {
        // A one-character selection inside the passage is enough to read its background colour.
        tc.Selection = new Selection(tc.Text.IndexOf(text) + 1, 1);
        return tc.Selection.TextBackColor == System.Drawing.Color.Yellow;
    }

    [Theory]
    [InlineData("atto.rtf", @"{\rtf1\ansi Verbale d'udienza\par}")]
    [InlineData("atto.txt", "Verbale d'udienza")]
    public void CommandLineFileIsShownReadOnlyWithItsPathInTheTitle(string name, string content)
    {
        string path = Write(name, content);
        TextControl tc = Open(path);

        // RTF and plain text both load and open read-only, and the title holds the product name
        // and then the full path.
        Assert.StartsWith("Verbale d'udienza", tc.Text);
        Assert.Equal(EditMode.ReadOnly, tc.EditMode);
        Assert.StartsWith(form.ProductName, form.Text);
        Assert.EndsWith(path, form.Text);
    }

    [Fact]
    public void OpenButtonLoadsTheDocumentChosenInTheDialog()
    {
        string path = Transcript();
        TextControl tc = Open(path);
        string other = Write("altro.rtf", @"{\rtf1\ansi Seconda udienza\par}");

        // A file of a format the editor doesn't load leaves the document, its path and title alone,
        // so the next save doesn't write the old document over it.
        string html = Write("verbale.htm", "<html><body>Verbale</body></html>");
        // Dialogs gives the open dialog the html path, and tsbReparse is the button that asks for
        // a document.
        using (new Dialogs(html))
            Field<ToolStripButton>("tsbReparse").PerformClick();
        Assert.StartsWith(Passages[0], tc.Text);
        Assert.EndsWith(path, form.Text);
        // After the rejected load, saving still writes to the first path, so the html file keeps
        // its content.
        form.DocumentLoader.SaveDocument();
        Assert.Equal("<html><body>Verbale</body></html>", File.ReadAllText(html));

        // A loadable RTF replaces the document, and the title now ends in the new path.
        using (new Dialogs(other))
            Field<ToolStripButton>("tsbReparse").PerformClick();

        Assert.StartsWith("Seconda udienza", tc.Text);
        Assert.EndsWith(other, form.Text);
    }

    [Fact]
    public void ViewZoomAndFindButtons()
    {
        TextControl tc = Open(Transcript());

        Field<ToolStripButton>("btsSelPrintView").PerformClick();
        Assert.Equal(ViewMode.PrintLayout, tc.ViewMode);
        Field<ToolStripButton>("btsSelTextView").PerformClick();
        Assert.Equal(ViewMode.Draft, tc.ViewMode);

        Field<ToolStripMenuItem>("tsmZoom150").PerformClick();
        Assert.Equal(150, tc.ZoomFactor);
        // Without Ctrl held the wheel leaves the zoom at 150; after Ctrl's KeyDown one notch of
        // 120 raises it to 156.
        Call("TSCTOTS_MouseWheel", tc, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
        Assert.Equal(150, tc.ZoomFactor);
        Call("textControl1_KeyDown", tc, new KeyEventArgs(Keys.ControlKey));
        Call("TSCTOTS_MouseWheel", tc, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
        Assert.Equal(156, tc.ZoomFactor);
        Field<ToolStripMenuItem>("tsmZoomOrg").PerformClick();
        Assert.Equal(100, tc.ZoomFactor);

        Field<ToolStripButton>("tsbFind").PerformClick();
        Application.DoEvents();
        // The find box is the most recently opened form, and its first control takes the search
        // text.
        Form box = Application.OpenForms[Application.OpenForms.Count - 1];
        box.Controls[0].Text = "udienza";
        ((Button)box.AcceptButton).PerformClick();
        // The find selects the first occurrence.
        Assert.Equal(tc.Text.IndexOf("udienza"), tc.SelectionStart);
        Assert.Equal("udienza", tc.SelectedText);
        box.Close();
    }

    [Fact]
    public void ParseModeMenuAndHighlightOption()
    {
        Open(Transcript());
        ToolStripMenuItem linkEnd = Field<ToolStripMenuItem>("chkLinkEnd"), noticeColored = Field<ToolStripMenuItem>("chkNoticeColored");

        // Each parse-mode item checks itself and clears the others: chkLinkEnd sets mode 0 and
        // chkNoticeColored sets mode 2.
        linkEnd.PerformClick();
        Assert.Equal(0, Field<int>("intParseMode"));
        Assert.True(linkEnd.Checked && !noticeColored.Checked && !Field<ToolStripMenuItem>("chkLinkPreEnd").Checked);
        noticeColored.PerformClick();
        Assert.Equal(2, Field<int>("intParseMode"));
        Assert.True(noticeColored.Checked && !linkEnd.Checked);

        ToolStripMenuItem highlight = Field<ToolStripMenuItem>("chkHighLightBook");
        highlight.PerformClick();
        // One click on this item leaves it unchecked.
        Assert.False(highlight.Checked);
    }

    [Fact]
    public void ClickingTextSeeksThePlayerAndPlaybackHighlightsThePassage()
    {
        TextControl tc = Open(Transcript());
        form.LoadQueueToPlaylist(new Queue(new[] { Media }));
        Field<ToolStripMenuItem>("chkHighLightBook").PerformClick();

        tc.Select(tc.Text.IndexOf("Grazie"), 0);
        // A left MouseDown with the caret in the second passage seeks the player to that passage's
        // bookmark time.
        Call("textControl1_MouseDown", tc, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

        // The bookmark's time is read after its one-character prefix, so the stand-in's prefix
        // text leaves its last digits in front of the time: "-750132377" + "2" gives 7501323772.
        double position = form.GetPlaybackPosition();
        Assert.InRange(position, 7501323772, 7501323773);
        Assert.Equal("udienza.mp3", Path.GetFileName(((AxWMPLib.AxWindowsMediaPlayer)Field<object>("axWindowsMediaPlayer1")).currentMedia.sourceURL));

        // In the default parse mode, the time read from the second bookmark lights the third
        // passage.
        form.SyncHighlightToPosition(position);
        Assert.True(Yellow(tc, Passages[2]));
    }

    [Fact]
    public void NewPassageClearsTheOldHighlightFirst()
    {
        TextControl tc = Open(Transcript());
        form.LoadQueueToPlaylist(new Queue(new[] { Media }));
        ((AxWMPLib.AxWindowsMediaPlayer)Field<object>("axWindowsMediaPlayer1")).Ctlcontrols.playItem(form.CurrentPlaylist[0]);
        Field<ToolStripMenuItem>("chkHighLightBook").PerformClick();
        Field<ToolStripMenuItem>("chkLinkEnd").PerformClick();

        // In mode 0, set by chkLinkEnd, the same time lights the second passage.
        form.SyncHighlightToPosition(7501323772.5);
        Assert.True(Yellow(tc, Passages[1]));

        // Moving to 0 clears the previous highlight before any other passage is lit.
        form.SyncHighlightToPosition(0);
        Assert.False(Yellow(tc, Passages[1]));
    }

    [Fact]
    public void SaveInPlaceAppendAndReload()
    {
        string path = Transcript();
        TextControl tc = Open(path);
        DocumentEditor editor = form.DocumentLoader;

        // The document opens read-only, so editing needs Edit mode first.
        tc.EditMode = EditMode.Edit;
        tc.Select(0, 0);
        tc.SelectedText = "VERBALE ";
        // SaveDocument writes back to the path the document was opened from.
        editor.SaveDocument();
        Assert.Contains("VERBALE PRESIDENTE", File.ReadAllText(path));

        string other = Write("aggiunta.txt", "CANCELLIERE - Si chiude il verbale.");
        using (new Dialogs(other))
            editor.AppendDocument();
        Assert.EndsWith("CANCELLIERE - Si chiude il verbale.", tc.Text);
        Assert.True(editor.IsModified());

        // Reload reads the file again: the appended text is gone, the saved "VERBALE " stays, and
        // the modified flag clears.
        Assert.True(editor.ReloadDocument());
        Assert.DoesNotContain("CANCELLIERE", tc.Text);
        Assert.StartsWith("VERBALE PRESIDENTE", tc.Text);
        Assert.False(editor.IsModified());
    }

    [Fact]
    public void XmlPackageHoldsTheDocumentAndTheHearingRecord()
    {
        TextControl tc = Open(Transcript());
        string package = Path.Combine(dir, "udienza.pkg");
        byte[] document;
        // The WordprocessingML bytes are taken before the package is written, so the package's
        // copy can be compared with them.
        tc.Save(out document, BinaryStreamType.WordprocessingML);

        form.DocumentLoader.SaveXmlPackage(package);

        string xml = File.ReadAllText(package);
        Assert.Contains(Convert.ToBase64String(document), xml);
        Assert.Contains("<TIPO_SERVIZIO", xml);
        Assert.Contains(">" + (tc.Text.Length - 3) + "<", xml);
    }

    [Fact]
    public void ExportWritesTheFormatChosenInTheDialog()
    {
        Open(Transcript());
        string pdf = Path.Combine(dir, "udienza.pdf");

        // Two dialogs are answered: the save dialog gets the path and PDF format, then a message
        // box gets OK; no PDF appears while embeddable-only fonts is off.
        using (Dialogs dialogs = new Dialogs(pdf + "|PDF", "OK"))
        {
            form.DocumentLoader.ExportDocument();
            Assert.Equal(2, dialogs.Seen.Count);
        }
        Assert.False(File.Exists(pdf));

        // With embeddable fonts only, the same export writes the PDF after just the save dialog.
        form.DocumentLoader.SetEmbeddableFontsOnly(true);
        using (new Dialogs(pdf + "|PDF"))
            form.DocumentLoader.ExportDocument();
        Assert.True(File.Exists(pdf));

        // A target that can't be written, here in a folder not even root may write to, is reported.
        using (Dialogs dialogs = new Dialogs("/proc/udienza.doc|Word", "OK"))
        {
            form.DocumentLoader.ExportDocument();
            // The unwritable target also brings up a second dialog after the save dialog.
            Assert.Equal(2, dialogs.Seen.Count);
        }
    }
}

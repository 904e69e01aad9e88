/*
 * Tests drive the Word add-in inside a HostForm and act as the client of its named pipe. Start
 * opens the host, sets the document text and selection, then pumps the message loop until the
 * pane's status label turns dark green. Send writes each piece over its own connection, and the
 * tests check where the text lands. The field host and the static Addin members (SampleControl,
 * CtpFactory, WordApplication) are the state the tests read. Dispose closes whatever host a test
 * left open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CWordTAddin;
using CWordTAddinDTOs;
using Microsoft.Win32;
using WordHost;
using Xunit;

// The Word add-in in the WordHost stand-in; the tests play CWord, the pipe's client.
public class WordAddinTests : IDisposable
{
    /// <summary>
    /// Set by Start or by the pipe-error test. Dispose closes it only if the test has not already
    /// done so.
    /// </summary>
    HostForm host;

    public void Dispose()
    {
        if (host != null && !host.IsDisposed) host.Close();
    }

    /// <summary>
    /// DoEvents runs queued window messages on the test thread, so the add-in's control updates can
    /// happen while the test waits. After 10 s the loop gives up, and the final call to condition
    /// reports the state at that moment.
    /// </summary>
    static bool Pump(Func<bool> condition)
    {
        var sw = Stopwatch.StartNew();
        while (!condition() && sw.ElapsedMilliseconds < 10000)
            Application.DoEvents();
        return condition();
    }

    // Word with the document TEXT, the part SELECTED of it selected, the add-in's pane up.
    TaskPaneControl Start(string text, string selected = "")
    {
        host = new HostForm(typeof(Addin).Assembly.Location);
        host.Show();
        host.Documento.Text = text;
        // With the default selected of "", IndexOf returns 0 and the length is 0, so nothing is
        // selected and the caret sits at the document start.
        host.Documento.Select(text.IndexOf(selected), selected.Length);
        // A dark green label is the ready state; the first test shows its text is the
        // "communication started" message.
        Assert.True(Pump(() => Label().ForeColor == Color.DarkGreen));
        return Addin.SampleControl;
    }

    static Label Label()
    {
        // Until the pane exists, this returns a fresh Label whose default colour matches neither
        // DarkGreen nor DarkRed. Pump's conditions can then be checked without a null reference
        // and simply keep waiting.
        return Addin.SampleControl == null ? new Label() : (Label)Addin.SampleControl.Controls["lblPipeMessages"];
    }

    // One CWord connection per piece, as sent.
    void Send(params string[] pieces)
    {
        foreach (string piece in pieces)
            using (var client = new NamedPipeClientStream(".", NamedPipesHelper.PipeName, PipeDirection.Out))
            {
                // This throws TimeoutException if no server accepts within 5 s. Disposing the
                // client after the write closes the connection, so each piece travels as its own
                // message.
                client.Connect(5000);
                byte[] bytes = Encoding.UTF8.GetBytes(piece);
                client.Write(bytes, 0, bytes.Length);
            }
    }

    [Fact]
    public void StartUpShowsThePaneCwordAtTheRightWithTheCommunicationStarted()
    {
        TaskPaneControl pane = Start("");
        Assert.Equal(DockStyle.Right, pane.Parent.Dock);
        Assert.Equal(300, pane.Parent.Width);
        Assert.Contains(pane.Parent.Controls.OfType<Label>(), l => l.Text == "CWORD");
        Assert.Equal("Comunicazione con CWord avviata", Label().Text);
    }

    [Fact]
    public void WithTheBufferOffPiecesGoToTheEndOfTheDocumentInOrderAndTheSelectionStays()
    {
        Start("Verbale. ", "Verbale");
        Send("Il teste ", "risponde.");
        // The second argument puts the actual document text in the failure message.
        Assert.True(Pump(() => host.Documento.Text == "Verbale. Il teste risponde."), host.Documento.Text);
        Assert.Equal("Verbale", host.Documento.SelectedText);
    }

    [Theory]
    [InlineData("insertButton", "abcdaa bb cc")]
    [InlineData("btnInseriscialCursore", "aa bbabcd cc")]
    [InlineData("btnInserisciEnd", "aa bb ccabcd")]
    public void WithTheBufferOnPiecesCollectAndEachButtonInsertsThemOnce(string button, string expected)
    {
        // Trace: "bb" starts at index 3 of "aa bb cc". insertButton puts "abcd" at index 0,
        // btnInseriscialCursore puts it after the selection at index 5, and btnInserisciEnd
        // appends it.
        TaskPaneControl pane = Start("aa bb cc", "bb");
        pane.cbAttivaBuffer.Checked = true;
        Send("ab", "cd");
        // With the buffer on, both pieces collect in tbBuffer as "ab"+"cd" and the document stays
        // unchanged until a button is clicked.
        Assert.True(Pump(() => pane.tbBuffer.Text == "abcd"), pane.tbBuffer.Text);
        Assert.Equal("aa bb cc", host.Documento.Text);
        ((Button)pane.Controls[button]).PerformClick();
        Assert.Equal(expected, host.Documento.Text);
        Assert.Equal("", pane.tbBuffer.Text);
        ((Button)pane.Controls[button]).PerformClick();
        // The first click emptied the buffer, so a second click adds nothing.
        Assert.Equal(expected, host.Documento.Text);
    }

    [Fact]
    public void APipeErrorShowsRedInTheLabelAndGoesToTheDocument()
    {
        // This server takes the pipe name with a limit of one instance, so the add-in cannot open
        // its own server on that name and falls into its error path.
        using (new NamedPipeServerStream(NamedPipesHelper.PipeName, PipeDirection.In, 1))
        {
            host = new HostForm(typeof(Addin).Assembly.Location);
            host.Show();
            Assert.True(Pump(() => Label().ForeColor == Color.DarkRed));
            Assert.NotEqual("...", Label().Text);
            Assert.Equal(Label().Text, host.Documento.Text);
        }
    }

    [Fact]
    public void ClosingStopsThePipeAndReleasesWord()
    {
        Start("");
        var factory = Addin.CtpFactory;
        host.Close();
        // After Close, both the pane factory and the Word object must be disposed. A 300 ms
        // connect timing out shows that nothing is listening on the pipe any more.
        Assert.Throws<ObjectDisposedException>(() => factory.CreateCTP("CWordTAddin.TaskPaneControl", "CWORD", null));
        Assert.Throws<ObjectDisposedException>(() => Addin.WordApplication.Activate());
        using (var client = new NamedPipeClientStream(".", NamedPipesHelper.PipeName, PipeDirection.Out))
            Assert.Throws<TimeoutException>(() => client.Connect(300));
    }

    [Fact]
    public void RegisterWritesTheWordAddInKeyAndUnregisterRemovesIt()
    {
        const string key = @"Software\Microsoft\Office\Word\AddIns\CWordTaskPaneAddin.TaskPaneAddin";
        using (var dialogs = new Dialogs())
        {
            Addin.RegisterFunction(typeof(Addin));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
            {
                Assert.Equal(3, k.GetValue("LoadBehavior"));
                Assert.Equal("CWord Addin for Microsoft Word", k.GetValue("FriendlyName"));
            }
            Addin.UnregisterFunction(typeof(Addin));
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
            Assert.Empty(dialogs.Seen);
        }
    }
}

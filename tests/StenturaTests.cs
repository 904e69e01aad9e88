/*
 * Drives the Stentura control through its private controls and feeds stroke strings to the steno
 * engine, checking the callbacks that engine makes. It also checks the byte layout of
 * StenturaPACKET requests and answers. Risposta builds answer packets from raw stroke bytes, which
 * GetStringStrokes decodes into space-separated steno letters. Editor turns every callback into
 * one prefixed line, so a test compares whole sequences in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AldaNex;
using StenotypeInterfaceUtilities;
using Xunit;

// The Stentura control (AldaNex) and the steno engine (StenotypeInterfaceUtilities) as the verb stentura joins them. The tests
// play the editor (a listener that writes down each callback) and the writer's answer bytes.
public class StenturaTests
{
    /// <summary>
    /// Each callback adds a line prefixed by its kind, while refresh and idle callbacks record
    /// nothing.
    /// </summary>
    sealed class Editor : IObvetecStenoInterface
    {
        public readonly List<string> Visto = new List<string>();
        public void callbackStringa(string s) { Visto.Add("testo " + s); }
        public void callbackStriscia(string s) { Visto.Add("battuta " + s); }
        public void callbackEventoAudio(tipoEventoAudio s) { Visto.Add("audio " + s); }
        public void callbackEventoSpeciale(tipoEventoSpeciale s) { Visto.Add("evento " + s); }
        public void callbackError(string s) { Visto.Add("errore " + s); }
        public void callbackRefreshStrings() { }
        public void callbackSerialIdle() { }
    }

    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    // A READC answer carrying the given stroke bytes (4 a stroke); the header's CRCs are not read.
    static StenturaPACKET Risposta(params byte[] battute)
    {
        // The packet is a 14-byte header, then the strokes, then 2 closing bytes; three strokes of
        // 4 bytes give 28. Byte 2 holds that length in one byte, so it only fits when there are at
        // most 239 stroke bytes.
        byte[] b = new byte[16 + battute.Length];
        b[0] = 0x01;
        b[2] = (byte)b.Length;
        // 0x0B at byte 4 is the same value the READC request carries there (see the last test).
        b[4] = 0x0B;
        battute.CopyTo(b, 14);
        return new StenturaPACKET(b);
    }

    /// <summary>
    /// Each field is one stroke's four bytes, named after the letters it decodes to.
    /// </summary>
    static readonly byte[] KATS = { 0xC2, 0xC4, 0xC0, 0xCC }, SKAT = { 0xCA, 0xC4, 0xC0, 0xC8 }, TKOG = { 0xC6, 0xC2, 0xC0, 0xD0 };

    [Fact]
    public void VerbSettingsListsPortsConnettiOnMissingPortFailsCleanClears()
    {
        var form = new FormStentura(new List<ClassBattute>());
        form.Show();
        ObvetecSTENTURA stentura = form.steno._stentura;
        string[] elencate = null;
        // The settings dialog is modal, so this timer answers it from inside the button click
        // below.
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            var impostazioni = Application.OpenForms.OfType<AldaNex.FormSettings>().FirstOrDefault(x => x.Modal);
            if (impostazioni == null) return;
            timer.Stop();
            elencate = impostazioni.comboBoxPort.Items.Cast<string>().ToArray();
            // A port name that doesn't exist makes the later connect fail.
            impostazioni.comboBoxPort.Text = "/dev/ttyNESSUNA";
            impostazioni.DialogResult = DialogResult.OK;
        };
        timer.Start();
        F<Button>(stentura, "btnSetting").PerformClick();
        // The dialog lists exactly the system's serial port names, in the same order.
        Assert.Equal(SerialPort.GetPortNames(), elencate);

        using (var dialogs = new Dialogs("OK"))
        {
            // Checking Connetti tries to open the port; the failure shows one ERROR dialog, leaves
            // the control disconnected and turns its status red.
            F<CheckBox>(stentura, "checkBoxConnetti").Checked = true;
            Assert.Equal(new[] { "ERROR" }, dialogs.Seen);
        }
        Assert.False(stentura.isConnected);
        Assert.Equal(Color.Red, F<PictureBox>(stentura, "pbStatus").BackColor);
        // every setting before Open was applied: the port chosen in Settings, then the write timeout
        SerialPort porta = F<SerialPort>(stentura, "m_SerialPort");
        Assert.Equal("/dev/ttyNESSUNA", porta.PortName);
        Assert.Equal(1500, porta.WriteTimeout);

        F<TextBox>(stentura, "textBoxOut").Text = "KAT";
        F<Button>(stentura, "btnCleanText").PerformClick();
        Assert.Equal("", F<TextBox>(stentura, "textBoxOut").Text);
        form.Close();
    }

    [Fact]
    public void StrokesBecomeTextLongestMatchFirstUnknownToError()
    {
        var editor = new Editor();
        // KAT is the only entry with a different Sem; the tests show that Sem is the text given at
        // the start of a phrase.
        var steno = new ObvetecStenoInterface(editor, new List<ClassBattute>
        {
            new ClassBattute { Bat = "KAT", Com = "gatto", Sem = "Gatto", bInz = true },
            new ClassBattute { Bat = "KATS", Com = "gatti", Sem = "gatti" },
            new ClassBattute { Bat = "S", Com = "s", Sem = "s" },
        });
        steno.InvioStrisciata(Risposta(KATS.Concat(SKAT).Concat(TKOG).ToArray()).GetStringStrokes(true));
        // the delete-word chord is hidden (placeholder): after it a phrase starts
        steno.InvioStrisciata("-875369842 KAT");
        // Here KATS matches a whole entry and gives "gatti". SKAT has no entry, so it splits into
        // the longest match S ("s") and then KAT ("gatto"). TKOG matches nothing and gives an
        // error, and KAT after the delete-word event gives its Sem "Gatto".
        Assert.Equal(new[] { "battuta KATS", "testo gatti", "battuta SKAT", "testo s", "testo gatto", "battuta TKOG", "errore TKOG",
            "battuta -875369842", "evento CANCELLA_PAROLA", "battuta KAT", "testo Gatto" }, editor.Visto);
        steno.Dispose();
    }

    [Fact]
    public void CommandChordsRaiseTheirEvents()
    {
        var editor = new Editor();
        // An empty dictionary leaves only the command chords to act.
        var steno = new ObvetecStenoInterface(editor, new List<ClassBattute>());
        // every command chord is a hidden string: these are their placeholders
        steno.InvioStrisciata("-875366751 -875366713 -875366680 -875366516 -875366476 -875366436 -875366462 -875366903");
        // Stroke lines are filtered out, so only events and text are compared.
        Assert.Equal(new[] { "evento CORSIVO", "evento GRASSETTO", "evento SOTTOLINEATO", "audio PLAY", "audio PAUSA", "audio AVANTI",
            "audio INDIETRO", "testo -875369708" }, editor.Visto.Where(v => !v.StartsWith("battuta")));
        steno.Dispose();
    }

    [Fact]
    public void StrokeBytesGiveStenoLettersAndRequestsCarryHeaderSequenceCrc()
    {
        // all keys but '^'; a stroke of '^' alone gives nothing
        Assert.Equal("#STKPWHRAO*EUFRPBLGTSDZ KATS", Risposta(0xDF, 0xFF, 0xFF, 0xFF, 0xE0, 0xC0, 0xC0, 0xC0, 0xC2, 0xC4, 0xC0, 0xCC).GetStringStrokes(true));

        // The sequence is passed by ref: the request carries it at byte 1 and the call advances
        // it.
        byte seq = 5;
        // OPENRT carries sequence 5 at byte 1, its total length 32 (0x20) at byte 2, and the same
        // 0x01 first byte and 16-byte header as an answer, followed by its payload and 2 closing
        // bytes.
        Assert.Equal(new byte[] { 0x01, 0x05, 0x20, 0x00, 0x0A, 0x00, 0x41, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xAF, 0xEA,
            0x52, 0x45, 0x41, 0x4C, 0x54, 0x49, 0x4D, 0x45, 0x2E, 0x30, 0x30, 0x30, 0x49, 0xF2 }, StenturaPACKET.CreateOPENRT(ref seq).Dati);
        seq = 255;
        // READC is header only, 18 (0x12) bytes, carrying sequence 255 at byte 1.
        Assert.Equal(new byte[] { 0x01, 0xFF, 0x12, 0x00, 0x0B, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00, 0x00, 0x00, 0x60, 0x8C },
            StenturaPACKET.CreateREADC(ref seq).Dati);
        // The sequence wraps from 255 to 0.
        Assert.Equal(0, seq);
    }
}

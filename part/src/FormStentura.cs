/*
 * Hosts the shorthand-machine control and implements IObvetecStenoInterface, so the
 * ObvetecStenoInterface engine built in the constructor calls back into this form. Each callback
 * adds one labelled line to a read-only text box through Scrivi, which moves the write onto the UI
 * thread when needed. Closing the form disposes the engine.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StenotypeInterfaceUtilities;

/// <summary>
/// Esempio del verbo stentura: ospita il controllo della macchinetta e fa la parte dell'editor,
/// scrivendo ogni richiamata del motore stenografico.
/// </summary>
class FormStentura : Form, IObvetecStenoInterface
{
    internal readonly ObvetecStenoInterface steno;
    internal readonly TextBox textBoxEventi = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

    public FormStentura(List<ClassBattute> dizionario)
    {
        // The engine gets this form as its callback target, together with the dictionary passed
        // in.
        steno = new ObvetecStenoInterface(this, dizionario);
        steno._stentura.Dock = DockStyle.Top;
        steno._stentura.addStringEnable = true;
        // WinForms docks the controls added later first, so the machine control takes the top
        // strip and the text box fills only the space left below it.
        Controls.Add(textBoxEventi);
        Controls.Add(steno._stentura);
        Text = "Stentura";
        ClientSize = new System.Drawing.Size(475, 300);
        FormClosed += delegate { steno.Dispose(); };
    }

    // le richiamate arrivano dal thread che interroga la macchinetta
    void Scrivi(string riga)
    {
        // BeginInvoke queues the append on the UI thread and returns without waiting, so the
        // polling thread is not held up by the form.
        if (InvokeRequired)
            BeginInvoke((MethodInvoker)delegate { textBoxEventi.AppendText(riga + Environment.NewLine); });
        else
            textBoxEventi.AppendText(riga + Environment.NewLine);
    }

    public void callbackStringa(string s) { Scrivi("testo: " + s); }
    public void callbackStriscia(string s) { Scrivi("battuta: " + s); }
    public void callbackEventoAudio(tipoEventoAudio s) { Scrivi("audio: " + s); }
    public void callbackEventoSpeciale(tipoEventoSpeciale s) { Scrivi("evento: " + s); }
    public void callbackError(string s) { Scrivi("non nel dizionario: " + s); }
    /// <summary>
    /// These two notifications are received but nothing is written for them.
    /// </summary>
    public void callbackRefreshStrings() { }
    public void callbackSerialIdle() { }
}

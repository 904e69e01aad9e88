/*
 * Tests cover strucXinfoNet as a record that is read from and written back into .cwx XML, and
 * FormXInfoNet as its editor. NuovoCwx writes a minimal temp .cwx, Leggi wraps the long ref
 * signature of ReadFromXml, Apri shows the form non-modally, and C<T> reaches the form's private
 * controls by reflection. The main path runs ExtractFromCWX, then the form and btnOK, then
 * mergeTwoXINFO and ReplaceDatiPraticaIntoCWX, and finally a second ExtractFromCWX that must show
 * the edits. The GIP counter lives in isolated storage under the user and the form's assembly, and
 * the tests delete or preset that file before use.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Xunit;
using XInfoNet;

// XInfoNet: the hearing data of a .cwx edited through FormXInfoNet, and strucXinfoNet as a
// library. The form's lists and formats are hidden strings: their ids stand for the texts here.
public class XInfoNetTests
{
    const string Rinvio = "2020533263";          // voce RINVIO di cbEsito
    const string FileContatore = "2020527072";   // file del progressivo GIP

    // Il .cwx più piccolo: il nodo ChryMarkers con un campo per riga (ReadFromXml salta l'elemento
    // che segue subito un altro senza spazi, e i .cwx veri sono scritti indentati).
    static string NuovoCwx(string tipoServizio, string ente = "2020532623", string altri = "")
    {
        // A GUID name gives each test its own file.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cwx");
        // The text in altri goes just before the closing tag, which lets a test check that extra
        // children survive a rewrite.
        File.WriteAllText(path, "<ChryMarkers>\n<TIPO_SERVIZIO>" + tipoServizio + "</TIPO_SERVIZIO>\n<ENTE>" + ente + "</ENTE>\n"
            + "<IMPUTATO>ROSSI</IMPUTATO>\n<GIUDICE>VERDI</GIUDICE>\n<PERSONA_INTERROGATA>BIANCHI</PERSONA_INTERROGATA>\n"
            + "<GIUDICI_ALATERE>\n<Elemento_1>GIALLI</Elemento_1>\n</GIUDICI_ALATERE>\n" + altri + "</ChryMarkers>");
        return path;
    }

    // ReadFromXml con le uscite che i test guardano.
    static bool Leggi(string path, strucXinfoNet letto, out double tempo, out int righe, Wiretap perizia)
    {
        // Every ref argument must be definitely assigned, so all of them start with a value here.
        // Only tempo and righe go back to the caller; perizia is filled in place.
        byte[] dati = null; var audio = new System.Collections.Queue(); string cron = "", stri = null, timing = null, parser = "", versione = "", av = "";
        bool gz = true; int colonne = 0, cursore = 0; double pos = 0;
        tempo = 0; righe = 0;
        return strucXinfoNet.ReadFromXml(path, letto, ref dati, ref audio, ref cron, ref stri, ref timing, ref gz, ref righe, ref colonne, ref parser, ref tempo, perizia, ref versione, ref av, ref pos, ref cursore);
    }

    // Come `part.exe xinfo FILE`: estrae il record e mostra il form (qui non modale).
    static FormXInfoNet Apri(strucXinfoNet dati, bool oft = false, bool soloDB = false)
    {
        // Show rather than ShowDialog lets the test go on, click buttons and then read
        // DialogResult and StructDatiXInfo.
        var form = new FormXInfoNet(dati, false, oft, soloDB);
        form.Show();
        return form;
    }

    static T C<T>(FormXInfoNet form, string nome)
    {
        // A misspelt name makes GetField return null and GetValue throw NullReferenceException. A
        // field of another type makes the cast throw InvalidCastException.
        return (T)typeof(FormXInfoNet).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void NewRecordStartsReset()
    {
        var record = new strucXinfoNet();
        // A new record starts with m_sGiudice non-null; the merge test shows it as "".
        Assert.NotNull(record.m_sGiudice);
    }

    [Fact]
    public void OkWritesFieldsOfSeveralTabsAndSecondOpenShowsThem()
    {
        // The extra children TIMEWORK 2.5, iRows 3 and textBoxRIT "RIT 12" are read back at the
        // end through tempo, righe and perizia. This proves the rewrite kept nodes the form does
        // not edit.
        var cwx = NuovoCwx("2020524120", altri: "<TIMEWORK>2.5</TIMEWORK>\n<PDFxmlversion iRows=\"3\" />\n<WIRETAP textBoxRIT=\"RIT 12\" />\n");
        var dati = strucXinfoNet.ExtractFromCWX(cwx);
        using (var form = Apri(dati))
        {
            C<TextBox>(form, "tbImpP").Text = "ROSSI E NERI";
            // The file already holds GIALLI as row 0, so after reopening, ARANCI must be row 1.
            C<DataGridView>(form, "dgvGiudiceALatere").Rows.Add("ARANCI");
            C<ComboBox>(form, "cbEsito").SelectedItem = Rinvio;
            C<Button>(form, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // A field left untouched (PERSONA_INTERROGATA from the file) still reaches the record
            // returned by the form.
            Assert.Equal("BIANCHI", form.StructDatiXInfo.m_sPersona_Interrogata);
            strucXinfoNet.mergeTwoXINFO(dati, form.StructDatiXInfo);
            Assert.True(strucXinfoNet.ReplaceDatiPraticaIntoCWX(cwx, form.StructDatiXInfo));
        }
        using (var form = Apri(strucXinfoNet.ExtractFromCWX(cwx)))
        {
            Assert.Equal("ROSSI E NERI", C<TextBox>(form, "tbImpP").Text);
            Assert.Equal("ARANCI", C<DataGridView>(form, "dgvGiudiceALatere").Rows[1].Cells[0].Value);
            Assert.Equal(Rinvio, C<ComboBox>(form, "cbEsito").Text);
            // Choosing the RINVIO outcome must enable the outcome-date picker once the form is
            // reopened.
            Assert.True(C<DateTimePicker>(form, "dtpEsitoUd").Enabled);
            Assert.Equal("BIANCHI", C<TextBox>(form, "TbIPersInt").Text);
            Assert.Equal("VERDI", C<TextBox>(form, "txtGiudice").Text);
        }
        // Gli altri figli del nodo ChryMarkers restano.
        double tempo; int righe; var perizia = new Wiretap();
        Assert.True(Leggi(cwx, new strucXinfoNet(), out tempo, out righe, perizia));
        Assert.Equal(2.5, tempo);
        Assert.Equal(3, righe);
        Assert.Equal("RIT 12", perizia.textBoxRIT);
    }

    [Fact]
    public void CancelLeavesFileAsItWas()
    {
        var cwx = NuovoCwx("2020524120");
        // The byte-for-byte comparison shows that Cancel wrote nothing to the file.
        var prima = File.ReadAllBytes(cwx);
        using (var form = Apri(strucXinfoNet.ExtractFromCWX(cwx)))
        {
            C<TextBox>(form, "tbImpP").Text = "ALTRO";
            C<Button>(form, "btnCancel").PerformClick();
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }
        Assert.Equal(prima, File.ReadAllBytes(cwx));
    }

    static IsolatedStorageFile Archivio()
    {
        // This is the store for the user and the assembly, with the form's code base as evidence.
        // It has to match the store the form writes to, or LeggiContatore would not find the
        // counter.
        return IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, new Url(typeof(FormXInfoNet).Assembly.CodeBase));
    }

    static string[] LeggiContatore()
    {
        using (var s = new IsolatedStorageFileStream(FileContatore, FileMode.Open, Archivio()))
            return (string[])new XmlSerializer(typeof(string[])).Deserialize(s);
    }

    [Fact]
    public void GipProgressiveNumbersFromIsolatedStorage()
    {
        // Deleting the file makes the first click start from no stored counter.
        if (Archivio().GetFileNames(FileContatore).Length > 0) Archivio().DeleteFile(FileContatore);
        using (var form = Apri(strucXinfoNet.ExtractFromCWX(NuovoCwx("2020524156"))))
        {
            // The tab is selected first because PerformClick acts only when the button can be
            // selected, and controls on a hidden tab page are not visible.
            C<TabControl>(form, "tpgMain").SelectedTab = C<TabPage>(form, "tpgDatiInter");
            var progressivo = C<Button>(form, "btnProgressivo");
            var rgnr = C<TextBox>(form, "tbIRGNR");
            progressivo.PerformClick();
            var primo = rgnr.Text;
            progressivo.PerformClick();
            // The first value must equal the three hidden ids joined, and the second click must
            // produce a different value.
            Assert.Equal("2020527049" + "2020527089" + "2020527097", primo);
            Assert.NotEqual(primo, rgnr.Text);
            Assert.Equal(DateTime.Now.Date.ToShortDateString(), LeggiContatore()[0]);
        }
    }

    // Un contatore lungo riscritto più corto: letto (try) e illeggibile come numero (catch).
    [Theory]
    [InlineData("00000000000000000000000005")]
    [InlineData("non-un-numero-ma-un-testo-lungo")]
    public void GipProgressiveRewriteLeavesNoTrailingBytes(string contatore)
    {
        // FileMode.Create truncates the file, so it holds only today's date and the long test
        // value.
        using (var s = new IsolatedStorageFileStream(FileContatore, FileMode.Create, Archivio()))
            new XmlSerializer(typeof(string[])).Serialize(s, new[] { DateTime.Now.Date.ToShortDateString(), contatore });
        using (var form = Apri(strucXinfoNet.ExtractFromCWX(NuovoCwx("2020524156"))))
        {
            C<TabControl>(form, "tpgMain").SelectedTab = C<TabPage>(form, "tpgDatiInter");
            C<Button>(form, "btnProgressivo").PerformClick();
        }
        // Deserializing successfully shows that the shorter rewrite left no bytes of the longer
        // old content after its end, whether the value parsed as a number or not.
        Assert.Equal(DateTime.Now.Date.ToShortDateString(), LeggiContatore()[0]);
    }

    [Fact]
    public void OftLocksEntityAndKeepsItWhenServiceTypeChanges()
    {
        var dati = strucXinfoNet.ExtractFromCWX(NuovoCwx("2020524120", "ENTE OFT"));
        using (var form = Apri(dati, oft: true))
        {
            Assert.False(C<ComboBox>(form, "cbEnte").Enabled);
            Assert.False(C<ComboBox>(form, "cbSezione").Enabled);
            Assert.True(C<TextBox>(form, "txtSezDist").ReadOnly);
            // In OFT mode, changing the service type must not reset the entity from the file.
            C<ComboBox>(form, "cbTServ").SelectedIndex = 0;
            C<Button>(form, "btnOK").PerformClick();
            Assert.Equal("ENTE OFT", form.StructDatiXInfo.m_sEnte);
        }
    }

    [Fact]
    public void DbOnlyModeLeavesOnlyNumbersEntitySectionAndDateEditable()
    {
        // The DB-only mode is the fourth constructor argument.
        using (var form = Apri(strucXinfoNet.ExtractFromCWX(NuovoCwx("2020524120")), soloDB: true))
        {
            Assert.False(C<ComboBox>(form, "cbTServ").Enabled);
            Assert.False(C<TextBox>(form, "tbImpP").Enabled);
            Assert.False(C<TextBox>(form, "txtPG").Enabled);
            Assert.True(C<TextBox>(form, "tbNRG").Enabled);
            Assert.True(C<TextBox>(form, "tbRGNR").Enabled);
            Assert.True(C<ComboBox>(form, "cbEnte").Enabled);
            Assert.True(C<ComboBox>(form, "cbSezione").Enabled);
            Assert.True(C<DateTimePicker>(form, "dtpProc").Enabled);
        }
    }

    static strucXinfoNet Record()
    {
        var r = new strucXinfoNet();
        r.m_sTipoServizio = "decrittore";
        r.m_sEnte = "TRIB. GIP";
        // The "<ex>" markup is kept verbatim by the XML round trip but removed from
        // GIUDICI_PRESENTI, which leaves "ROSSI  MARIO" with two spaces.
        r.m_sGiudice = "ROSSI <ex> MARIO";
        r.isPresidente = true;
        r.m_sPG = "NERI";
        r.m_sEsito = "Verbale di udienza che non risulta essere un rinvio";
        r.m_sDataRinvio = "01/02/2020";
        // The accented note checks that the text encoding survives each round trip.
        r.m_sNote = "perché";
        r.m_vStrGiudiceALatere.Add("GIALLI");
        r.m_vStrGiudiceALatere.Add("ARANCI");
        r.m_vStrGiudicePopolare.Add("VIOLA");
        return r;
    }

    [Fact]
    public void WriteInXmlThenReadFromXmlGivesTheRecordBack()
    {
        // GetTempFileName creates an empty file, which XmlTextWriter then overwrites.
        var path = Path.GetTempFileName();
        // Scritto con la virgola come separatore decimale, letto come su ogni sistema.
        var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
        // it-IT uses a comma as decimal separator, so 2.5 may be written as "2,5". The culture is
        // restored in finally so that later tests do not inherit it.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
        try
        {
            // A null encoding makes XmlTextWriter write UTF-8. Indentation matters because
            // ReadFromXml skips an element that directly follows another.
            using (var w = new XmlTextWriter(path, null) { Formatting = Formatting.Indented })
            {
                w.WriteStartElement("ChryMarkers");
                strucXinfoNet.WriteInXml(w, Record(), 2.5);
                w.WriteEndElement();
            }
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
        }
        var letto = new strucXinfoNet();
        double tempo; int righe;
        using (new Dialogs())
            Assert.True(Leggi(path, letto, out tempo, out righe, new Wiretap()));
        Assert.Equal("ROSSI <ex> MARIO", letto.m_sGiudice);
        Assert.True(letto.isPresidente);
        Assert.Equal(new[] { "GIALLI", "ARANCI" }, letto.m_vStrGiudiceALatere);
        Assert.Equal(new[] { "VIOLA" }, letto.m_vStrGiudicePopolare);
        Assert.Equal("perché", letto.m_sNote);
        Assert.Equal(2.5, tempo);
    }

    [Fact]
    public void CwxThatCannotBeReadOrHasNoMarkersIsRefused()
    {
        // A path that does not exist yields null instead of an exception.
        Assert.Null(strucXinfoNet.ExtractFromCWX(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cwx")));
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "<Altro><IMPUTATO>ROSSI</IMPUTATO></Altro>");
        // A root other than ChryMarkers is refused: the call returns false and the file text stays
        // identical.
        Assert.False(strucXinfoNet.ReplaceDatiPraticaIntoCWX(path, Record()));
        Assert.Equal("<Altro><IMPUTATO>ROSSI</IMPUTATO></Altro>", File.ReadAllText(path));
    }

    [Fact]
    public void MergeFillsOnlyBlankFields()
    {
        var dst = new strucXinfoNet();
        dst.m_sPG = "BLU";
        dst.m_vStrGiudicePopolare.Add("ROSA");
        // The source comes first and the destination second. Blank fields such as m_sTipoServizio
        // and the a-latere list are filled, while set fields (BLU, ROSA) stay. m_sGiudice is left
        // "" even though the source has a value.
        strucXinfoNet.mergeTwoXINFO(Record(), dst);
        Assert.Equal("decrittore", dst.m_sTipoServizio);
        Assert.Equal("BLU", dst.m_sPG);
        Assert.Equal("", dst.m_sGiudice);
        Assert.Equal(new[] { "GIALLI", "ARANCI" }, dst.m_vStrGiudiceALatere);
        Assert.Equal(new[] { "ROSA" }, dst.m_vStrGiudicePopolare);
    }

    [Fact]
    public void EsportaStringaDati2ThenRecuperaDati2GivesTheRecordBack()
    {
        var letto = new strucXinfoNet();
        letto.RecuperaDati2(Record().EsportaStringaDati2());
        Assert.Equal("perché", letto.m_sNote);
        Assert.True(letto.isPresidente);
        Assert.Equal(new[] { "GIALLI", "ARANCI" }, letto.m_vStrGiudiceALatere);
        // RecuperaDati also accepts the Dati2 string. Reading into the same record leaves two
        // a-latere judges, not four.
        letto.RecuperaDati(Record().EsportaStringaDati2());
        Assert.Equal("perché", letto.m_sNote);
        Assert.Equal(new[] { "GIALLI", "ARANCI" }, letto.m_vStrGiudiceALatere);
    }

    [Fact]
    public void ReportTextsFromAFilledRecord()
    {
        var r = Record();
        var nl = Environment.NewLine;
        // Each judge gets one line ending in NewLine, in this order: president, then a-latere
        // judges, then popular judges, each with its role in brackets.
        Assert.Equal("ROSSI  MARIO (Presidente)" + nl + "GIALLI (Giudice a latere)" + nl + "ARANCI (Giudice a latere)" + nl + "VIOLA (Giudice popolare)" + nl, r.GIUDICI_PRESENTI);
        Assert.Equal("NERI (P.G.)" + nl, r.PUBBLICO_MINISTERO);
        // "TRIB. GIP" gives the rite "GIP", and "T.CIVILE DI TORINO" later gives "civile".
        Assert.Equal("GIP", r.RITO);
        Assert.Equal("Verbale di udienza che non risulta essere un rinvio", r.ESITO);
        // m_sTipoServizio "decrittore" gives "il Decrittore".
        Assert.Equal("il Decrittore", r.VERBALE_REDATTO_DA);
        r.m_sEsito = Rinvio;
        // With the RINVIO outcome, ESITO becomes "Rinviata a " followed by m_sDataRinvio.
        Assert.Equal("Rinviata a 01/02/2020", r.ESITO);
        r.m_sEnte = "T.CIVILE DI TORINO";
        Assert.Equal("civile", r.RITO);
        r.m_sPG = "NERI[sost.] <i>BLU</i>";
        // The "[sost.]" marker and the tags are removed, and the two names are joined by one
        // space.
        Assert.Equal("NERI BLU (P.G.)" + nl, r.PUBBLICO_MINISTERO);
    }
}

/*
 * Exercises the signing form and the page-count verb against real PDFs and checks the results with
 * external tools. FirmaCertificato is built once for the class: it points Mono's certificate store
 * at a temp folder and imports a fresh self-signed certificate into it. Each test gets its own
 * subfolder with a blank three-page PDF, and the settings are reset to their defaults before and
 * after it. Forms are driven through private fields read by reflection, modal dialogs are answered
 * by Dialogs, and the output is checked with pdfsig, pdftoppm and the raw PDF text.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FinalTALRITOR;
using PDFSignDll;
using Xunit;

// Gives the class's tests a certificate store of their own (Mono keeps the current user's under
// XDG_CONFIG_HOME/.mono), so a user's certificates and keys take no part, and adds to it a
// self-signed RSA certificate with its key, as a user would with certmgr.
public class FirmaCertificato : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "FirmaTests_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Saved so Dispose can put the variable back; it is null when the variable was unset, and
    /// setting null then removes it.
    /// </summary>
    readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public FirmaCertificato()
    {
        Directory.CreateDirectory(Dir);
        // Must be set before certmgr runs so the certificate lands in the temp store and not in
        // the user's.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        // Self-signed 2048-bit RSA certificate valid for two days, with an unencrypted key; its CN
        // is the signer the invisible-signature test expects.
        FirmaTests.Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=FirmaTests -keyout k.pem -out c.pem", Dir);
        FirmaTests.Run("openssl", "pkcs12 -export -in c.pem -inkey k.pem -out c.pfx -passout pass:prova -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", Dir);
        // Imports c.pfx into the current user's My store, using the same password, prova, that
        // openssl gave it.
        FirmaTests.Run("certmgr", "-add -c -p prova My c.pfx", Dir);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        Directory.Delete(Dir, true);
    }
}

// FormFirmaPDF (FinalTALRITOR) as `part.exe firma` opens it, and UtilityFinalizz as `part.exe pagine` runs it.
public class FirmaTests : IClassFixture<FirmaCertificato>, IDisposable
{
    readonly string dir;
    readonly string pdf;

    public FirmaTests(FirmaCertificato cert)
    {
        // xUnit builds this class once per test, so each test gets its own folder inside the
        // fixture's, and the folder is removed along with the fixture's.
        dir = Path.Combine(cert.Dir, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        pdf = Path.Combine(dir, "atto.pdf");
        var doc = new PdfSharp.Pdf.PdfDocument();
        for (int i = 0; i < 3; i++) doc.AddPage();
        doc.Save(pdf);
        Defaults();
    }

    public void Dispose()
    {
        Defaults();
    }

    // Puts back the settings' defaults (under Mono, Reset after a Save in the same process keeps the saved values).
    static void Defaults()
    {
        var settings = FinalTALRITOR.Properties.Settings1.GetInstance();
        // Each default is stored as an invariant string; the property type's converter turns it
        // back (for example "True" into a bool), and a null default stays null.
        foreach (SettingsProperty p in settings.Properties)
            settings[p.Name] = p.DefaultValue == null ? null : TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString((string)p.DefaultValue);
        // Saving writes the defaults back, so values saved by one test do not reach the next.
        settings.Save();
    }

    internal static string Run(string exe, string args, string cwd = null)
    {
        var p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = cwd ?? "" });
        // Standard output is read to the end before WaitForExit, so a full pipe cannot keep the
        // process waiting.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    static FormFirmaPDF Open()
    {
        var f = new FormFirmaPDF();
        // Show rather than ShowDialog leaves the test thread free to set controls and click
        // buttons.
        f.Show();
        return f;
    }

    string Signed => Path.Combine(dir, "atto (Firmato digitalmente).pdf");

    // Browses to the PDF and applies the signature, answering the closing message box.
    static Dialogs Apply(FormFirmaPDF f, string file, params string[] answers)
    {
        // Each Dialogs answers only the dialogs opened during its click: the first gives the file
        // dialog the path, and the second answers the signing's message boxes and is returned so
        // callers can read Seen.
        using (new Dialogs(file)) F<Button>(f, "cmdApriFILE").PerformClick();
        var dialogs = new Dialogs(answers);
        using (dialogs) F<Button>(f, "cmdConferma").PerformClick();
        return dialogs;
    }

    // Dark pixels of page `page` (1-based) in the given corner, from pdftoppm's 10 dpi grey rendering.
    int Dark(string file, int page, bool bottom, bool right)
    {
        string png = Path.Combine(dir, "p" + page);
        Run("pdftoppm", $"-r 10 -gray -png -f {page} -l {page} -singlefile \"{file}\" \"{png}\"");
        using (var b = new Bitmap(png + ".png"))
        {
            int n = 0;
            // Scans a corner block one third of the width and one sixth of the height and counts
            // pixels with a red value below 128, which means dark in a grey image; a page 83 px
            // wide gives a block 27 px wide.
            for (int x = 0; x < b.Width / 3; x++)
                for (int y = 0; y < b.Height / 6; y++)
                    if (b.GetPixel(right ? b.Width - 1 - x : x, bottom ? b.Height - 1 - y : y).R < 128) n++;
            return n;
        }
    }

    [Fact]
    public void InvisibleSignatureIsValidWithTheReason()
    {
        var f = Open();
        F<ComboBox>(f, "cmbMotivoFirma").Text = "Verifica";
        Dialogs d = Apply(f, pdf, "OK");
        // A single message box titled "File firmato ", answered OK, means the signing finished
        // without any other prompt.
        Assert.Equal(new[] { "File firmato " }, d.Seen);
        string sig = Run("pdfsig", "\"" + Signed + "\"");
        Assert.Contains("Signature Validation: Signature is Valid.", sig);
        Assert.Contains("Signer full Distinguished Name: CN=FirmaTests", sig);
        Assert.Contains("/Reason(Verifica)", File.ReadAllText(Signed));
        // An all-zero annotation rectangle means the signature has no visible box.
        Assert.Equal("0 0 0 0", Regex.Match(File.ReadAllText(Signed), @"/Rect\[([^\]]*)\]").Groups[1].Value);
        f.Close();
    }

    [Fact]
    public void VisibleSignatureGoesOnTheChosenPagesAndCorner()
    {
        string black = Path.Combine(dir, "nero.png");
        // A solid black image makes any drawn signature show up as dark pixels.
        using (var b = new Bitmap(60, 20))
        {
            using (var g = Graphics.FromImage(b)) g.Clear(Color.Black);
            b.Save(black);
        }
        var f = Open();
        F<CheckBox>(f, "chkIsSignatureVisible").Checked = true;
        F<RadioButton>(f, "rdboDocumentBottomLeft").Checked = true;
        F<RadioButton>(f, "rdboAllPages").Checked = true;
        F<CheckBox>(f, "chkSoloimmagine").Checked = true;
        using (new Dialogs(black)) F<Button>(f, "cmdScegliImmagine").PerformClick();
        Apply(f, pdf, "OK");
        Assert.Contains("Signature is Valid.", Run("pdfsig", "\"" + Signed + "\""));
        for (int page = 1; page <= 3; page++)
        {
            // Every page must have dark pixels bottom-left and none top-right.
            Assert.True(Dark(Signed, page, true, false) > 0, "page " + page);
            Assert.Equal(0, Dark(Signed, page, false, true));
        }

        // First page only, top right, text over the image as background.
        F<RadioButton>(f, "rdboDocumentTopRight").Checked = true;
        F<RadioButton>(f, "rdboFirstPage").Checked = true;
        F<CheckBox>(f, "chkSoloimmagine").Checked = false;
        F<CheckBox>(f, "chkUsaComeSfondo").Checked = true;
        F<TextBox>(f, "txtFirmaText").Text = "Firmato";
        // The signed copy already exists from the first Apply, so a prompt comes first; Yes lets
        // the new signature replace it, as the checks below confirm.
        Assert.Equal(new[] { "Operazione annullata", "File firmato " }, Apply(f, pdf, "Yes", "OK").Seen);
        Assert.True(Dark(Signed, 1, false, true) > 0);
        // Now only page 1 is dark top-right, and page 1's bottom-left is clear, so the earlier
        // file was replaced.
        Assert.Equal(0, Dark(Signed, 2, false, true) + Dark(Signed, 3, false, true) + Dark(Signed, 1, true, false));
        f.Close();
    }

    [Fact]
    public void MissingFileWrongTypeAndExistingCopyAreRefused()
    {
        var f = Open();
        F<TextBox>(f, "txtFilePDF").Text = Path.Combine(dir, "manca.pdf");
        using (var d = new Dialogs("OK"))
        {
            F<Button>(f, "cmdConferma").PerformClick();
            Assert.Equal(new[] { "Operazione annullata" }, d.Seen);
        }
        string txt = Path.Combine(dir, "atto.txt");
        File.Copy(pdf, txt);
        Assert.Equal(new[] { "Operazione annullata" }, Apply(f, txt, "OK").Seen);
        File.WriteAllText(Signed, "vecchia");
        // With the signed copy already present, No cancels, and the old content stays untouched.
        Assert.Equal(new[] { "Operazione annullata" }, Apply(f, pdf, "No").Seen);
        Assert.Equal("vecchia", File.ReadAllText(Signed));
        f.Close();
    }

    [Fact]
    public void ChoicesComeBackOnTheNextOpening()
    {
        string image = Path.Combine(dir, "firma.png");
        new Bitmap(20, 10).Save(image);
        var reasons = new StringCollection();
        for (int i = 0; i < 30; i++) reasons.Add("motivo " + i);
        // Thirty stored reasons let the test see how the list is trimmed when a new reason is
        // saved.
        FinalTALRITOR.Properties.Settings1.GetInstance().motivifirma = reasons;

        var f = Open();
        F<CheckBox>(f, "chkIsSignatureVisible").Checked = true;
        using (new Dialogs(image)) F<Button>(f, "cmdScegliImmagine").PerformClick();
        f.Close();
        // Browsing keeps the image's folder for the next browse; the image itself is kept by Applica.
        f = Open();
        Assert.Equal("", F<TextBox>(f, "txtImagePath").Text);
        Assert.Equal(dir, FinalTALRITOR.Properties.Settings1.GetInstance().ultimacartellafigura);
        F<CheckBox>(f, "chkIsSignatureVisible").Checked = true;
        F<RadioButton>(f, "rdboLastPage").Checked = true;
        F<CheckBox>(f, "chkUsaComeSfondo").Checked = true;
        F<TextBox>(f, "txtFirmaText").Text = "Mario Rossi";
        F<ComboBox>(f, "cmbMotivoFirma").Text = "Nuovo motivo";
        using (new Dialogs(image)) F<Button>(f, "cmdScegliImmagine").PerformClick();
        F<CheckBox>(f, "chkSoloimmagine").Checked = true;
        // Image-only makes the signature text read-only, and turning it off makes the text
        // editable again.
        Assert.True(F<TextBox>(f, "txtFirmaText").ReadOnly);
        F<CheckBox>(f, "chkSoloimmagine").Checked = false;
        Assert.False(F<TextBox>(f, "txtFirmaText").ReadOnly);
        Assert.True(F<TextBox>(f, "txtFilePDF").ReadOnly);
        Apply(f, pdf, "OK");
        f.Close();

        var g = Open();
        Assert.True(F<CheckBox>(g, "chkIsSignatureVisible").Checked);
        Assert.True(F<RadioButton>(g, "rdboLastPage").Checked);
        Assert.True(F<CheckBox>(g, "chkUsaComeSfondo").Checked);
        Assert.Equal("Mario Rossi", F<TextBox>(g, "txtFirmaText").Text);
        Assert.Equal("Nuovo motivo", F<ComboBox>(g, "cmbMotivoFirma").Text);
        var items = F<ComboBox>(g, "cmbMotivoFirma").Items.Cast<string>().ToList();
        // The saved list is expected to hold 33 entries, without the oldest (motivo 0) and with
        // the new reason last.
        Assert.Equal(3 + 30, items.Count);
        Assert.DoesNotContain("motivo 0", items);
        Assert.Equal("Nuovo motivo", items.Last());
        // Unlike the image from the abandoned first browse, the image chosen before Applica comes
        // back together with its preview.
        Assert.Equal(image, F<TextBox>(g, "txtImagePath").Text);
        Assert.NotNull(F<PictureBox>(g, "pbxImage").Image);
        g.Close();
    }

    [Fact]
    public void EachPositionIsRestoredAsItWasChosen()
    {
        var onScreen = new[]
        {
            Tuple.Create("rdboDocumentTopLeft", BasicSignatureLocation.DocumentTopLeft),
            Tuple.Create("rdboDocumentTopCenter", BasicSignatureLocation.DocumentTopCenter),
            Tuple.Create("rdboDocumentTopRight", BasicSignatureLocation.DocumentTopRight),
            Tuple.Create("rdboDocumentBottomLeft", BasicSignatureLocation.DocumentBottomLeft),
            Tuple.Create("rdboDocumentBottomCenter", BasicSignatureLocation.DocumentBottomCenter),
            Tuple.Create("rdboDocumentBottomRight", BasicSignatureLocation.DocumentBottomRight),
        };
        // Going forward then back chooses each position after a different one, and BottomRight
        // twice in a row, so the restore cannot depend on the previous choice.
        foreach (var chosen in onScreen.Concat(onScreen.AsEnumerable().Reverse()))
        {
            var f = Open();
            F<RadioButton>(f, chosen.Item1).Checked = true;
            Assert.Equal(chosen.Item2, F<BasicSignatureLocation>(f, "signlocation"));
            f.Close();
            var g = Open();
            Assert.True(F<RadioButton>(g, chosen.Item1).Checked, chosen.Item1);
            Assert.Equal(chosen.Item2, F<BasicSignatureLocation>(g, "signlocation"));
            g.Close();
        }
    }

    [Fact]
    public void PagineCountsWithBothMethodsAndFailsQuietly()
    {
        string broken = Path.Combine(dir, "rotto.pdf");
        File.WriteAllText(broken, "%PDF-1.4 rotto");
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Main writes its counts to Console, so the output is captured, and finally restores the
        // console even if Invoke throws.
        Console.SetOut(output);
        try
        {
            // Program.Main is not public, so it is reached by reflection and given the same
            // arguments as `part.exe pagine file`.
            foreach (string file in new[] { pdf, Path.Combine(dir, "manca.pdf"), broken })
                typeof(MediaDocumentForm).Assembly.GetType("Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { "pagine", file } });
        }
        finally
        {
            Console.SetOut(console);
        }
        // Each file gives one PdfSharp line and one iPDFSign line; a missing or broken file gives
        // False 0 instead of throwing.
        Assert.Equal("PdfSharp: True 3|iPDFSign: True 3|PdfSharp: False 0|iPDFSign: False 0|PdfSharp: False 0|iPDFSign: False 0",
            string.Join("|", output.ToString().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)));

        var editor = new DevExpress.XtraRichEdit.RichEditControl();
        string rtf = Path.Combine(dir, "lungo.txt");
        // 120 short lines are expected to fill three pages in the editor, and both counting
        // methods must agree on that number.
        File.WriteAllLines(rtf, Enumerable.Range(1, 120).Select(i => "Riga " + i));
        editor.LoadDocument(rtf);
        int a, b;
        Assert.True(UtilityFinalizz.ContaPagineDiRichEdit_PdfSharp(editor, out a));
        Assert.True(UtilityFinalizz.ContaPagineDiRichEdit_iPDFSign(editor, out b));
        Assert.Equal(3, a);
        Assert.Equal(a, b);
    }
}

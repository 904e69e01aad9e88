/*
 * Tests the settings form and the connection data it stores. The form is driven through private
 * controls reached by reflection, and DataForConnectHttp and the hash helpers are also called
 * directly. The settings XML path is derived from the per-test profile under the parent of the
 * local app data folder. Dispose removes that file, the temp folder, and the STROM WorkData folder
 * when this run created it and left it empty. Modal dialogs are answered either by a polling Timer
 * or by the Dialogs helper.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Com.MelleRex.STROM.SettingsUtilityShrd;
using Xunit;
using ZalneLix;
using ZalneLixShrd;

// FormSettings (ZalneLix) over DataForConnectHttp (ZalneLixShrd). Each test has its own profile, so the settings
// file goes where the code puts it without touching a user's profile, and is deleted afterwards.
public class SettingsTests : IDisposable
{
    readonly string profile = "SettingsTests_" + Guid.NewGuid().ToString("N");
    readonly string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    /// <summary>
    /// This is the folder the form offers as its default directory on first open.
    /// </summary>
    readonly string workData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "STROM WorkData");
    readonly bool hadWorkData;

    public SettingsTests()
    {
        // Recorded before any form runs, so Dispose can tell whether the folder appeared during
        // the test.
        hadWorkData = Directory.Exists(workData);
        Directory.CreateDirectory(tmp);
    }

    public void Dispose()
    {
        // OkThatCannotStoreSaysSoAndStaysOpen puts a directory at the settings path, so that
        // directory goes first; File.Delete then does nothing when no file is there.
        if (Directory.Exists(SettingsFile)) Directory.Delete(SettingsFile);
        File.Delete(SettingsFile);
        Directory.Delete(tmp, true);
        // Only an empty folder is removed, so anything a user keeps there stays.
        if (!hadWorkData && Directory.Exists(workData) && !Directory.EnumerateFileSystemEntries(workData).Any())
            Directory.Delete(workData);
    }

    /// <summary>
    /// LocalUserAppDataPath ends in a per-version folder, and taking its parent puts the file
    /// beside the version folders, named after the profile.
    /// </summary>
    string SettingsFile => Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), "STROMSETS_" + profile + ".xml");

    FormSettings Open()
    {
        var f = new FormSettings(profile);
        f.Show();
        return f;
    }

    /// <summary>
    /// Reads a private instance field by name; a misspelt name ends in a NullReferenceException,
    /// and a wrong T ends in an InvalidCastException.
    /// </summary>
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// <summary>
    /// Searches depth-first and tests each child before its descendants, returning the first
    /// control of type T that passes ok, or null when none does.
    /// </summary>
    static T Find<T>(Control c, Func<T, bool> ok) where T : Control
    {
        foreach (Control x in c.Controls)
        {
            if (x is T t && ok(t)) return t;
            T r = Find(x, ok);
            if (r != null) return r;
        }
        return null;
    }

    // Answers the next modal dialog as a user would, from the dialog's own message loop.
    static void WhenModal(Action<Form> answer)
    {
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
            if (d == null) return;
            // The timer stops before answering, so it answers only one dialog even if the answer
            // opens another.
            timer.Stop();
            answer(d);
        };
        timer.Start();
    }

    [Fact]
    public void FirstOpenShowsTheDefaults()
    {
        var f = Open();
        // On first open the name is empty, while the addresses, the folder and the checkbox come
        // from built-in defaults.
        Assert.Equal("", F<TextBox>(f, "textBox_Name").Text);
        Assert.Equal("10.18.0.1", F<TextBox>(f, "textBox_Address").Text);
        Assert.Equal("10.18.0.1:50121", F<TextBox>(f, "textBox_FTPaddress").Text);
        Assert.Equal("10.18.0.1", F<TextBox>(f, "textBox_ServizioEventi").Text);
        Assert.Equal(workData, F<TextBox>(f, "textBox_DefaultDirectory").Text);
        Assert.True(F<CheckBox>(f, "cbSbChryne").Checked);
        f.Close();
    }

    [Fact]
    public void OkStoresEncryptedAndNextOpenShowsThem()
    {
        // This folder doesn't exist yet; the assertion after OK shows that the form creates it.
        string folder = Path.Combine(tmp, "lavoro");
        var f = Open();
        F<TextBox>(f, "textBox_Name").Text = "mario.rossi";
        F<TextBox>(f, "textBox_Password").Text = "segreta1";
        F<TextBox>(f, "textBox_Address").Text = "127.0.0.1";
        F<TextBox>(f, "textBox_FTPaddress").Text = "127.0.0.1:2121";
        F<TextBox>(f, "textBox_ServizioEventi").Text = "127.0.0.1:8080";
        F<TextBox>(f, "textBox_DefaultDirectory").Text = folder;
        F<CheckBox>(f, "cbSbChryne").Checked = false;
        F<Button>(f, "button_OK").PerformClick();
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.True(Directory.Exists(folder));
        string xml = File.ReadAllText(SettingsFile);
        // Neither the name nor the password appears in the stored XML as plain text, yet the next
        // form shows both, so they are read back and turned into text again.
        Assert.DoesNotContain("mario.rossi", xml);
        Assert.DoesNotContain("segreta1", xml);

        var g = Open();
        Assert.Equal("mario.rossi", F<TextBox>(g, "textBox_Name").Text);
        Assert.Equal("segreta1", F<TextBox>(g, "textBox_Password").Text);
        Assert.Equal("127.0.0.1", F<TextBox>(g, "textBox_Address").Text);
        Assert.Equal("127.0.0.1:8080", F<TextBox>(g, "textBox_ServizioEventi").Text);
        // The folder comes back with backslashes and a trailing one, so on a Unix temp path
        // /tmp/x/lavoro is shown as \tmp\x\lavoro\.
        Assert.Equal(folder.Replace('/', '\\') + "\\", F<TextBox>(g, "textBox_DefaultDirectory").Text);
        Assert.False(F<CheckBox>(g, "cbSbChryne").Checked);
        Assert.Equal("127.0.0.1", g.ConnectionData.FTPOnlyAddress);
        Assert.Equal("2121", g.ConnectionData.FTPPortNumber);
        g.Close();
    }

    [Fact]
    public void OkThatCannotStoreSaysSoAndStaysOpen()
    {
        Directory.CreateDirectory(SettingsFile); // where the settings file goes, so it can't be written
        var f = Open();
        F<TextBox>(f, "textBox_Name").Text = "mario.rossi";
        // Dialogs answers each dialog with "OK" and keeps a list of them; one entry, "ATTENZIONE",
        // means one warning and no other dialog.
        using (var dialogs = new Dialogs("OK"))
        {
            F<Button>(f, "button_OK").PerformClick();
            Assert.Equal(new[] { "ATTENZIONE" }, dialogs.Seen);
        }
        // A failed store leaves DialogResult unset and the form open, so the user can try again.
        Assert.NotEqual(DialogResult.OK, f.DialogResult);
        Assert.True(f.Visible);
        f.Close();
    }

    [Fact]
    public void PasswordButtonPutsTheNewPasswordInTheBox()
    {
        var f = Open();
        F<TextBox>(f, "textBox_Name").Text = "mario.rossi";
        // The handler is armed before the click, because PerformClick blocks in the modal dialog
        // until that dialog closes.
        WhenModal(d =>
        {
            ((CambiaPassword)d).textBox1.Text = "nuova1";
            d.AcceptButton.PerformClick();
        });
        F<Button>(f, "button_ScegliPassword").PerformClick();
        // The text typed in the password dialog replaces the password box's content.
        Assert.Equal("nuova1", F<TextBox>(f, "textBox_Password").Text);
        f.Close();
    }

    [Fact]
    public void FolderButtonSetsTheFolder()
    {
        var f = Open();
        WhenModal(d =>
        {
            TreeView tree = Find<TreeView>(d, t => true);
            // Picks the child named "Personal" under the tree's first root node; the path asserted
            // below is that special folder.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
            Find<Button>(d, b => b.Text == "OK").PerformClick();
        });
        F<Button>(f, "button_sfoglia").PerformClick();
        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), F<TextBox>(f, "textBox_DefaultDirectory").Text);
        f.Close();
    }

    [Fact]
    public void CancelStoresNothing()
    {
        var f = Open();
        // Opening the form has already written the settings file, so it can be read here before
        // anything changes.
        byte[] before = File.ReadAllBytes(SettingsFile);
        F<TextBox>(f, "textBox_Name").Text = "mario.rossi";
        F<Button>(f, "button_Cancel").PerformClick();
        Assert.Equal(DialogResult.Cancel, f.DialogResult);
        // Cancel must leave the file byte for byte as it was.
        Assert.Equal(before, File.ReadAllBytes(SettingsFile));
    }

    [Fact]
    public void DataForConnectHttpStoresLoadsAndNamesTheHearingFolder()
    {
        // A "1.0" subfolder of the temp folder stands as the app data path that Store writes into.
        string appData = Path.Combine(tmp, "1.0");
        DataForConnectHttp d = DataForConnectHttp.CreateDataForConnectHttpFromPersonalData(profile, appData);
        d._nome = "mario.rossi";
        d._sbStromoChryne = "NO";
        d.defaultDirectory = tmp;
        d.Store(appData);
        // Storing under a folder whose parent is missing throws an IOException instead of creating
        // the folders.
        Assert.ThrowsAny<IOException>(() => d.Store(Path.Combine(tmp, "manca", "1.0")));
        DataForConnectHttp e;
        // The out overload returns true when stored data was found and loaded into e.
        Assert.True(DataForConnectHttp.CreateDataForConnectHttpFromPersonalData(profile, appData, out e));
        Assert.Equal("mario.rossi", e._nome);
        Assert.Equal("NO", e._sbStromoChryne);
        // The hearing folder is the default directory plus UD_, the date as yyyyMMdd, the second
        // argument, and the third with '/' turned into '.', ending in a backslash: 5 March 2024,
        // "TK1" and "12/2024" give UD_20240305_TK1_12.2024\.
        Assert.Equal(Path.Combine(tmp, "UD_20240305_TK1_12.2024\\"), e.getDefaultDirectory(new DateTime(2024, 3, 5), "TK1", "12/2024"));
    }

    [Fact]
    public void ConnectionPasswordsComeFromTheProgramSettings()
    {
        ZalneLix.DataForConnect d = ZalneLix.DataForConnect.CreateFromPersonalData(profile);
        // Parsing the connection string with SqlConnectionStringBuilder picks out just its
        // Password key.
        Assert.Equal("pw-db", new System.Data.SqlClient.SqlConnectionStringBuilder(d.GetConnectionString()).Password);
        Assert.Equal("pw-ftpwar", d.GetNetworkCredentialsForFTPwar().Password);
        Assert.Equal("pw-iis", d.GetNetworkCredentialsForIIS_FTP().Password);
        Assert.Equal("pw-perizie", d.GetNetworkCredentialsForPERIZIE().Password);
    }

    [Fact]
    public void SaltedHashFollowsTheChosenLayout()
    {
        // The base64 salt is decoded, so the expected hashes are built here independently of the
        // helpers.
        string salt = ZalneLix.CryptographynHelpers.GenerateSaltToBase64String();
        byte[] s = Convert.FromBase64String(salt);
        // ASP.NET-compatible: salt first, then the password in UTF-16.
        Assert.Equal(Convert.ToBase64String(SHA256.Create().ComputeHash(s.Concat(Encoding.Unicode.GetBytes("pwd")).ToArray())),
            ZalneLix.CryptographynHelpers.CalculateHashWithSalt("pwd", salt, ZalneLixShrd.CryptographynHelpers.HashAlgorithm_t.SHA256));
        // Otherwise: the password in UTF-8 first, then the salt.
        Assert.Equal(Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("pwd").Concat(s).ToArray())),
            ZalneLixShrd.CryptographynHelpers.CalculateHashWithSalt("pwd", salt, ZalneLixShrd.CryptographynHelpers.HashAlgorithm_t.MD5, false));
    }

    [Fact]
    public void CalculateMD5GivesTheFileHashInHex()
    {
        string file = Path.Combine(tmp, "a.txt");
        File.WriteAllText(file, "abc");
        // The hex MD5 of a file holding "abc" must be the same known value the Pelvino tests
        // check.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ZalneLix.ChryMD5FileCheck.CalculateMD5(file));
    }
}

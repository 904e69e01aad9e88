/*
 * Exercises the Pelvino helpers and the activation client against a local ServerAttivazioni. One
 * test makes a 1024-bit key pair in a temporary folder and checks that text encrypted with the
 * public key decrypts with the private key, with each key passed either as text or as a file path.
 * Another checks that four MD5 entry points agree on "abc". The server tests set the static
 * ActivePlusPostRequest.HttpServers and put the old value back afterwards, because every client
 * call reads that shared value.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ActivationServer;
using Pelvino;
using Xunit;

public class PelvinoTests
{
    [Fact]
    public void KeyFilesEncryptDecryptRoundTrip()
    {
        // A random subfolder of the temp path keeps this run's k.pbk and k.prv apart from any
        // other run's, and the whole folder is deleted at the end.
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        // Both path arguments are the same base name; the reads below show that the public key
        // lands in k.pbk and the private key in k.prv.
        Assert.True(AsymetricCryptHelper.GeneratePublicAndPrivateKey(1024, Path.Combine(dir, "k"), Path.Combine(dir, "k")));
        // Accented letters make the round trip also check that non-ASCII text survives encryption
        // and decryption.
        string testo = "Udienza del 3 marzo: è comparso il testimone, più volte citato.";

        // Each round trip pairs a text key with a file key, so two round trips cover all four
        // entry points.
        string cifrato = AsymetricCryptHelper.EncryptWithKey(testo, File.ReadAllText(Path.Combine(dir, "k.pbk")));
        Assert.Equal(testo, AsymetricCryptHelper.DecryptWithFileKey(cifrato, Path.Combine(dir, "k.prv")));
        cifrato = AsymetricCryptHelper.EncryptWithFileKey(testo, Path.Combine(dir, "k.pbk"));
        Assert.Equal(testo, AsymetricCryptHelper.DecryptWithKey(cifrato, File.ReadAllText(Path.Combine(dir, "k.prv"))));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void Md5OfFileBytesAndString()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "abc");
        // The expected value is the well-known MD5 of "abc" in lowercase hex, and the same bytes
        // must give it whether reached by file path, raw bytes or string.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5SumHelper.GetMD5(file));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5SumHelper.GetMD5SumFile(file));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5SumHelper.GetMD5SumByteArray(Encoding.ASCII.GetBytes("abc")));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5SumHelper.GetMD5SumString("abc"));
        File.Delete(file);
    }

    [Fact]
    public async Task EveryActivationQueryIsRefusedByTheServer()
    {
        // Binding port 0 makes the system pick a free loopback port, and stopping the listener at
        // once leaves that port for the activation server.
        var porta = new TcpListener(IPAddress.Loopback, 0);
        porta.Start();
        int port = ((IPEndPoint)porta.LocalEndpoint).Port;
        porta.Stop();
        var server = new ServerAttivazioni("http://127.0.0.1:" + port + "/");
        server.Start();
        string old = ActivePlusPostRequest.HttpServers;
        try
        {
            ActivePlusPostRequest.HttpServers = "127.0.0.1:" + port;
            const string k = "a+b/c=="; // una chiave base64 deve arrivare intatta
            // The seven blocking calls run on a pool thread, so a server that never answers fails
            // the test at the timeout instead of hanging it.
            var risposte = Task.Run(() => new[]
            {
                ActivePlusPostRequest.QueryAttivaFinalizzatore("S 1", k, "Soc&A", "2.0"),
                ActivePlusPostRequest.CheckFinalizzatore("S 1", k, "Soc&A"),
                ActivePlusPostRequest.VersioneFinalizzatore("Soc&A"),
                ActivePlusPostRequest.QueryAttivaCWord("S 1", k, "Soc&A", "2.0"),
                ActivePlusPostRequest.CheckCWord("S 1", k, "Soc&A"),
                ActivePlusPostRequest.VersioneCWord("Soc&A"),
                ActivePlusPostRequest.GetPublicKey("2.0", "Soc&A"),
            });
            // WhenAny returns whichever task ends first; if that is the delay, the queries took
            // over 60 seconds and the assertion fails.
            Assert.Same(risposte, await Task.WhenAny(risposte, Task.Delay(TimeSpan.FromSeconds(60))));
            // Each reply echoes what the server received: the space in "S 1", the & in "Soc&A" and
            // the +, / and = of the key all come back unchanged. The version requests show the
            // fixed V1 and sPostData values in place of a serial and a key.
            Assert.Equal(new[]
            {
                "Attenzione: richiesta di attivazione rifiutata (Attivo.asmx; SERIALESTAZIONE=S 1; CHIAVE=a+b/c==; WS=30567; SOCIETA=Soc&A; VERSIONE=2.0)",
                "Attenzione: richiesta di verifica rifiutata (Attivo.asmx; SERIALESTAZIONE=S 1; CHIAVE=a+b/c==; WS=74326; SOCIETA=Soc&A)",
                "Attenzione: richiesta di versione rifiutata (Attivo.asmx; SERIALESTAZIONE=V1; CHIAVE=sPostData; WS=99375; SOCIETA=Soc&A)",
                "Attenzione: richiesta di attivazione rifiutata (AttivoCW.asmx; SERIALESTAZIONE=S 1; CHIAVE=a+b/c==; WS=30567; SOCIETA=Soc&A; VERSIONE=2.0)",
                "Attenzione: richiesta di verifica rifiutata (AttivoCW.asmx; SERIALESTAZIONE=S 1; CHIAVE=a+b/c==; WS=74326; SOCIETA=Soc&A)",
                "Attenzione: richiesta di versione rifiutata (AttivoCW.asmx; SERIALESTAZIONE=V1; CHIAVE=sPostData; WS=99375; SOCIETA=Soc&A)",
                "Attenzione: richiesta di chiave pubblica rifiutata (TableKey.asmx; ver=2.0; SOCIETA=Soc&A)",
            }, await risposte);
        }
        finally
        {
            // Restoring in finally keeps a failed assertion from leaving later tests pointed at
            // the stopped server.
            ActivePlusPostRequest.HttpServers = old;
            server.Stop();
        }
    }

    [Fact]
    public void HttpsServerKeepsItsScheme()
    {
        string old = ActivePlusPostRequest.HttpServers;
        // Port 1 is only a value to store; nothing connects to it.
        ActivePlusPostRequest.HttpServers = "https://127.0.0.1:1";
        Assert.Equal("https://127.0.0.1:1/", ActivePlusPostRequest.HttpServers);
        ActivePlusPostRequest.HttpServers = old;
    }
}

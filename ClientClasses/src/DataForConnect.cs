/*
 * Holds one operator's connection settings and keeps them per user in isolated storage.
 * CreateFromPersonalData is the only way to get an instance: it reads the saved string array, or
 * fills in defaults if reading fails. Store writes the fields back encrypted. The static
 * initialVectorString, set on each load, chooses both the storage file name and the DES key. So
 * Store writes to the file of the last name loaded. The other members turn the stored values into
 * an FTP host and port, a SQL Server connection string and network credentials.
 */
using System;
using System.Net;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;

/// <summary>
/// Questa classe raccoglie i dati per una connessione di un certo operatore.
/// </summary>
public class DataForConnect
{
    /// <summary>
    /// Static and so shared by every instance; CreateFromPersonalData sets it, and a null name
    /// becomes empty. Store and GetInitialVector read it.
    /// </summary>
    private static string initialVectorString;

    public string nome;
    public string password;
    private string defaultDirectoryPath;
    public string indirizzo;
    public string ftp_addressAndPort;

    private DataForConnect()
    {
    }

    /// <summary>
    /// Written in slot 0 by Store; on load this marker means the five fields that follow are
    /// encrypted.
    /// </summary>
    private static string identifierString = "AM";

    /// <summary>
    /// Text after the first colon, so "host:2121" gives "2121"; with no colon the port is "21".
    /// </summary>
    public string FTPPortNumber
    {
        get
        {
            if (this.ftp_addressAndPort.Contains(":"))
            {
                return this.ftp_addressAndPort.Substring(this.ftp_addressAndPort.IndexOf(":") + 1);
            }
            else
            {
                return "21";
            }
        }
    }

    /// <summary>
    /// Text before the first colon, so "host:2121" gives "host"; with no colon the whole value is
    /// returned.
    /// </summary>
    public string FTPOnlyAddress
    {
        get
        {

            if (this.ftp_addressAndPort.Contains(":"))
            {
                return this.ftp_addressAndPort.Substring(0, this.ftp_addressAndPort.IndexOf(":"));
            }
            else
            {
                return this.ftp_addressAndPort;
            }
        }
    }

    public string defaultDirectory
    {
        set
        {
            defaultDirectoryPath = value;
        }
    }


    /// <summary>
    /// Replaces each invalid path character, then each invalid file-name character, with
    /// rplaceChar.
    /// </summary>
    static private string Pulisci(string filename, char rplaceChar)
    {
        foreach (char c in Path.GetInvalidPathChars())
        {
            filename = filename.Replace(c, rplaceChar);
        }

        foreach (char c in Path.GetInvalidFileNameChars())
        {
            filename = filename.Replace(c, rplaceChar);
        }

        return filename;
    }

    /// <summary>
    /// In strong mode, every character that is not a word character or a dot is replaced, so "a
    /// b/c.txt" with "_" gives "a_b_c.txt". Otherwise the whole replaceStr replaces '/', ':' and
    /// '*'. Only its first character replaces the remaining invalid characters, so replaceStr must
    /// not be empty in that mode.
    /// </summary>
    public static string Pulisci(string fn, bool strong, string replaceStr)
    {
        if (strong) return System.Text.RegularExpressions.Regex.Replace(fn, @"[^\w\.]", replaceStr);

        fn = fn.Replace("/", replaceStr).Replace(":", replaceStr).Replace("*", replaceStr);
        return Pulisci(fn, replaceStr[0]);
    }

    public string getDefaultDirectory()
    {
        return defaultDirectoryPath;
    }

    public string getDefaultDirectoryParent()
    {
        return defaultDirectoryPath;
    }


    /// <summary>
    /// Returns Base64 text. The same 8-character string from GetInitialVector is both key and IV,
    /// so only Decrypt with the same initialVectorString can read it back.
    /// </summary>
    private static string Encrypt(string stringToEncrypt)
    {
        string initVector = GetInitialVector();
        MemoryStream ms = new MemoryStream();

        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        provider.Key = Encoding.ASCII.GetBytes(initVector);
        provider.IV = Encoding.ASCII.GetBytes(initVector);
        ICryptoTransform ct = provider.CreateEncryptor();
        CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
        StreamWriter sw = new StreamWriter(cs);
        // WriteLine appends a newline that Decrypt's ReadLine removes. A null value comes back as
        // an empty string.
        sw.WriteLine(stringToEncrypt);
        sw.Close();
        cs.Close();
        return Convert.ToBase64String(ms.ToArray());
    }

    /// <summary>
    /// Reads only the first line of the decrypted text.
    /// </summary>
    private static string Decrypt(string stringToDecrypt)
    {
        string initVector = GetInitialVector();
        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        provider.Key = Encoding.ASCII.GetBytes(initVector);
        provider.IV = Encoding.ASCII.GetBytes(initVector);
        MemoryStream ms = new MemoryStream(Convert.FromBase64String(stringToDecrypt));
        CryptoStream cs = new CryptoStream(ms, provider.CreateDecryptor(), CryptoStreamMode.Read);
        StreamReader sr = new StreamReader(cs);
        string val = sr.ReadLine();
        sr.Close();
        cs.Close();
        ms.Close();
        return val;
    }

    public string GetConnectionString()
    {
        SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder();
        // The password comes from the application's configuration, not from the code.
        connBuilder.Password = ConfigurationManager.AppSettings["ClientClasses.PasswordDatabase"] ?? string.Empty;
        connBuilder.UserID = "sa";
        connBuilder.InitialCatalog = "amanetto";
        // The ",1433" suffix gives the SQL Server port in the host,port form.
        connBuilder.DataSource = indirizzo + ",1433";

        return connBuilder.ConnectionString;
    }

    public NetworkCredential GetNetworkCredentialsForFTPwar()
    {
        return new NetworkCredential("anonymous", "anonymous");
    }

    public NetworkCredential GetNetworkCredentialsForIIS_FTP()
    {
        return new NetworkCredential("sa", ConfigurationManager.AppSettings["ClientClasses.PasswordFtp"]);
    }

    /// <summary>
    /// MD5 gives 16 bytes. ASCII decoding turns each byte above 127 into '?', so the string is 16
    /// characters long and PadRight has no effect. Substring(8) keeps the last 8 characters, which
    /// make the 8-byte DES key.
    /// </summary>
    private static string GetInitialVector()
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

        md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(initialVectorString + "<salt>"));
        return ASCIIEncoding.ASCII.GetString(md5.Hash).PadRight(8, '§').Substring(8);
    }

    /// <summary>
    /// FileMode.Create replaces any earlier save. Any exception is caught and dropped, so the
    /// caller is not told when saving fails.
    /// </summary>
    public void Store()
    {
        IsolatedStorageFile myStore = IsolatedStorageFile.GetUserStoreForAssembly();

        try
        {
            using (System.IO.IsolatedStorage.IsolatedStorageFileStream dfcf = new IsolatedStorageFileStream("myIso" + initialVectorString, System.IO.FileMode.Create, myStore))
            {
                System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(string[]));
                x.Serialize(dfcf, new string[]{ 
						identifierString,
						Encrypt(this.nome),
						Encrypt(this.password),
						Encrypt(this.indirizzo),
						Encrypt(this.defaultDirectoryPath),
                        Encrypt(this.ftp_addressAndPort)});
            }
        }
        catch (Exception)
        { 
        }
    }

    /// <summary>
    /// The file name concatenates specName directly, and null gives the same name as an empty
    /// string, matching the file Store writes.
    /// </summary>
    public static DataForConnect CreateFromPersonalData(string specName)
    {
        if (specName != null)
        {
            initialVectorString = specName;
        }
        else
        {
            initialVectorString = string.Empty;
        }

        DataForConnect dfc = new DataForConnect();
        string[] lineRead;

        IsolatedStorageFile myStore = IsolatedStorageFile.GetUserStoreForAssembly();
        try
        {
            // OpenOrCreate lets a missing file be created empty. Deserializing it then throws, and
            // the defaults in the catch block apply.
            using (System.IO.IsolatedStorage.IsolatedStorageFileStream dfcf = new
            System.IO.IsolatedStorage.IsolatedStorageFileStream(
                "myIso" + specName, System.IO.FileMode.OpenOrCreate, myStore))
            {
                System.Xml.Serialization.XmlSerializer x = new
                    System.Xml.Serialization.XmlSerializer(typeof(string[]));
                lineRead = (string[])x.Deserialize(dfcf);

                // Older saves hold four plain fields with no version slot. The FTP value is built
                // from the address with port 21. An array with fewer than four entries throws and
                // falls back to the defaults.
                if (lineRead.Length < 6) // formato pre 1.01
                {
                    dfc.nome = lineRead[0];
                    dfc.password = lineRead[1];
                    dfc.indirizzo = lineRead[2];
                    dfc.defaultDirectoryPath = lineRead[3];
                    dfc.ftp_addressAndPort = lineRead[2] + ":21";
                }
                else	// formato col numero di versione
                {
                    // Version-tagged saves hold a number in slot 0, read as hundredths: a stored
                    // 110 gives 1.1 and 101 gives 1.01. Double.Parse uses the current culture.
                    // Store's marker stands for the encrypted format 1.1.
                    double version = lineRead[0] == identifierString ? 1.1 : Double.Parse(lineRead[0]) / 100.0d;
                    if (version >= 1.1)
                    {
                        dfc.nome = Decrypt(lineRead[1]);
                        dfc.password = Decrypt(lineRead[2]);
                        dfc.indirizzo = Decrypt(lineRead[3]);
                        dfc.defaultDirectoryPath = Decrypt(lineRead[4]);
                        dfc.ftp_addressAndPort = Decrypt(lineRead[5]);
                    }
                    else if (version >= 1.01)
                    {
                        dfc.nome = lineRead[1];
                        dfc.password = lineRead[2];
                        dfc.indirizzo = lineRead[3];
                        dfc.defaultDirectoryPath = lineRead[4];
                        dfc.ftp_addressAndPort = lineRead[5];
                    }
                }

            }
        }
        catch (Exception)
        {
            // Defaults used when the file is missing, unreadable, too short or holds an unparsable
            // version.
            dfc.nome = string.Empty;
            dfc.password = string.Empty;
            dfc.indirizzo = "192.168.1.101";

            try
            {
                // The default directory is a subfolder of the user's documents folder, created if
                // it is missing. If that fails, the path is left empty.
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                folder = Path.Combine(folder, "Amanetto..");
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                dfc.defaultDirectoryPath = folder;
            }
            catch (Exception)
            {
                dfc.defaultDirectoryPath = string.Empty;
            }

            dfc.ftp_addressAndPort = "192.168.1.101:21";
        }
        return dfc;
    }
}

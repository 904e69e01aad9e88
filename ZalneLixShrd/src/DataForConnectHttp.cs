using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace ZalneLixShrd
{
	/// <summary>
	/// Descrizione di riepilogo per DataForConnectHttp.
	/// </summary>
	public class DataForConnectHttp
	{

		/// <summary>
		/// Stored as the first entry. Loaders divide by 100 (110 gives 1.1) and read encrypted
		/// fields only from 1.1 up, so this must stay at least 110 while Store encrypts.
		/// </summary>
		private static readonly string _versione = "110"; //valore del numero di versione moltiplicato per 100

		public string _nome;
		public string _password;
		public string _indirizzo;
		public string _sbStromoChryne = "1";
		public string _servizioEventi;
		protected string _ftpAddressAndPort; //indirizzo e porta del servizio ftp dal quale si attingono altri dati (va sempre specificata la porta)

		public string defaultDirectory
		{
			set	{ _defaultDirectory = value; }
		}
		private string _defaultDirectory;

		/// <summary>
		/// Static and shared by all instances. The loaders set it, and it picks both the settings
		/// file name and the encryption key, so Store uses whatever name was loaded last.
		/// </summary>
		private static string _specialName;

		protected static string SanizeString(string nome, char replaceChar)
		{
			char[] chrs = System.IO.Path.GetInvalidPathChars();
			foreach (char c in chrs)
			{
				nome = nome.Replace(c, replaceChar);
			}

			chrs = System.IO.Path.GetInvalidFileNameChars();
			foreach (char c in chrs)
			{
				nome = nome.Replace(c, replaceChar);
			}
			return nome;
		}
		public static String Pulisci(String p, Boolean strong, string replaceStr)
		{
			if (strong) 
                return Regex.Replace(p, @"\W", replaceStr);

			// Non-strong mode turns \, / and . into replaceStr, then invalid path and file name
			// chars into its first char. An empty replaceStr throws there. Strong mode replaces
			// every non-word char with the whole string.
			return SanizeString(p.Replace(@"\", replaceStr).Replace(@"/", replaceStr).Replace(".", replaceStr), replaceStr[0]);
		}
		public string getDefaultDirectory(DateTime dataUdienza, string TKUD, string NRG)
		{
			// "12/2020" becomes "12.2020", so the number cannot add subfolders.
			NRG = Pulisci(NRG, false, ".");
			// Yields e.g. "UD_20210305_TK_12.2020\" under the default directory. The trailing
			// backslash marks it as a folder, and a null default directory throws.
			return Path.Combine(this._defaultDirectory, "UD_" + dataUdienza.ToString("yyyMMdd") + "_" + TKUD + "_" + NRG + @"\");
		}		

		public string getDefaultDirectoryParent()
		{		
			return  this._defaultDirectory;
		}

		/// <summary>
		/// Cripta una stringa
		/// </summary>
		public static string EncryptString(string data)
		{
			string key = CalculateKey();

			using(MemoryStream ms = new MemoryStream())
			{
				using(DESCryptoServiceProvider des = new DESCryptoServiceProvider())
				{

					// DES needs an 8-byte key and IV; CalculateKey returns 8 ASCII chars.
					des.Key = System.Text.Encoding.ASCII.GetBytes(key);
					des.IV =  System.Text.Encoding.ASCII.GetBytes(key);
					using(ICryptoTransform desencrypt = des.CreateEncryptor())
					{
						using(CryptoStream cryptostream = new CryptoStream(ms, desencrypt, CryptoStreamMode.Write))
						{
							using(StreamWriter sw = new StreamWriter(cryptostream))
							{
								// WriteLine adds a line end that DecryptString strips with
								// ReadLine, so only the first line of multi-line data comes back.
								// Null data stores an empty line and decrypts to "".
								sw.WriteLine(data);
                                sw.Close();
							}
							cryptostream.Close();
						}
						// Closing the CryptoStream first flushes the final padded block; ToArray
						// still works on the closed MemoryStream.
						return Convert.ToBase64String(ms.ToArray());
					}
				}
			}
		}

		/// <summary>
		/// Decripta una stringa
		/// </summary>
		public static string DecryptString(string data)
		{			
			string key = CalculateKey();			
			using(DESCryptoServiceProvider des = new DESCryptoServiceProvider())
			{
				des.Key = System.Text.Encoding.ASCII.GetBytes(key);
				des.IV =  System.Text.Encoding.ASCII.GetBytes(key);

				using(MemoryStream ms = new MemoryStream(Convert.FromBase64String(data)))
				{
					using(CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Read))
					{
						using(StreamReader sw = new StreamReader(cs))
						{
							string s = sw.ReadLine();
                            sw.Close();
                            cs.Close();
                            ms.Close();
							return s;
						}
					}
				}
			}
		}

		/// <summary>
		/// Calcola il sale di default per criptare
		/// </summary>
		protected static string CalculateKey() 
		{
			using (MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider()) 
			{			
				MD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(_specialName + "SALT_PLACEHOLDER"));
				// The MD5 hash is 16 bytes and ASCII.GetString gives 16 chars (bytes above 127
				// become '?'). PadRight has no effect, and Substring(8) keeps the last 8 chars.
				// The key depends on _specialName, so each name's file has its own key.
				return System.Text.Encoding.ASCII.GetString(MD5.Hash).PadRight(8, '§').Substring(8);
			}
		}

		/// <summary>
		/// Writes the version and seven encrypted fields in the index order the loaders read back.
		/// The file goes in the folder of localUserAppDataPath, and any exception reaches the
		/// caller.
		/// </summary>
		public void Store(string localUserAppDataPath)
		{
			string _specialpath = Path.GetDirectoryName(localUserAppDataPath);	//sicuramente prendiamo il folder che ci serve
			try
			{
				using (FileStream fs = new FileStream(string.Format(@"{0}\STROMSETS_{1}.xml", _specialpath, _specialName), FileMode.Create))
				{		
					XmlSerializer s = new XmlSerializer(typeof(string[]));		

					string[] ss = new string[8];
					ss[0] = _versione;
					ss[1] = EncryptString(_nome);
					ss[2] = EncryptString(_password);
					ss[3] = EncryptString(_indirizzo);
					ss[4] = EncryptString(_defaultDirectory);
					ss[5] = EncryptString(_ftpAddressAndPort);
					ss[6] = EncryptString(_servizioEventi);
					ss[7] = EncryptString(_sbStromoChryne);
					
					s.Serialize(fs, ss);		
				}
			}
			catch
			{
				throw;
			}		
		}		

		/// <summary>
		/// leggi i valori di default dell'utente del servizio/ftp dal quale ottenere dati
		/// </summary>
		protected static bool SetPropertiesFromPersonalData(string specName, string localUserAppDataPath, DataForConnectHttp rr)
		{
            const string MYDOC = "STROM WorkData";
            try
            {
				_specialName = "";
				if (specName != null) _specialName = specName;
				using (FileStream fs = new FileStream(Path.GetDirectoryName(localUserAppDataPath) + "\\STROMSETS_" + _specialName + ".xml", FileMode.OpenOrCreate))
				{
					XmlSerializer s = new XmlSerializer(typeof(string[]));		

					string[] ss = (string[])s.Deserialize(fs);
					// Fewer than 6 entries means the old plain layout with no version entry. Fewer
					// than 4 entries throws and falls to defaults.
					if (ss.Length < 6)
						{
							rr._nome = ss[0]; //utente
							rr._password = ss[1]; //password
							rr._indirizzo = ss[2]; //indirizzo
							rr._defaultDirectory = ss[3]; //directory di download
                            // The old layout has no port, so port 50121 is derived from the
                            // address.
                            rr._ftpAddressAndPort = ss[2] + ":50121"; //indirizzo e porta del servizio WWW dal quale attingere i dati
							rr._servizioEventi = ""; 
							rr._sbStromoChryne = "1";
						}
					else
						{
						// "110" has no decimal separator, so the current culture does not affect
						// this parse.
						double v = double.Parse(ss[0]) / 100;	//a seconda della versione segue un certo criterio di gestione dati...
						if (v >= 1.1)	//per tutte le versioni dalla 1.1 in poi
						{
							rr._nome = DecryptString(ss[1]); //utente							
							rr._password = DecryptString(ss[2]);//password
							rr._indirizzo = DecryptString(ss[3]);//indirizzo
							rr._defaultDirectory = DecryptString(ss[4]); //directory di download
                            rr._ftpAddressAndPort = DecryptString(ss[5]); //indirizzo e porta del servizio WWW dal quale attingere i dati ==> VA USATO SEMPRE E SOLO PER GLI AGGIORNAMENTI
							rr._servizioEventi = DecryptString(ss[6]);  //indirizzo e porta del servizio ftp dal quale attingere i dati dell'url dell'evento
							rr._sbStromoChryne = DecryptString(ss[7]);  //usa o meno sbrogliaCartelle
						}
						 else
							{
							if (v >= 1.01)
								{
								rr._nome = ss[1]; //utente
								rr._password = ss[2]; //password
								rr._indirizzo = ss[3]; //indirizzo
								rr._defaultDirectory = ss[4]; //directory di download
                                rr._ftpAddressAndPort = ss[5]; //indirizzo e porta del servizio WWW dal quale attingere i dati
								}
							}
						}
				}
				return true;
			}
			catch
			{			
				// The fallback folder is "STROM WorkData" under the user's Personal folder,
				// created when missing. It becomes "" if that fails.
				rr._nome = "";
				rr._password = ""; //password
				rr._indirizzo = "10.18.0.1"; //indirizzo
				string pathMyD = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				pathMyD = System.IO.Path.Combine(pathMyD, MYDOC);
				try
				{
					if (!System.IO.Directory.Exists(pathMyD)) System.IO.Directory.CreateDirectory(pathMyD);
					rr._defaultDirectory = pathMyD; //directory di download
				}
				catch
				{
					rr._defaultDirectory = "";
				}
				rr._ftpAddressAndPort = "10.18.0.1:50121"; //indirizzo e porta del servizio WWW dal quale attingere i dati
				rr._servizioEventi = "10.18.0.1";
				rr._sbStromoChryne = "1";
			}

			return false;
		}

		/// <summary>
		/// load data from personal user .xml file
		/// </summary>
		protected static void SetPropertiesFromPersonalDataOnCreate(string specName, string localUserAppDataPath, DataForConnectHttp rr)
		{
			const string MYDOC = "STROM WorkData";
			try
			{
				_specialName = "";
				if (specName != null) _specialName = specName;
				using (FileStream fs = new FileStream(Path.GetDirectoryName(localUserAppDataPath) + "\\STROMSETS_" + _specialName + ".xml", FileMode.OpenOrCreate))
				{
					XmlSerializer s = new XmlSerializer(typeof(string[]));

					string[] ss = (string[])s.Deserialize(fs);
					if (ss.Length < 6)
					{
						rr._nome = ss[0]; //utente
						rr._password = ss[1]; //password
						rr._indirizzo = ss[2]; //indirizzo
						rr._defaultDirectory = ss[3]; //directory di download
						rr._ftpAddressAndPort = ss[2] + ":50121"; //indirizzo e porta del servizio WWW dal quale attingere i dati
						rr._servizioEventi = "";
						rr._sbStromoChryne = "1";
					}
					else
					{
						double v = double.Parse(ss[0]) / 100;   //a seconda della versione segue un certo criterio di gestione dati...
						if (v >= 1.1)	//per tutte le versioni dalla 1.1 in poi
						{
							rr._nome = DecryptString(ss[1]); //utente							
							rr._password = DecryptString(ss[2]);//password
							rr._indirizzo = DecryptString(ss[3]);//indirizzo
							rr._defaultDirectory = DecryptString(ss[4]); //directory di download
							rr._ftpAddressAndPort = DecryptString(ss[5]); //indirizzo e porta del servizio WWW dal quale attingere i dati ==> VA USATO SEMPRE E SOLO PER GLI AGGIORNAMENTI
							rr._servizioEventi = DecryptString(ss[6]);  //indirizzo e porta del servizio ftp dal quale attingere i dati dell'url dell'evento
							rr._sbStromoChryne = DecryptString(ss[7]);  //usa o meno sbrogliaCartelle
						}
						else
						{
							if (v >= 1.01)
							{
								rr._nome = ss[1]; //utente
								rr._password = ss[2]; //password
								rr._indirizzo = ss[3]; //indirizzo
								rr._defaultDirectory = ss[4]; //directory di download
								rr._ftpAddressAndPort = ss[5]; //indirizzo e porta del servizio WWW dal quale attingere i dati
							}
						}
					}
				}
			}
			catch
			{
				rr._nome = "";
				rr._password = ""; //password
				rr._indirizzo = "10.18.0.1"; //indirizzo
				string pathMyD = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				pathMyD = System.IO.Path.Combine(pathMyD, MYDOC);
				try
				{
					if (!System.IO.Directory.Exists(pathMyD)) System.IO.Directory.CreateDirectory(pathMyD);
					rr.defaultDirectory = pathMyD; //directory di download
				}
				catch
				{
					rr.defaultDirectory = "";
				}
				rr._ftpAddressAndPort = "10.18.0.1:50121"; //indirizzo e porta del servizio WWW dal quale attingere i dati
				rr._servizioEventi = "10.18.0.1";
				rr._sbStromoChryne = "1";
			}
		}

		/// <summary>
		/// This overload reports through its result whether the file was read. The other one
		/// applies the same defaults silently.
		/// </summary>
		public static Boolean CreateDataForConnectHttpFromPersonalData(string specName, string localUserAppDataPath, out DataForConnectHttp rr)
		{
			rr = new DataForConnectHttp();				
			return SetPropertiesFromPersonalData(specName, localUserAppDataPath, rr);
		}

		public static DataForConnectHttp CreateDataForConnectHttpFromPersonalData(string specName, string localUserAppDataPath)
		{
			var rr = new DataForConnectHttp();				
			SetPropertiesFromPersonalDataOnCreate(specName, localUserAppDataPath, rr);
			return rr;
		}

	}
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Windows;

namespace ZalneLix
{
    public class DataForConnect : ZalneLixShrd.DataForConnectHttp
    {
        private DataForConnect()
        {

        }


        public string _ftp_addressAndPort
        {
            get { return _ftpAddressAndPort; }
            set { _ftpAddressAndPort = value; }
        }

        /// <summary>
        /// The port is the text after the first ':'. With no ':' the FTP default "21" is returned,
        /// so "host:2121" gives "2121". _ftp_addressAndPort must not be null.
        /// </summary>
        public string FTPPortNumber
        {
            get
            {
                if (_ftp_addressAndPort.Contains(":"))
                    return _ftp_addressAndPort.Substring(_ftp_addressAndPort.IndexOf(":") + 1);
                else
                    return "21";
            }
        }

        /// <summary>
        /// The address is the text before the first ':', or the whole value when there is none, so
        /// "host:2121" gives "host".
        /// </summary>
        public string FTPOnlyAddress
        {
            get
            {

                if (_ftp_addressAndPort.Contains(":"))
                    return _ftp_addressAndPort.Substring(0, _ftp_addressAndPort.IndexOf(":"));

                return _ftp_addressAndPort;
            }
        }


        /// <summary>
        /// Restituisce la connectionString pronta per la connessione al db remoto; la password
        /// si legge dalla chiave "ZalneLix.PasswordDB" degli appSettings del programma.
        /// </summary>
        public String GetConnectionString()
        {
            System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder();

            builder.Password = System.Configuration.ConfigurationManager.AppSettings["ZalneLix.PasswordDB"] ?? "";
            builder.UserID = "sa";
            builder.InitialCatalog = "LINKMATE";
            // The comma form sets the SQL Server port, so the server at _indirizzo is reached on
            // port 2999.
            builder.DataSource = _indirizzo + ",2999";

            return builder.ConnectionString;
        }

        /// <summary>
        /// Le password delle credenziali si leggono dagli appSettings del programma, chiavi
        /// "ZalneLix.PasswordFTPwar", "ZalneLix.PasswordIIS_FTP" e "ZalneLix.PasswordPERIZIE".
        /// </summary>
        public System.Net.NetworkCredential GetNetworkCredentialsForFTPwar()
        {
            return new System.Net.NetworkCredential(@"kaska", System.Configuration.ConfigurationManager.AppSettings["ZalneLix.PasswordFTPwar"]);
        }

        public System.Net.NetworkCredential GetNetworkCredentialsForIIS_FTP()
        {
            return new System.Net.NetworkCredential(@"ftpuser", System.Configuration.ConfigurationManager.AppSettings["ZalneLix.PasswordIIS_FTP"]);
        }

        public System.Net.NetworkCredential GetNetworkCredentialsForPERIZIE()
        {

            return new System.Net.NetworkCredential(@"avwin", System.Configuration.ConfigurationManager.AppSettings["ZalneLix.PasswordPERIZIE"]);

        }

        /// <summary>
        /// Saves to the per-user local application data folder, the same folder both
        /// CreateFromPersonalData overloads read from.
        /// </summary>
        public void Store()
        {
            Store(System.Windows.Forms.Application.LocalUserAppDataPath);
        }


        //###################################################################
        //                   ENCRYPT
        //###################################################################

        public new static String EncryptString(string data)
        {
            return ZalneLixShrd.DataForConnectHttp.EncryptString(data);
        }
        public new static String DecryptString(string data)
        {
            return ZalneLixShrd.DataForConnectHttp.DecryptString(data);
        }

        /// <summary>
        /// rr is always assigned a new instance, whatever the load returns.
        /// </summary>
        public static Boolean CreateFromPersonalData(String specName, out DataForConnect rr)
        {
            rr = new DataForConnect();
            return ZalneLixShrd.DataForConnectHttp.SetPropertiesFromPersonalData(specName, System.Windows.Forms.Application.LocalUserAppDataPath, rr);
        }


        /// <summary>
        /// This overload gives no success flag. The new instance is returned whatever the load
        /// does.
        /// </summary>
        public static DataForConnect CreateFromPersonalData(String specName)
        {
            DataForConnect rr = new DataForConnect();

            ZalneLixShrd.DataForConnectHttp.SetPropertiesFromPersonalDataOnCreate(specName, System.Windows.Forms.Application.LocalUserAppDataPath, rr);

            return rr;
        }
    }



}

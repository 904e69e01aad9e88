using System;
using System.IO;
using System.Net;

namespace ChryFTPLib
{
    /// <summary>
    /// FTP client of the panel over the framework's FtpWebRequest: one transfer at a time, opened
    /// with OpenUpload/OpenDownload, moved on a block per DoUpload/DoDownload call (bytes moved,
    /// negative on error) and closed with CloseDownload. With resume, a download goes on from the
    /// local file's length and an upload from the server file's size.
    /// </summary>
    public class ChryFTPClient
    {
        private const int Blocco = 32768;

        private readonly string m_host;
        private readonly NetworkCredential m_credenziali;
        private Stream m_remoto;
        private Stream m_locale;
        private FtpWebRequest m_richiesta;
        private readonly byte[] m_buffer = new byte[Blocco];

        public bool IsConnected { get; private set; }
        public long FileSize { get; private set; }
        public long BytesTotal { get; private set; }

        /// <summary>
        /// host may carry its port ("host:port"); without one the FTP port 21 is used.
        /// </summary>
        public ChryFTPClient(string host, string user, string password)
        {
            m_host = host;
            m_credenziali = new NetworkCredential(user, password);
        }

        public ChryFTPClient(string host, int port, string user, string password)
            : this(host + ":" + port, user, password)
        {
        }

        /// <summary>
        /// Logs in (a listing of the root); throws when the server refuses.
        /// </summary>
        public void Connect()
        {
            using (Richiesta("/", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse())
            {
            }
            IsConnected = true;
        }

        public void Disconnect()
        {
            CloseDownload();
            IsConnected = false;
        }

        /// <summary>
        /// Makes the folder and the missing ones above it; a folder already there is no error.
        /// </summary>
        public void MakeDir(string path)
        {
            string cartella = string.Empty;
            foreach (string parte in path.Replace('\\', '/').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                cartella += "/" + parte;
                try
                {
                    using (Richiesta(cartella, WebRequestMethods.Ftp.MakeDirectory).GetResponse())
                    {
                    }
                }
                catch (WebException)
                {
                }
            }
        }

        public long GetFileSize(string remotePath)
        {
            using (FtpWebResponse risposta = (FtpWebResponse)Richiesta(remotePath, WebRequestMethods.Ftp.GetFileSize).GetResponse())
            {
                return risposta.ContentLength;
            }
        }

        public void OpenUpload(string localPath, string remotePath, bool resume)
        {
            CloseDownload();
            long inizio = 0;
            if (resume)
            {
                try
                {
                    inizio = GetFileSize(remotePath);
                }
                catch (WebException)
                {
                }
            }
            m_locale = File.OpenRead(localPath);
            FileSize = m_locale.Length;
            m_locale.Seek(inizio, SeekOrigin.Begin);
            BytesTotal = inizio;
            m_richiesta = Richiesta(remotePath, inizio > 0 ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile);
            m_remoto = m_richiesta.GetRequestStream();
        }

        public int DoUpload()
        {
            return Sposta(m_locale, m_remoto);
        }

        public void OpenDownload(string remotePath, string localPath, bool resume)
        {
            CloseDownload();
            long inizio = resume && File.Exists(localPath) ? new FileInfo(localPath).Length : 0;
            FileSize = GetFileSize(remotePath);
            m_richiesta = Richiesta(remotePath, WebRequestMethods.Ftp.DownloadFile);
            m_richiesta.ContentOffset = inizio;
            m_remoto = m_richiesta.GetResponse().GetResponseStream();
            m_locale = new FileStream(localPath, inizio > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write);
            BytesTotal = inizio;
        }

        public int DoDownload()
        {
            return Sposta(m_remoto, m_locale);
        }

        /// <summary>
        /// Moves one block; the bytes moved, -1 on error.
        /// </summary>
        private int Sposta(Stream da, Stream a)
        {
            try
            {
                int letti = da.Read(m_buffer, 0, Blocco);
                a.Write(m_buffer, 0, letti);
                BytesTotal += letti;
                return letti;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Ends the open transfer, download or upload: an upload is complete on the server only
        /// once its stream is closed and the server has answered.
        /// </summary>
        public void CloseDownload()
        {
            if (m_locale != null)
            {
                m_locale.Close();
                m_locale = null;
            }
            if (m_remoto != null)
            {
                m_remoto.Close();
                m_remoto = null;
            }
            if (m_richiesta != null)
            {
                try
                {
                    m_richiesta.GetResponse().Close();
                }
                catch (WebException)
                {
                }
                m_richiesta = null;
            }
        }

        private FtpWebRequest Richiesta(string remotePath, string metodo)
        {
            FtpWebRequest richiesta = (FtpWebRequest)WebRequest.Create(
                new Uri("ftp://" + m_host + "/" + remotePath.Replace('\\', '/').TrimStart('/')));
            richiesta.Method = metodo;
            richiesta.Credentials = m_credenziali;
            richiesta.UsePassive = true;
            richiesta.UseBinary = true;
            richiesta.KeepAlive = false;
            return richiesta;
        }
    }
}

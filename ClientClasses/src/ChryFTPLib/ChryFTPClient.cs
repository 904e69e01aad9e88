using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;

namespace ChryFTPLib
{
    /// <summary>
    /// FTP client of the panel over a TCP control connection (binary mode, passive data
    /// connections): one transfer at a time, opened with OpenUpload/OpenDownload, moved on a block
    /// per DoUpload/DoDownload call (bytes moved, negative on error) and closed with CloseDownload.
    /// With resume, a download goes on from the local file's length (REST) and an upload from the
    /// server file's size (APPE).
    /// </summary>
    public class ChryFTPClient
    {
        private const int Blocco = 32768;

        private readonly string m_host;
        private readonly int m_port;
        private readonly string m_user;
        private readonly string m_password;
        private TcpClient m_controllo;
        private StreamReader m_risposte;
        private Stream m_comandi;
        private TcpClient m_dati;
        private Stream m_remoto;
        private Stream m_locale;
        private readonly byte[] m_buffer = new byte[Blocco];

        public bool IsConnected { get; private set; }
        public long FileSize { get; private set; }
        public long BytesTotal { get; private set; }

        /// <summary>
        /// host may carry its port ("host:port"); without one the FTP port 21 is used.
        /// </summary>
        public ChryFTPClient(string host, string user, string password)
            : this(host.Split(':')[0], host.Contains(":") ? int.Parse(host.Substring(host.IndexOf(':') + 1)) : 21, user, password)
        {
        }

        public ChryFTPClient(string host, int port, string user, string password)
        {
            m_host = host;
            m_port = port;
            m_user = user;
            m_password = password;
        }

        /// <summary>
        /// Logs in and sets binary mode; throws when the server refuses.
        /// </summary>
        public void Connect()
        {
            m_controllo = new TcpClient(m_host, m_port);
            m_comandi = m_controllo.GetStream();
            m_risposte = new StreamReader(m_comandi, Encoding.UTF8);
            Atteso(Risposta(), 220);
            string risposta = Comando("USER " + m_user);
            if (!risposta.StartsWith("230"))
            {
                Atteso(risposta, 331);
                Atteso(Comando("PASS " + m_password), 230);
            }
            Atteso(Comando("TYPE I"), 200);
            IsConnected = true;
        }

        public void Disconnect()
        {
            CloseDownload();
            if (m_controllo != null)
            {
                try
                {
                    Comando("QUIT");
                }
                finally
                {
                    m_controllo.Close();
                    m_controllo = null;
                    IsConnected = false;
                }
            }
        }

        /// <summary>
        /// Makes the folder and the missing ones above it; a folder already there is no error.
        /// </summary>
        public void MakeDir(string path)
        {
            string cartella = string.Empty;
            foreach (string parte in Remoto(path).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                cartella += "/" + parte;
                Comando("MKD " + cartella);
            }
        }

        public long GetFileSize(string remotePath)
        {
            string risposta = Comando("SIZE " + Remoto(remotePath));
            Atteso(risposta, 213);
            return long.Parse(risposta.Substring(4).Trim());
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
                catch (IOException)
                {
                }
            }
            m_locale = File.OpenRead(localPath);
            FileSize = m_locale.Length;
            m_locale.Seek(inizio, SeekOrigin.Begin);
            BytesTotal = inizio;
            m_remoto = ApriDati((inizio > 0 ? "APPE " : "STOR ") + Remoto(remotePath));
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
            if (inizio > 0)
            {
                Atteso(Comando("REST " + inizio), 350);
            }
            m_remoto = ApriDati("RETR " + Remoto(remotePath));
            m_locale = new FileStream(localPath, inizio > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write);
            BytesTotal = inizio;
        }

        public int DoDownload()
        {
            return Sposta(m_remoto, m_locale);
        }

        /// <summary>
        /// Ends the open transfer, download or upload, and reads the server's closing answer: an
        /// upload is complete on the server only once its data connection is closed.
        /// </summary>
        public void CloseDownload()
        {
            if (m_locale != null)
            {
                m_locale.Close();
                m_locale = null;
            }
            if (m_dati != null)
            {
                m_remoto.Close();
                m_dati.Close();
                m_dati = null;
                m_remoto = null;
                Risposta();
            }
        }

        /// <summary>
        /// Moves one block; the bytes moved, -1 on error or when the server's data end before the
        /// file's size.
        /// </summary>
        private int Sposta(Stream da, Stream a)
        {
            try
            {
                int letti = da.Read(m_buffer, 0, Blocco);
                if (letti == 0 && BytesTotal < FileSize)
                {
                    return -1;
                }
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
        /// Opens a passive data connection and starts the transfer command on it.
        /// </summary>
        private Stream ApriDati(string comando)
        {
            string pasv = Comando("PASV");
            Atteso(pasv, 227);
            string[] n = Regex.Match(pasv, @"(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)").Groups.Cast<Group>().Skip(1).Select(g => g.Value).ToArray();
            m_dati = new TcpClient(string.Join(".", n, 0, 4), int.Parse(n[4]) * 256 + int.Parse(n[5]));
            string risposta = Comando(comando);
            if (!risposta.StartsWith("150") && !risposta.StartsWith("125"))
            {
                m_dati.Close();
                m_dati = null;
                throw new IOException(risposta);
            }
            return m_dati.GetStream();
        }

        private string Comando(string comando)
        {
            byte[] riga = Encoding.UTF8.GetBytes(comando + "\r\n");
            m_comandi.Write(riga, 0, riga.Length);
            return Risposta();
        }

        /// <summary>
        /// The server's answer; of a multi-line one ("123-" … "123 "), its last line.
        /// </summary>
        private string Risposta()
        {
            string riga = m_risposte.ReadLine();
            if (riga != null && riga.Length > 3 && riga[3] == '-')
            {
                string fine = riga.Substring(0, 3) + " ";
                while (riga != null && !riga.StartsWith(fine))
                {
                    riga = m_risposte.ReadLine();
                }
            }
            if (riga == null)
            {
                throw new IOException("FTP: connessione chiusa");
            }
            return riga;
        }

        private static void Atteso(string risposta, int codice)
        {
            if (!risposta.StartsWith(codice.ToString()))
            {
                throw new IOException(risposta);
            }
        }

        private static string Remoto(string path)
        {
            return path.Replace('\\', '/');
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Security.Cryptography;

namespace EThreadLib
{
    /// <summary>
    /// questa è la classe per emissione e ricezione di pacchetti fra applicazioni datawarehouse.
    /// Schema pacchetto:
    ///  int lunghezza del pacchetto completo in byte
    ///  byte id univoco pacchetto 16byte (byte)
    ///  int messagetype
    ///  int messagecount
    ///  byte data pacchetto
    /// </summary>
    public class STROMPacket
    {
        private int myLen;
        private byte[] myData;
        private byte[] packetID;
        public MessageType type;
        public Int32 messageCount;

        public DateTime OraRicezione ;

        private readonly int usnLength = 16;

        /// <summary>
        /// costruttore che usato per creare un pacchetto vuoto e riempirlo con i vari dati in un secondo momento
        /// </summary>
        public STROMPacket()
        {
            myData = null;
            type = MessageType.none;
            messageCount = -1;
            packetID = null;
        }

        /// <summary>
        /// costruttore che usato per inviare comando di testo ad implementazione complessa futura
        /// </summary>
        /// <param name="message"></param>
        public STROMPacket(string message)
        {
            createFromRowByte(Encoding.UTF8.GetBytes(message), 0);
        }

        /// <summary>
        /// costruttore che usato per ricevere TUTTO il pacchetti trasferito fra le applicazioni
        /// </summary>
        /// <param name="datafromstream">tutti i byte da processare come un pacchetto</param>
        /// <param name="_endpoint">punto di ricezione del pacchetto</param>
        public STROMPacket(byte[] datafromstream, IPEndPoint _endpoint, DateTime oraRicezione)
        {
            if (datafromstream == null)
            {
                myData = null;
                type = MessageType.none;
                messageCount = -1;
                packetID = null;
                return;
            }

            OraRicezione = oraRicezione;
            int pos = 0;
            int i, j;
            int dataLen;

            if (datafromstream.Length < 8 + 4 + usnLength) { myData = null; type = MessageType.none; messageCount = -1; packetID = null; return; }

            int packetLen = BitConverter.ToInt32(datafromstream, pos);
            pos += 4;

            if (datafromstream.Length != packetLen) { myData = null; type = MessageType.none; messageCount = -1; packetID = null; return; }

            packetID = new byte[usnLength];
            for (i = 0; i < usnLength; i++)
            {
                packetID[i] = datafromstream[i + pos];
            }
            pos += usnLength;

            type = (MessageType)BitConverter.ToInt32(datafromstream, pos);
            pos += 4;

            messageCount = BitConverter.ToInt32(datafromstream, pos);
            pos += 4;

            bool usnOk;
            MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
            dataLen = packetLen - 8 - 4 - usnLength;
            if (dataLen > 0)
            {
                byte[] hash = hashProvider.ComputeHash(datafromstream, pos, dataLen);

                usnOk = true;
                for (j = 0; j < usnLength; j++)
                {
                    if (hash[j] != packetID[j]) { usnOk = false; break; }
                }

                if (usnOk)
                {
                    myData = new byte[dataLen];
                    for (j = 0; j < dataLen; j++)
                    {
                        myData[j] = datafromstream[j + pos];
                    }
                }
                else
                {
                    myData = null;
                    type = MessageType.none;
                    messageCount = -1;
                    packetID = null;
                }
            }
            else
            {
                myData = null;
                type = MessageType.none;
                messageCount = -1;
                packetID = null;
            }
            hashProvider.Dispose();

            return;
        }
        //true se il pacchetto è corretto
        public bool isPacketOK { get { return (myData != null); } }

        public void Encode()
        {
        }

        public void Decode()
        {
        }

        public int TotalLength { get { return myData.Length + 8 + 4 + usnLength; } }

        public void createFromRowByte(byte[] rawData, int counter)
        {
			OraRicezione = DateTime.Now;
			//metodo da chiamare per impacchettare un pacchetto raw qualunque (string, complesso, inputcapmanager)
			int lunghezza = rawData.Length;
            myData = new byte[lunghezza];
            rawData.CopyTo(myData, 0);
            type = MessageType.passThrought;
            messageCount = counter;
            MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
            packetID = hashProvider.ComputeHash(rawData);
            hashProvider.Dispose();
        }

        public string StringData { get { return Encoding.UTF8.GetString(myData); } }

		public string IDPACK
        {
			get
            {
                if (packetID == null) return string.Empty;
				string tmp = string.Empty;
				for (int i = 0; i < packetID.Length; i++) tmp += packetID[i].ToString("X2");
                return tmp;
			}		
		}

		//converti l'istanza del packetcomplesso in un pacchetto trasferibile
		public byte[] ToByteArray()
        {
            if (myData == null) return null;
			int paramPos = 0;
			byte[] parolaTrasf = new byte[myData.Length + 8 + 4 + usnLength];
			BitConverter.GetBytes(parolaTrasf.Length).CopyTo(parolaTrasf, paramPos);
			paramPos += 4;
			for (int i = 0; i < usnLength; i++) parolaTrasf[paramPos + i] = packetID[i];
			paramPos += usnLength;
            BitConverter.GetBytes((((int)type))).CopyTo(parolaTrasf, paramPos);
			paramPos += 4;
			BitConverter.GetBytes(messageCount).CopyTo(parolaTrasf, paramPos);
			paramPos += 4;
            myData.CopyTo(parolaTrasf, paramPos);
            return parolaTrasf;
        }

        /// <summary>
        /// metodo che estrae dalla stringa di comando l'endpoint del mittente
        /// </summary>
        /// <param name="comando"></param>
        /// <returns></returns>
        public static IPEndPoint GetSenderFromCommand(string comando)
        {
            int spos = comando.LastIndexOf(c.IPSt);
            if (spos < 0) return null;
            int spos2, spos3;
            spos2 = comando.IndexOf(c.PorSt, spos + 7); if (spos2 < 0) return null;
            spos3 = comando.IndexOf(';', spos + 7); if (spos3 < 0) return null;

            IPEndPoint en;
            try
            {
                string addr = comando.Substring(spos + 6, spos3 - spos - 6);
                string porta = comando.Substring(spos3 + 1, spos2 - spos3 - 1);
                en = new IPEndPoint(IPAddress.Parse(addr), int.Parse(porta));
            }
            catch
            {
                en = null;
            }
            return en;
        }
    } //class

    public enum MessageType
    {
        /// <summary>
        /// valore di default, pacchetto non valido
        /// </summary>
        none = 0,

        /// <summary>
        /// pacchetto passante fra il sistema di raccolta cap manager esterno ed il sistema di salvataggio db, compreso di server di transito
        /// </summary>
        passThrought = 1,

        /// <summary>
        /// comando per lo stato del trasferimento in input e configurazioni SMISTATORE
        /// </summary>
        commandForSMISTATORE = 2,
    }
}

using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace AldaNex
{
	/// <summary>
	/// Pacchetto del protocollo real-time Stentura. Richiesta: 18 byte (SOH, sequenza, lunghezza,
	/// azione, cinque parametri, CRC dei byte 1..15), poi gli eventuali dati con il loro CRC.
	/// Risposta: 14 byte (SOH, sequenza, lunghezza, azione, errore, due parametri, CRC), poi i dati
	/// con il loro CRC. Interi di 2 byte little-endian.
	/// </summary>
	public class StenturaPACKET
	{
		const byte SOH = 0x01;
		const ushort CLOSE = 0x02, DELETE = 0x03, DISKSTATUS = 0x07, OPEN = 0x0A, READC = 0x0B, RESET = 0x14, TERM = 0x15;
		const ushort DRIVE = 'A';
		const string FILE_RT = "REALTIME.000";
		const int BLOCCO = 512;
		const int TIMEOUT_MS = 1000;
		// ogni battuta è di 4 byte: i 6 bit bassi di ognuno sono i tasti in quest'ordine ('^' non si scrive)
		const string TASTI = "^#STKPWHRAO*EUFRPBLGTSDZ";

		static readonly Crc16 crc = new Crc16();
		// byte del file real-time già letti: READC riprende da qui
		static int posizioneRT;

		/// <summary>
		/// byte del pacchetto
		/// </summary>
		public readonly byte[] Dati;

		/// <summary>
		/// pacchetto dai suoi byte
		/// </summary>
		public StenturaPACKET(byte[] dati)
		{
			Dati = dati;
		}

		public static StenturaPACKET CreateRESET(ref byte seq)
		{
			return Richiesta(ref seq, RESET, 0, 0, 0, 0, null);
		}

		public static StenturaPACKET CreateCLOSE(ref byte seq)
		{
			return Richiesta(ref seq, CLOSE, 0, 0, 0, 0, null);
		}

		public static StenturaPACKET CreateDELETERT(ref byte seq)
		{
			return Richiesta(ref seq, DELETE, DRIVE, 0, 0, 0, Encoding.ASCII.GetBytes(FILE_RT));
		}

		public static StenturaPACKET CreateDISKSTATUS(ref byte seq)
		{
			return Richiesta(ref seq, DISKSTATUS, DRIVE, 0, 0, 0, null);
		}

		public static StenturaPACKET CreateTERMINATE(ref byte seq)
		{
			return Richiesta(ref seq, TERM, 0, 0, 0, 0, null);
		}

		public static StenturaPACKET CreateOPENRT(ref byte seq)
		{
			posizioneRT = 0;
			return Richiesta(ref seq, OPEN, DRIVE, 0, 0, 0, Encoding.ASCII.GetBytes(FILE_RT));
		}

		/// <summary>
		/// legge fino a un blocco del file real-time dall'ultima posizione letta
		/// </summary>
		public static StenturaPACKET CreateREADC(ref byte seq)
		{
			return Richiesta(ref seq, READC, 1, BLOCCO, (ushort)(posizioneRT / BLOCCO), (ushort)(posizioneRT % BLOCCO), null);
		}

		static StenturaPACKET Richiesta(ref byte seq, ushort azione, ushort p1, ushort p3, ushort p4, ushort p5, byte[] dati)
		{
			int lunghezza = 18 + (dati == null ? 0 : dati.Length + 2);
			byte[] b = new byte[lunghezza];
			b[0] = SOH;
			b[1] = seq++;
			ushort[] campi = { (ushort)lunghezza, azione, p1, 0, p3, p4, p5 };
			for (int i = 0; i < campi.Length; i++)
				BitConverter.GetBytes(campi[i]).CopyTo(b, 2 + 2 * i);
			crc.ComputeChecksumBytes(b, 1, 15).CopyTo(b, 16);
			if (dati != null)
			{
				dati.CopyTo(b, 18);
				crc.ComputeChecksumBytes(dati, 0, dati.Length).CopyTo(b, 18 + dati.Length);
			}
			return new StenturaPACKET(b);
		}

		/// <summary>
		/// scrive il pacchetto sulla porta
		/// </summary>
		public void WriteOnSerialPort(SerialPort porta)
		{
			porta.Write(Dati, 0, Dati.Length);
		}

		/// <summary>
		/// Legge una risposta; null se non arriva entro TIMEOUT_MS (il ReadTimeout della porta non
		/// è impostato, per cui si legge solo quanto già arrivato).
		/// </summary>
		public static StenturaPACKET ReadAnswer(SerialPort porta)
		{
			Stopwatch attesa = Stopwatch.StartNew();
			byte[] b = new byte[14];
			int letti = 0;
			while (letti < b.Length)
			{
				if (porta.BytesToRead == 0)
				{
					if (attesa.ElapsedMilliseconds > TIMEOUT_MS)
						return null;
					Thread.Sleep(5);
					continue;
				}
				b[letti] = (byte)porta.ReadByte();
				if (letti == 0 && b[0] != SOH)
					continue; // si riallinea sull'SOH
				letti++;
				if (letti == 4)
					Array.Resize(ref b, Math.Max(14, (int)BitConverter.ToUInt16(b, 2)));
			}
			if (BitConverter.ToUInt16(b, 4) == READC && b.Length > 16)
				posizioneRT += b.Length - 16;
			return new StenturaPACKET(b);
		}

		/// <summary>
		/// Le battute dei dati della risposta, separate da uno spazio. Le lettere MELANI non sono
		/// nel codice: anche con usa falso si danno quelle della tastiera americana.
		/// </summary>
		public string GetStringStrokes(bool usa)
		{
			StringBuilder testo = new StringBuilder();
			for (int i = 14; i + 4 <= Dati.Length - 2; i += 4)
			{
				StringBuilder battuta = new StringBuilder();
				for (int k = 1; k < TASTI.Length; k++)
				{
					if ((Dati[i + k / 6] & (0x20 >> (k % 6))) != 0)
						battuta.Append(TASTI[k]);
				}
				if (battuta.Length > 0)
					testo.Append(testo.Length > 0 ? " " : "").Append(battuta);
			}
			return testo.ToString();
		}
	}
}

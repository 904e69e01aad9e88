/*
 * Turns parsed records into flat rows for display, one row per paragraph, each carrying the
 * paragraph's text and positions plus a copy of its parent record's metadata values.
 * FromCwxNfoTsList walks a list of records and joins what FromSingleCwxNfoTs returns for each one,
 * keeping record order and then paragraph order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CwxNfoTs;

public class CwxNfoTsDisplayRecord : INotifyPropertyChanged
{
	private int _pragraphPositionStart;

	private int _pragraphPositionEnd;

	private string _paragraph = string.Empty;

	private int _pragraphIndex;

	private string _cwxFile;

	private string _utenzaProgressivo;

	private string _utenzaNumero;

	private string _utenzaIdentificativo;

	private string _utenzaRit;

	private string _brogliaccioProgressivo;

	private bool _brogliaccioVerso;

	private string _brogliaccioTipo;

	private DateTime _brogliaccioData;

	private string _utenti;

	private string _interlocutori;

	public int PragraphPositionStart
	{
		get
		{
			return _pragraphPositionStart;
		}
		set
		{
			_pragraphPositionStart = value;
		}
	}

	public int PragraphPositionEnd
	{
		get
		{
			return _pragraphPositionEnd;
		}
		set
		{
			_pragraphPositionEnd = value;
		}
	}

	public string Paragraph
	{
		get
		{
			return _paragraph;
		}
		set
		{
			_paragraph = value;
		}
	}

	public int PragraphIndex
	{
		get
		{
			return _pragraphIndex;
		}
		set
		{
			_pragraphIndex = value;
		}
	}

	public string CwxFile
	{
		get
		{
			return _cwxFile;
		}
		set
		{
			_cwxFile = value;
		}
	}

	public string utenza_PROGRESSIVO
	{
		get
		{
			return _utenzaProgressivo;
		}
		set
		{
			_utenzaProgressivo = value;
		}
	}

	public string utenza_NUMERO
	{
		get
		{
			return _utenzaNumero;
		}
		set
		{
			_utenzaNumero = value;
		}
	}

	public string utenza_IDENTIFICATIVO
	{
		get
		{
			return _utenzaIdentificativo;
		}
		set
		{
			_utenzaIdentificativo = value;
		}
	}

	public string utenza_RIT
	{
		get
		{
			return _utenzaRit;
		}
		set
		{
			_utenzaRit = value;
		}
	}

	public string Brogliaccio_PROGRESSIVO
	{
		get
		{
			return _brogliaccioProgressivo;
		}
		set
		{
			_brogliaccioProgressivo = value;
		}
	}

	public bool Brogliaccio_VERSO
	{
		get
		{
			return _brogliaccioVerso;
		}
		set
		{
			_brogliaccioVerso = value;
		}
	}

	public string Brogliaccio_TIPO
	{
		get
		{
			return _brogliaccioTipo;
		}
		set
		{
			_brogliaccioTipo = value;
		}
	}

	public DateTime Brogliaccio_Data
	{
		get
		{
			return _brogliaccioData;
		}
		set
		{
			_brogliaccioData = value;
		}
	}

	public string Utenti
	{
		get
		{
			return _utenti;
		}
		set
		{
			_utenti = value;
		}
	}

	public string Interlocutori
	{
		get
		{
			return _interlocutori;
		}
		set
		{
			_interlocutori = value;
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Builds one row per entry in ParagraphsTsList, so a record with three paragraphs gives three
	/// rows with identical metadata values, and a record with no paragraphs gives an empty list.
	/// </summary>
	public static IList<CwxNfoTsDisplayRecord> FromSingleCwxNfoTs(CwxNfoTsRecord xNfoTs)
	{
		IList<CwxNfoTsDisplayRecord> list = new List<CwxNfoTsDisplayRecord>();
		// Read once outside the loop because every row copies from the same metadata; if it is
		// null, building the first paragraph's row throws NullReferenceException.
		CwxMetadataNfoTs metadataTs = xNfoTs.MetadataTs;
		foreach (PragraphNfoTs paragraphTs in xNfoTs.ParagraphsTsList)
		{
			list.Add(new CwxNfoTsDisplayRecord
			{
				Paragraph = paragraphTs.Paragraph,
				PragraphPositionEnd = paragraphTs.PragraphPositionEnd,
				PragraphPositionStart = paragraphTs.PragraphPositionStart,
				PragraphIndex = paragraphTs.PragraphIndex,
				utenza_PROGRESSIVO = metadataTs.utenza_PROGRESSIVO,
				utenza_NUMERO = metadataTs.utenza_NUMERO,
				utenza_IDENTIFICATIVO = metadataTs.utenza_IDENTIFICATIVO,
				utenza_RIT = metadataTs.utenza_RIT,
				Brogliaccio_PROGRESSIVO = metadataTs.Brogliaccio_PROGRESSIVO,
				Brogliaccio_VERSO = metadataTs.Brogliaccio_VERSO,
				Brogliaccio_TIPO = metadataTs.Brogliaccio_TIPO,
				Brogliaccio_Data = metadataTs.Brogliaccio_Data
			});
		}
		return list;
	}

	/// <summary>
	/// Output order follows the input: all rows of the first record, then all rows of the second,
	/// and so on; an empty input list gives an empty result.
	/// </summary>
	public static IList<CwxNfoTsDisplayRecord> FromCwxNfoTsList(IList<CwxNfoTsRecord> xNfoTsList)
	{
		List<CwxNfoTsDisplayRecord> list = new List<CwxNfoTsDisplayRecord>();
		foreach (CwxNfoTsRecord xNfoTs in xNfoTsList)
		{
			// AddRange appends the per-record list, so the total row count is the sum of every
			// record's paragraph count.
			list.AddRange(FromSingleCwxNfoTs(xNfoTs));
		}
		return list;
	}

	/// <summary>
	/// CallerMemberName fills propertyName with the calling member's name, so a setter can call
	/// this with no argument; the null-conditional invoke skips raising when nothing is subscribed.
	/// </summary>
	protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
	{
		this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}

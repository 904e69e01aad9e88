/*
 * Plain serializable holder for one record's descriptive fields; it is attached to each
 * CwxNfoTsRecord, and its values are copied field by field into display rows.
 */
using System;
using System.Collections.Generic;

namespace CwxNfoTs;

[Serializable]
public class CwxMetadataNfoTs
{
	public CwxMetadataNfoTs()
	{
		// Both lists start empty rather than null, so callers can add to them right after
		// construction.
		UtentiList = new List<string>();
		InterlocutoriList = new List<string>();
	}

	public string CwxFile { get; set; }

	public string utenza_PROGRESSIVO { get; set; }

	public string utenza_NUMERO { get; set; }

	public string utenza_IDENTIFICATIVO { get; set; }

	public string utenza_RIT { get; set; }

	public string Brogliaccio_PROGRESSIVO { get; set; }

	public bool Brogliaccio_VERSO { get; set; }

	public string Brogliaccio_TIPO { get; set; }

	public DateTime Brogliaccio_Data { get; set; }

	public IList<string> UtentiList { get; set; }

	public IList<string> InterlocutoriList { get; set; }
}

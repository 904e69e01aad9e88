/*
 * Holds one search hit: a paragraph's text, its start and end positions and its index, the file it
 * came from, and extra string, flag and date fields carried alongside.
 * SerializeSearchResultToJsonString turns a list of these into indented JSON.
 */
using CwxNfoTs;
using System;

namespace CwxNfoTs
{
	public class CwxNfoTsSearchResult
	{
		public CwxNfoTsSearchResult()
		{

		}

		public int PragraphPositionStart { get; set; }
		public int PragraphPositionEnd { get; set; }
		public string Paragraph { get; set; } = string.Empty;
		public int PragraphIndex { get; set; }

		public string CwxFile { get; set; }

		public string utenza_PROGRESSIVO { get; set; }
		public string utenza_NUMERO { get; set; }
		public string utenza_IDENTIFICATIVO { get; set; }
		public string utenza_RIT { get; set; }

		public string Brogliaccio_PROGRESSIVO { get; set; }
		public bool Brogliaccio_VERSO { get; set; }
		public string Brogliaccio_TIPO { get; set; }
		public DateTime Brogliaccio_Data { get; set; }

		public string Utenti { get; set; }
		public string Interlocutori { get; set; }

	}
}

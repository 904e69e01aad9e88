/*
 * Flattens records into one row per word, each row pointing at its record's metadata object and at
 * a per-paragraph copy of the paragraph fields.
 */
using System.Collections.Generic;

namespace CwxNfoTs;

public class CwxNfoTsFlat
{
	public CwxMetadataNfoTs MetadataTs { get; set; }

	public PragraphNfoTs ParagraphTs { get; set; }

	public WordNfoTs WordTs { get; set; }

	public static IList<CwxNfoTsFlat> FromSingleCwxNfoTs(CwxNfoTsRecord xNfoTs)
	{
		IList<CwxNfoTsFlat> list = new List<CwxNfoTsFlat>();
		CwxMetadataNfoTs metadataTs = xNfoTs.MetadataTs;
		foreach (PragraphNfoTs paragraphTs in xNfoTs.ParagraphsTsList)
		{
			// The copy takes only text, positions and index, and one instance is shared by every
			// word row of that paragraph.
			PragraphNfoTs paragraphCopy = new PragraphNfoTs
			{
				Paragraph = paragraphTs.Paragraph,
				PragraphPositionEnd = paragraphTs.PragraphPositionEnd,
				PragraphPositionStart = paragraphTs.PragraphPositionStart,
				PragraphIndex = paragraphTs.PragraphIndex
			};
			// A paragraph without words still yields one row, with an empty word and int.MinValue
			// caret positions marking that no word exists.
			if (paragraphTs.WordsTsList.Count == 0)
			{
				list.Add(new CwxNfoTsFlat
				{
					MetadataTs = metadataTs,
					ParagraphTs = paragraphCopy,
					WordTs = new WordNfoTs
					{
						Word = string.Empty,
						CaretPositionBegin = int.MinValue,
						CaretPositionEnd = int.MinValue
					}
				});
				continue;
			}
			foreach (WordNfoTs wordTs in paragraphTs.WordsTsList)
			{
				list.Add(new CwxNfoTsFlat
				{
					MetadataTs = metadataTs,
					ParagraphTs = paragraphCopy,
					WordTs = wordTs
				});
			}
		}
		return list;
	}

	/// <summary>
	/// Joins per-record rows in input order.
	/// </summary>
	public static IList<CwxNfoTsFlat> FromCwxNfoTsList(IList<CwxNfoTsRecord> xNfoTsList)
	{
		List<CwxNfoTsFlat> list = new List<CwxNfoTsFlat>();
		foreach (CwxNfoTsRecord xNfoTs in xNfoTsList)
		{
			list.AddRange(FromSingleCwxNfoTs(xNfoTs));
		}
		return list;
	}
}

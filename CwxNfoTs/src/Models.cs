/*
 * Paragraph and word models: a paragraph carries its text, start and end positions, its index and
 * the words inside it, and each word has caret begin and end positions. Serializable lets
 * BinaryFormatter handle them.
 */
using System;
using System.Collections.Generic;

namespace CwxNfoTs
{
	[Serializable]
	public class PragraphNfoTs
	{
		public string Paragraph { get; set; } = string.Empty;
		public IList<WordNfoTs> WordsTsList { get; set; } = new List<WordNfoTs>();

		public PragraphNfoTs()
		{

		}

		public int PragraphPositionStart { get; set; }
		public int PragraphPositionEnd { get; set; }
		public int PragraphIndex { get; set; }
	}

	[Serializable]
	public class WordNfoTs
	{
		public WordNfoTs()
		{

		}
		public int CaretPositionBegin { get; set; }
		public int CaretPositionEnd { get; set; }
		public string Word { get; set; }
	}
}

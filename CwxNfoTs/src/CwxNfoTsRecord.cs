/*
 * Holds one parsed item: its metadata and its ordered paragraphs, both created empty by the
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace CwxNfoTs;

[Serializable]
public class CwxNfoTsRecord
{
	public CwxNfoTsRecord(int ver = 1)
	{
		MetadataTs = new CwxMetadataNfoTs();
		ParagraphsTsList = new List<PragraphNfoTs>();
	}

	public CwxMetadataNfoTs MetadataTs { get; set; }

	public IList<PragraphNfoTs> ParagraphsTsList { get; set; }
}

/*
 * Builds a paragraph-level Lucene index from a record list, either in a disk folder or in memory.
 * Both constructors get a Lucene directory and pass it with the records to CreateDBUpToParagraphs,
 * so the index is built by the time construction returns.
 */
using CwxNfoTs;
using Lucene.Net.Analysis;
using Lucene.Net.Index;
using Lucene.Net.Store;
using System;
using System.Collections.Generic;
using System.IO;

namespace CwxNfoTs
{
    public class Lucene3DBCreatorFileDirectory : Lucene3DBCreatorBase
	{

        public Lucene3DBCreatorFileDirectory(IList<CwxNfoTsRecord> xNfTsList, string directoryIndexyFolder, bool saveWordListField, bool deleteFolder)
		{
            // With deleteFolder set, an existing folder and all its contents are removed first;
            // otherwise whatever is already there is opened.
            if (deleteFolder) 
                if (System.IO.Directory.Exists(directoryIndexyFolder))
                    System.IO.Directory.Delete(directoryIndexyFolder, true);
            Lucene.Net.Store.Directory directory = IndexHelper.OpenIndexDirectory(directoryIndexyFolder);
            CreateDBUpToParagraphs(xNfTsList, directory, saveWordListField);
        }
    }

    public class Lucene3DBCreatorRAMDirectory : Lucene3DBCreatorBase, IDisposable
	{

        public Lucene3DBCreatorRAMDirectory(IList<CwxNfoTsRecord> xNfTsList, bool saveWordListField)
		{
            var directory = new RAMDirectory();
            CreateDBUpToParagraphs(xNfTsList, directory, saveWordListField);
        }
    }

}

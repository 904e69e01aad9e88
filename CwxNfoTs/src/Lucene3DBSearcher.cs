/*
 * Opens a Lucene index for searching, either from an existing disk folder or from an in-memory
 * index built from records at construction. Each class passes Init a function that returns the
 * directory. Its Dispose override releases what the class owns and nulls the field, so a repeated
 * Dispose does nothing.
 */
using CwxNfoTs;
using Lucene.Net.Analysis;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using System.Collections.Generic;
using System.IO;

namespace CwxNfoTs
{
    public class Lucene3DBSearcherFileDirectory: Lucene3DBSearcherBase
	{
        private Lucene.Net.Store.Directory _Directory;

        public Lucene3DBSearcherFileDirectory(string directoryIndexyFolder)
		{
            _Directory = IndexHelper.OpenIndexDirectory(directoryIndexyFolder);
            Init(() => { return _Directory; });
        }

        protected override void Dispose(bool disposing)
        {
            if (_Directory != null) 
            {
                _Directory.Dispose();
                _Directory = null;
            }
        }
    }

    public class Lucene3DBSearcherRAMDirectory : Lucene3DBSearcherBase
	{
        private Lucene3DBCreatorRAMDirectory _CreatorRAM;

        public Lucene3DBSearcherRAMDirectory(IList<CwxNfoTsRecord> xNfTsList, bool saveWordListField)
		{
            // This searcher owns the creator and its in-memory directory, and disposing the
            // searcher disposes the creator.
            this._CreatorRAM = new Lucene3DBCreatorRAMDirectory(xNfTsList, saveWordListField);
            Init(_CreatorRAM.GetDirectory);
        }
        protected override void Dispose(bool disposing)
        {
            if (_CreatorRAM != null)
            {
                _CreatorRAM.Dispose();
                _CreatorRAM = null;
            }
        }
    }
}

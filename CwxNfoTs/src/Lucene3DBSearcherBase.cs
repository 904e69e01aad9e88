/*
 * Runs literal text searches over the paragraph index and turns each hit back into a
 * CwxNfoTsSearchResult by reading its stored fields. Init must run before Search, because it opens
 * the reader on the directory that the callback supplies. Search returns every matching paragraph
 * in Lucene score order. Dispose closes the reader but not the directory.
 */
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;

namespace CwxNfoTs
{
    /// <summary>
    /// Cerca nei paragrafi dell'indice che Init riceve. Il testo dell'utente è cercato alla lettera
    /// (la sintassi delle query è annullata da IndexHelper.EscapeQuery).
    /// </summary>
    public class Lucene3DBSearcherBase : IDisposable
    {
        private DirectoryReader _Reader;

        protected void Init(Func<Directory> getDirectory)
        {
            // The reader sees the index as committed at this moment; later commits stay invisible
            // until Init runs again.
            _Reader = DirectoryReader.Open(getDirectory());
        }

        public IList<CwxNfoTsSearchResult> Search(string text)
        {
            var searcher = new IndexSearcher(_Reader);
            Query query;
            using (Analyzer analyzer = IndexHelper.CreateAnalyzer())
                query = new QueryParser(LuceneVersion.LUCENE_30, "Paragraph", analyzer).Parse(IndexHelper.EscapeQuery(text));
            IList<CwxNfoTsSearchResult> list = new List<CwxNfoTsSearchResult>();
            // Asking for MaxDoc hits returns every match. Math.Max keeps the count at 1 for an
            // empty index, where MaxDoc is 0, and that search simply finds nothing.
            foreach (ScoreDoc hit in searcher.Search(query, Math.Max(1, _Reader.MaxDoc)).ScoreDocs)
            {
                Document doc = searcher.Doc(hit.Doc);
                // The stored strings are parsed back into the types the creator wrote: ticks into
                // DateTime, "True" or "False" into bool. Utenti and Interlocutori stay as joined
                // text.
                list.Add(new CwxNfoTsSearchResult
                {
                    Paragraph = doc.Get("Paragraph"),
                    PragraphPositionStart = int.Parse(doc.Get("PragraphPositionStart")),
                    PragraphPositionEnd = int.Parse(doc.Get("PragraphPositionEnd")),
                    PragraphIndex = int.Parse(doc.Get("PragraphIndex")),
                    CwxFile = doc.Get("CwxFile"),
                    utenza_PROGRESSIVO = doc.Get("utenza_PROGRESSIVO"),
                    utenza_NUMERO = doc.Get("utenza_NUMERO"),
                    utenza_IDENTIFICATIVO = doc.Get("utenza_IDENTIFICATIVO"),
                    utenza_RIT = doc.Get("utenza_RIT"),
                    Brogliaccio_PROGRESSIVO = doc.Get("Brogliaccio_PROGRESSIVO"),
                    Brogliaccio_VERSO = bool.Parse(doc.Get("Brogliaccio_VERSO")),
                    Brogliaccio_TIPO = doc.Get("Brogliaccio_TIPO"),
                    Brogliaccio_Data = new DateTime(long.Parse(doc.Get("Brogliaccio_Data"))),
                    Utenti = doc.Get("Utenti"),
                    Interlocutori = doc.Get("Interlocutori")
                });
            }
            return list;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// The reader is released before the virtual hook runs, so an override of Dispose(bool)
        /// runs after it is gone.
        /// </summary>
        public void Dispose()
        {
            if (_Reader != null)
            {
                _Reader.Dispose();
                _Reader = null;
            }
            Dispose(true);
        }
    }
}

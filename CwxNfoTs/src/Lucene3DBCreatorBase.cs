/*
 * Builds a Lucene.Net index in which each paragraph of each record becomes one document. The
 * paragraph text is analysed for search, while offsets, paragraph index and the record's metadata
 * are stored as plain strings, so a hit can be rebuilt without the source. The analyzer comes from
 * IndexHelper.CreateAnalyzer, the same call the searcher uses, so tokens at write time and at
 * query time match. The directory passed in is kept after writing: GetDirectory hands it out, and
 * Dispose closes it for every reader opened on it.
 */
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;

namespace CwxNfoTs
{
    /// <summary>
    /// Scrive un documento per paragrafo: il testo analizzato, posizioni e indice, i metadati della
    /// registrazione e, a richiesta, la lista delle parole in JSON. Tiene la directory fino a Dispose.
    /// </summary>
    public class Lucene3DBCreatorBase : IDisposable
    {
        private Directory _Directory;

        /// <summary>
        /// Metadata shared by a record is copied into each of its paragraph documents, so a record
        /// with 5 paragraphs stores it 5 times. The writer commits once, after all records have
        /// been added.
        /// </summary>
        protected void CreateDBUpToParagraphs(IList<CwxNfoTsRecord> xNfTsList, Directory directory, bool saveWordListField)
        {
            _Directory = directory;
            using (Analyzer analyzer = IndexHelper.CreateAnalyzer())
            using (var writer = new IndexWriter(directory, new IndexWriterConfig(LuceneVersion.LUCENE_48, analyzer)))
            {
                foreach (CwxNfoTsRecord xNfoTs in xNfTsList)
                {
                    CwxMetadataNfoTs metadataTs = xNfoTs.MetadataTs;
                    foreach (PragraphNfoTs paragraphTs in xNfoTs.ParagraphsTsList)
                    {
                        var doc = new Document();
                        // TextField is tokenized for search and also stored. The other fields are
                        // StoredField, which can be read back but not searched.
                        doc.Add(new TextField("Paragraph", paragraphTs.Paragraph, Field.Store.YES));
                        AddStored(doc, "PragraphPositionStart", paragraphTs.PragraphPositionStart.ToString());
                        AddStored(doc, "PragraphPositionEnd", paragraphTs.PragraphPositionEnd.ToString());
                        AddStored(doc, "PragraphIndex", paragraphTs.PragraphIndex.ToString());
                        AddStored(doc, "CwxFile", metadataTs.CwxFile);
                        AddStored(doc, "utenza_PROGRESSIVO", metadataTs.utenza_PROGRESSIVO);
                        AddStored(doc, "utenza_NUMERO", metadataTs.utenza_NUMERO);
                        AddStored(doc, "utenza_IDENTIFICATIVO", metadataTs.utenza_IDENTIFICATIVO);
                        AddStored(doc, "utenza_RIT", metadataTs.utenza_RIT);
                        AddStored(doc, "Brogliaccio_PROGRESSIVO", metadataTs.Brogliaccio_PROGRESSIVO);
                        AddStored(doc, "Brogliaccio_VERSO", metadataTs.Brogliaccio_VERSO.ToString());
                        AddStored(doc, "Brogliaccio_TIPO", metadataTs.Brogliaccio_TIPO);
                        // The date is stored as ticks so the searcher can rebuild the exact value
                        // with new DateTime(long); the DateTimeKind is not kept.
                        AddStored(doc, "Brogliaccio_Data", metadataTs.Brogliaccio_Data.Ticks.ToString());
                        // The lists are flattened to text, so ["A","B"] becomes "A, B", and the
                        // searcher gets that string back rather than a list.
                        AddStored(doc, "Utenti", string.Join(", ", metadataTs.UtentiList));
                        AddStored(doc, "Interlocutori", string.Join(", ", metadataTs.InterlocutoriList));
                        // Without the flag the WordsTsList field is absent, not empty.
                        if (saveWordListField)
                            AddStored(doc, "WordsTsList", CwxNfoTsUtilities.SerializeWordNfoTsToJsonString(paragraphTs.WordsTsList));
                        writer.AddDocument(doc);
                    }
                }
                writer.Commit();
            }
        }

        // Un campo assente (valore null) torna null dalla ricerca.
        private static void AddStored(Document doc, string name, string value)
        {
            // Only non-null values become fields, so documents may differ in their field sets. The
            // ToString results of the numbers, the bool and the ticks are never null, so those
            // fields are always present.
            if (value != null)
                doc.Add(new StoredField(name, value));
        }

        public Directory GetDirectory()
        {
            return _Directory;
        }

        /// <summary>
        /// The field is cleared, so a second call does nothing and GetDirectory returns null
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            if (_Directory != null)
            {
                _Directory.Dispose();
                _Directory = null;
            }
        }
    }
}

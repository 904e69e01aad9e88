using System.IO;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Store;

internal sealed class IndexHelper
{
    /// <summary>
    /// Indexing and querying must use the same analyzer version, or terms are split differently and
    /// stop matching.
    /// </summary>
    internal static Analyzer CreateAnalyzer()
    {
        return new StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
    }

    /// <summary>
    /// Clears any lock left on the folder before returning it, so a new writer can open it.
    /// </summary>
    internal static Lucene.Net.Store.Directory OpenIndexDirectory(string path)
    {
        FSDirectory directory = FSDirectory.Open(new DirectoryInfo(path));
        if (IndexWriter.IsLocked(directory))
            IndexWriter.Unlock(directory);

        string text = Path.Combine(path, EmbeddedStringLoader.LoadString(-1461894335));
        if (File.Exists(text))
            File.Delete(text);

        return directory;
    }

    /// <summary>
    /// Escapes query parser syntax so user text is searched as literal words.
    /// </summary>
    public static string EscapeQuery(string query)
    {
        return Lucene.Net.QueryParsers.Classic.QueryParser.Escape(query);
    }
}

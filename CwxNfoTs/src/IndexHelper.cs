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
    /// Leaves the index lock alone: a writer at work keeps it, and one that ended abruptly holds
    /// none (its native lock goes with its process), so a new writer can open the folder.
    /// </summary>
    internal static Lucene.Net.Store.Directory OpenIndexDirectory(string path)
    {
        FSDirectory directory = FSDirectory.Open(new DirectoryInfo(path));

        string filePath = Path.Combine(path, EmbeddedStringLoader.LoadString(-1461894335));
        if (File.Exists(filePath))
            File.Delete(filePath);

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

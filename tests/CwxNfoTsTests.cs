/*
 * Exercises the CwxNfoTs library on the example records file found four folders above the test
 * binaries. It calls the command-line verbs through the private Program.Main with console output
 * captured, and searches both the folder index and the in-memory index. It also round-trips
 * records, flat rows and word lists through JSON and binary files. Each test works in its own
 * temporary folder, deleted on dispose. Cerca turns hits into "file#paragraph" pairs joined by
 * "|", so whole result sets compare as one string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CwxNfoTs;
using Xunit;

// CwxNfoTs: the paragraph index of the example records (part/examples/registrazioni.json),
// built and searched through the `indice` and `cerca` verbs and the searcher classes, and the
// JSON and binary persistence of records, flat rows and word lists.
public class CwxNfoTsTests : IDisposable
{
    static readonly string Esempio = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
        "..", "..", "..", "..", "part", "examples", "registrazioni.json"));
    readonly string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public CwxNfoTsTests() { Directory.CreateDirectory(tmp); }

    public void Dispose() { Directory.Delete(tmp, true); }

    static string Part(params string[] args)
    {
        // Main writes to Console, so output goes to a StringWriter and the old writer is restored
        // even if Main throws; reflection wraps such exceptions in TargetInvocationException.
        var old = Console.Out;
        var out_ = new StringWriter();
        Console.SetOut(out_);
        try { typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args }); }
        finally { Console.SetOut(old); }
        return out_.ToString();
    }

    static string Cerca(Lucene3DBSearcherBase searcher, string testo)
    {
        // An empty hit list gives an empty string.
        return string.Join("|", searcher.Search(testo).Select(r => r.CwxFile + "#" + r.PragraphIndex));
    }

    [Fact]
    public void IndiceBuildsAndRebuildsTheFolderAndCercaPrintsTheHits()
    {
        string cartella = CwxNfoTsUtilities.GetFullTextDbFolderUpToParagrah(tmp);
        // indice prints the folder it built under tmp, which must match the library's own folder
        // helper.
        Assert.Equal(cartella, Part("indice", Esempio, tmp).Trim());
        Assert.NotEmpty(Directory.GetFiles(cartella));
        Part("indice", Esempio, tmp); // di nuovo: l'indice è rifatto, non accodato

        string json = Part("cerca", tmp, "magazzino");
        var hits = Newtonsoft.Json.Linq.JObject.Parse(json)["CwxNfoTsSearchResultList"];
        // Two paragraphs contain the word; the one from record 18 is checked field by field.
        Assert.Equal(2, hits.Count());
        var secondo = hits.Single(h => (string)h["Brogliaccio_PROGRESSIVO"] == "18");
        Assert.Equal("Ciao Anna, il magazzino è chiuso fino a lunedì.", (string)secondo["Paragraph"]);
        // The end position 47 equals the paragraph's length: "Ciao Anna, il magazzino è chiuso
        // fino a lunedì." has 47 characters.
        Assert.Equal(new object[] { 0, 47, 0, "VERDI ANNA, GIALLI PIERO", false, new DateTime(2023, 3, 15, 18, 2, 0) },
            new object[] { (int)secondo["PragraphPositionStart"], (int)secondo["PragraphPositionEnd"], (int)secondo["PragraphIndex"],
                (string)secondo["Interlocutori"], (bool)secondo["Brogliaccio_VERSO"], (DateTime)secondo["Brogliaccio_Data"] });
        // With no hits, the list property is still printed, as an empty array.
        Assert.Contains("\"CwxNfoTsSearchResultList\": []", Part("cerca", tmp, "zebra"));
    }

    [Fact]
    public void QuerySyntaxIsSearchedLiterally()
    {
        var records = CwxNfoTsUtilities.DeserializeNfoTsListJson(Esempio);
        string cartella = Path.Combine(tmp, "P");
        new Lucene3DBCreatorFileDirectory(records, cartella, false, false).Dispose();
        using (var searcher = new Lucene3DBSearcherFileDirectory(cartella))
        {
            Assert.Equal(@"C:\Trascrizioni\RIT-2001-23\0001.cwx#0", Cerca(searcher, "EURO"));
            // Wildcards, field prefixes and a stray quote are taken as text: magaz* and
            // Paragraph:stazione find nothing, while a leading quote still finds pacco.
            Assert.Equal("", Cerca(searcher, "magaz*"));
            Assert.Equal("", Cerca(searcher, "Paragraph:stazione"));
            Assert.Equal(@"C:\Trascrizioni\RIT-1234-23\0001.cwx#0", Cerca(searcher, "\"pacco"));
        }
    }

    // A searcher or a second creator opening the folder leaves the lock of a writer at work to it;
    // the lock file a writer that ended abruptly leaves behind doesn't stop the next one.
    [Fact]
    public void AWriterAtWorkKeepsItsLock()
    {
        var records = CwxNfoTsUtilities.DeserializeNfoTsListJson(Esempio);
        string cartella = Path.Combine(tmp, "P");
        // Disposing the creator releases its lock before the raw writer opens the folder.
        new Lucene3DBCreatorFileDirectory(records, cartella, false, false).Dispose();
        using (var dir = Lucene.Net.Store.FSDirectory.Open(cartella))
        using (var writer = new Lucene.Net.Index.IndexWriter(dir, new Lucene.Net.Index.IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48,
            new Lucene.Net.Analysis.Standard.StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48))))
        {
            using (var searcher = new Lucene3DBSearcherFileDirectory(cartella))
                Assert.Equal(@"C:\Trascrizioni\RIT-2001-23\0001.cwx#0", Cerca(searcher, "EURO"));
            // While the raw writer holds the lock, a searcher can still read the folder but a
            // creator cannot obtain the lock.
            Assert.True(Lucene.Net.Index.IndexWriter.IsLocked(dir));
            Assert.Throws<Lucene.Net.Store.LockObtainFailedException>(() => new Lucene3DBCreatorFileDirectory(records, cartella, false, false));
            writer.Commit();
        }
        // An empty write.lock file with no writer holding it does not block the next creator.
        File.WriteAllText(Path.Combine(cartella, "write.lock"), "");
        new Lucene3DBCreatorFileDirectory(records, cartella, false, false).Dispose();
        using (var searcher = new Lucene3DBSearcherFileDirectory(cartella))
            Assert.Equal(@"C:\Trascrizioni\RIT-2001-23\0001.cwx#0|C:\Trascrizioni\RIT-2001-23\0001.cwx#0", Cerca(searcher, "EURO"));
    }

    [Fact]
    public void RamPairFindsWhatTheFolderIndexFinds()
    {
        var records = CwxNfoTsUtilities.DeserializeNfoTsListJson(Esempio);
        string cartella = Path.Combine(tmp, "P");
        // Built with both flags true, like the in-memory searcher, so both indexes are expected to
        // give identical JSON for each query.
        new Lucene3DBCreatorFileDirectory(records, cartella, true, true).Dispose();
        using (var file = new Lucene3DBSearcherFileDirectory(cartella))
        using (var ram = new Lucene3DBSearcherRAMDirectory(records, true))
            foreach (string testo in new[] { "stazione", "Mario", "lunedì" })
                Assert.Equal(CwxNfoTsUtilities.SerializeSearchResultToJsonString(file.Search(testo)),
                    CwxNfoTsUtilities.SerializeSearchResultToJsonString(ram.Search(testo)));
    }

    [Fact]
    public void RecordsFlatRowsAndWordListsRoundTrip()
    {
        var records = CwxNfoTsUtilities.DeserializeNfoTsListJson(Esempio);
        // Record 2 gets an extra paragraph at index 1 before saving, so the round trip carries a
        // paragraph the example file did not have.
        records[2].ParagraphsTsList.Add(new PragraphNfoTs { Paragraph = "...", PragraphIndex = 1 });
        string path = Path.Combine(tmp, "r.json");
        CwxNfoTsUtilities.SerializeNfoTsListJson(records, path);
        var back = CwxNfoTsUtilities.DeserializeNfoTsListJson(path);
        Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(records), Newtonsoft.Json.JsonConvert.SerializeObject(back));

        var flat = CwxNfoTsFlat.FromCwxNfoTsList(back);
        CwxNfoTsUtilities.SerializeNfoTsFlatListJson(flat, path);
        Assert.Equal(CwxNfoTsUtilities.SerializeFlatToJsonString(flat),
            CwxNfoTsUtilities.SerializeFlatToJsonString(CwxNfoTsUtilities.DeserializeNfoTsFlatListJson(path)));
        Assert.Equal(int.MinValue, flat.Last().WordTs.CaretPositionBegin);

        var parole = back[0].ParagraphsTsList[0].WordsTsList;
        var paroleBack = CwxNfoTsUtilities.DeserializeWordNfoTsToJsonString(CwxNfoTsUtilities.SerializeWordNfoTsToJsonString(parole));
        Assert.Equal(parole.Select(w => w.Word + w.CaretPositionBegin + "-" + w.CaretPositionEnd),
            paroleBack.Select(w => w.Word + w.CaretPositionBegin + "-" + w.CaretPositionEnd));
    }

    [Fact]
    public void BinaryFilesReadOnlyRecordTypesAndFoldersOnlyVersionOne()
    {
        var records = CwxNfoTsUtilities.DeserializeNfoTsListJson(Esempio);
        string path = Path.Combine(tmp, "r.bin");
        CwxNfoTsUtilities.SerializeBinary(records, path);
        Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(records),
            Newtonsoft.Json.JsonConvert.SerializeObject(CwxNfoTsUtilities.DeserializeBinary(path)));

        // A binary file holding another type, a list of Uri, is rejected with
        // SerializationException instead of being read.
        using (var s = File.Create(path))
            new BinaryFormatter().Serialize(s, new List<Uri> { new Uri("http://127.0.0.1/") });
        Assert.Throws<SerializationException>(() => CwxNfoTsUtilities.DeserializeBinary(path));

        // Asking for index folder version 2 throws.
        Assert.Throws<Exception>(() => CwxNfoTsUtilities.GetFullTextDbFolderUpToParagrah(tmp, 2));
    }
}

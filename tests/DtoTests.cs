/*
 * Checks the chat store's DTO mappings by serialising each result with ToJson and comparing it to
 * fixed JSON text, so both field values and property order are pinned. The tests cover
 * entity-to-DTO-to-entity round trips, the ref copy helpers, table-shaped list output and the
 * static display-name hooks that feed the table titles.
 */
using System.Collections.Generic;
using Beltato.TrascrSrvrDB.Db;
using Beltato.TrascrSrvrDB.DTO;
using Beltato.TrascrSrvrDB.Entities;
using Newtonsoft.Json.Linq;
using Xunit;

// DTOs of the chat store (Beltato.TrascrSrvrDB.DTO) with their entities (Beltato.TrascrSrvrDB.Entities) and display names (Beltato.TrascrSrvrDB.Db).
public class DtoTests
{
    static ChunkMsg Chunk()
    {
        return new ChunkMsg { ChungMsgId = 7, Chunk = "testo", UName = "anna", IsComment = true, InternalInfo = "{}", FkApp = 2 };
    }

    /// <summary>
    /// Expected JSON for Chunk(): camelCase names in declaration order, so a change of order or
    /// casing fails every round-trip comparison.
    /// </summary>
    const string ChunkJson = "{\"chungMsgId\":7,\"chunk\":\"testo\",\"uName\":\"anna\",\"isComment\":true,\"internalInfo\":\"{}\",\"fkApp\":2}";

    [Fact]
    public void ChunkMsgMapsToDtoAndBack()
    {
        var dto = ChunkMsgDTO.FromEntity(Chunk());
        Assert.Equal(ChunkJson, ChunkMsgDTO.ToJson(dto));
        Assert.Equal(ChunkJson, ChunkMsgDTO.ToJson(ChunkMsgDTO.ToEntity(dto)));
        // The two copy helpers fill an object passed by ref; starting from empty objects means a
        // field left unset would keep its default (0, false, null) and break the JSON match.
        var to = new ChunkMsg();
        ChunkMsgDTO.CopyDTOToEntity(dto, ref to);
        var back = new ChunkMsgDTO();
        ChunkMsgDTO.CopyEntityToDTO(to, ref back);
        Assert.Equal(ChunkJson, ChunkMsgDTO.ToJson(back));
    }

    [Fact]
    public void AppMapsToDtoAndBack()
    {
        var dto = AppDTO.FromEntity(new App { AppIId = 3, AppName = "Aula 1" });
        var app = AppDTO.ToEntity(dto);
        Assert.Equal("{\"appIId\":3,\"appName\":\"Aula 1\"}", AppDTO.ToJson(app));
        var to = new AppDTO();
        AppDTO.CopyEntityToDTO(app, ref to);
        Assert.Equal(AppDTO.ToJson(app), AppDTO.ToJson(to));
    }

    [Fact]
    public void ListsAreWrittenAsTables()
    {
        // A list becomes cols (JSON names), titles (name to display title) and items (one array
        // per element, values in cols order); the empty App list still writes cols and titles,
        // with items [].
        Assert.Equal("{\"cols\":[\"chungMsgId\",\"chunk\",\"uName\",\"isComment\",\"internalInfo\",\"fkApp\"],"
            + "\"titles\":{\"chungMsgId\":\"ChungMsgId\",\"chunk\":\"Chunk\",\"uName\":\"UName\",\"isComment\":\"IsComment\",\"internalInfo\":\"InternalInfo\",\"fkApp\":\"FkApp\"},"
            + "\"items\":[[7,\"testo\",\"anna\",true,\"{}\",2]]}",
            ChunkMsgDTO.ToJson(new[] { ChunkMsgDTO.FromEntity(Chunk()) }));
        Assert.Equal("{\"cols\":[\"appIId\",\"appName\"],\"titles\":{\"appIId\":\"AppIId\",\"appName\":\"AppName\"},\"items\":[]}",
            AppDTO.ToJson(new List<App>()));
    }

    [Fact]
    public void SetDisplayNamesRestoresOverriddenTitles()
    {
        // The display-name delegates are static and outlive this test, so SetDisplayNames must put
        // back the default titles for both DTOs.
        ChunkMsgDb.ChunkDisplayName = () => "Testo";
        AppDb.AppNameDisplayName = () => "Nome";
        Assert.Equal("Testo", (string)JObject.Parse(ChunkMsgDTO.ToJson(new List<ChunkMsg>()))["titles"]["chunk"]);
        N77Initializer.SetDisplayNames();
        Assert.Equal("Chunk", (string)JObject.Parse(ChunkMsgDTO.ToJson(new List<ChunkMsg>()))["titles"]["chunk"]);
        Assert.Equal("AppName", (string)JObject.Parse(AppDTO.ToJson(new List<AppDTO>()))["titles"]["appName"]);
    }
}

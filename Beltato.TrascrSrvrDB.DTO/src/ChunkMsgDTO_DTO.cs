/*
 * Repeats the ChunkMsg JSON output for ChunkMsgDTO instances, so DTOs and entities serialise to
 * the same keys, column order and titles. Single items go through WriteJsonObjProperties as named
 * properties. Collections go through the cols/titles/items writer, where each DTO becomes a
 * positional row. The column and title writers take the same parameters as their entity-side twins
 * in the same partial class, so they differ only by the DTO suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Beltato.TrascrSrvrDB.Db;

namespace Beltato.TrascrSrvrDB.DTO {
    public partial class ChunkMsgDTO {
        /// <summary>
        /// Object form. The callback receives the DTO after fkApp has been written and must add
        /// name/value pairs through a writer it has captured.
        /// </summary>
        public static string ToJson(ChunkMsgDTO item, Action<ChunkMsgDTO> customPropsCb = null) {

            using (StringWriter sw = new StringWriter())
            {
                using (JsonTextWriter jtw = new JsonTextWriter(sw))
                {
                    jtw.WriteStartObject();
                        WriteJsonObjProperties( item, jtw,  customPropsCb);
                    jtw.WriteEndObject();
                    return sw.ToString();
                }

            }
        }
    }

    public partial class ChunkMsgDTO {
        /// <summary>
        /// Collection form. The titles get only the six built-in entries because no titles callback
        /// is forwarded.
        /// </summary>
        public static string ToJson(IEnumerable<ChunkMsgDTO> items, Action<ChunkMsgDTO> customPropsCb = null, Action customColCb = null) {

            using (StringWriter sw = new StringWriter())
            {
                using (JsonTextWriter jtw = new JsonTextWriter(sw))
                {
                    jtw.WriteStartObject();
                        WriteJsonObjProperties(items, jtw,  customPropsCb, customColCb);
                    jtw.WriteEndObject();
                    return sw.ToString();
                }

            }
        }
    }

    public partial class ChunkMsgDTO
    {
        /// <summary>
        /// Writes cols, then titles, then items, all inside the caller's open object; the three
        /// must stay aligned whenever a callback adds columns.
        /// </summary>
        public static void WriteJsonObjProperties(IEnumerable<ChunkMsgDTO> items,
                                                  JsonTextWriter jtw,
                                                  Action<ChunkMsgDTO> customPropsCb = null,
                                                  Action customColCb = null,
                                                  Action customTitlesCb = null
                                                 )
        {
            jtw.WritePropertyName("cols");
                WriteJsonColumnNamesAsArrayDTO(jtw, customColCb);

            jtw.WritePropertyName("titles");
                WriteJsonColumnNamesDefaultTitlesDTO(jtw, customTitlesCb);

            jtw.WritePropertyName("items");
            jtw.WriteStartArray();
            // A null collection throws when enumerated; an empty one gives an empty items array.
            foreach (var item in items) {
                WriteItemAsJsonArray(item, jtw,  customPropsCb);
            }
            jtw.WriteEndArray();
        }
    }

    public partial class ChunkMsgDTO {
        /// <summary>
        /// The writer must be at a point where a value is allowed, such as inside an array or after
        /// a property name, or WriteStartObject throws.
        /// </summary>
        public static void WriteJson(ChunkMsgDTO item, JsonTextWriter jtw, Action<ChunkMsgDTO> customPropsCb) {
            jtw.WriteStartObject();
                WriteJsonObjProperties( item, jtw, customPropsCb);
            jtw.WriteEndObject();
        }
    }

    public partial class ChunkMsgDTO
    {
        static public void WriteJsonObjProperties(ChunkMsgDTO item,
                                                  JsonTextWriter jtw,
                                                  Action<ChunkMsgDTO> customPropsCb)
         {
            // Key names and order match the entity-side writer so both sources produce the same
            // JSON.
            jtw.WritePropertyName("chungMsgId");
            jtw.WriteValue(item.ChungMsgId);

            jtw.WritePropertyName("chunk");
            jtw.WriteValue(item.Chunk);

            jtw.WritePropertyName("uName");
            jtw.WriteValue(item.UName);

            jtw.WritePropertyName("isComment");
            jtw.WriteValue(item.IsComment);

            jtw.WritePropertyName("internalInfo");
            jtw.WriteValue(item.InternalInfo);

            jtw.WritePropertyName("fkApp");
            jtw.WriteValue(item.FkApp);

            if (customPropsCb != null )
            {
                customPropsCb(item);
            }
        }
    }

    public partial class ChunkMsgDTO
    {
        /// <summary>
        /// The index of each name here is the index of its value in every row written by
        /// WriteItemAsJsonArray.
        /// </summary>
        public static void WriteJsonColumnNamesAsArrayDTO(JsonTextWriter jtw, Action customColNamesAsArryCb = null)
        {
            jtw.WriteStartArray();
            jtw.WriteValue("chungMsgId");
            jtw.WriteValue("chunk");
            jtw.WriteValue("uName");
            jtw.WriteValue("isComment");
            jtw.WriteValue("internalInfo");
            jtw.WriteValue("fkApp");

            if (customColNamesAsArryCb != null )
            {
                customColNamesAsArryCb();
            }
            jtw.WriteEndArray();
        }
    }

    public partial class ChunkMsgDTO {
        public static void WriteJsonColumnNamesDefaultTitlesDTO(JsonTextWriter jtw, Action customTitlesCb = null) {
            // Titles are the same ChunkMsgDb display names used for entities.
            jtw.WriteStartObject();
            jtw.WritePropertyName("chungMsgId");
            jtw.WriteValue(ChunkMsgDb.ChungMsgIdDisplayName());
            jtw.WritePropertyName("chunk");
            jtw.WriteValue(ChunkMsgDb.ChunkDisplayName());
            jtw.WritePropertyName("uName");
            jtw.WriteValue(ChunkMsgDb.UNameDisplayName());
            jtw.WritePropertyName("isComment");
            jtw.WriteValue(ChunkMsgDb.IsCommentDisplayName());
            jtw.WritePropertyName("internalInfo");
            jtw.WriteValue(ChunkMsgDb.InternalInfoDisplayName());
            jtw.WritePropertyName("fkApp");
            jtw.WriteValue(ChunkMsgDb.FkAppDisplayName());

            if (customTitlesCb != null) {
                customTitlesCb();
            }
            jtw.WriteEndObject();
        }
    }

    public partial class ChunkMsgDTO
    {
        public static void WriteItemAsJsonArray(ChunkMsgDTO item, JsonTextWriter jtw, Action<ChunkMsgDTO> customPropsCb = null)
            {
            // Writes bare values in column order, so a DTO built by FromUserMsg yields fkApp 0
            // here; customPropsCb appends after fkApp.
            jtw.WriteStartArray();
            jtw.WriteValue(item.ChungMsgId);
            jtw.WriteValue(item.Chunk);
            jtw.WriteValue(item.UName);
            jtw.WriteValue(item.IsComment);
            jtw.WriteValue(item.InternalInfo);
            jtw.WriteValue(item.FkApp);

            if (customPropsCb != null )        
                {
                  customPropsCb(item);
                }
            
            jtw.WriteEndArray();
            }
    }
}

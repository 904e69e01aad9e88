/*
 * Maps ChunkMsg entities to and from ChunkMsgDTO and writes entities as JSON in two shapes: a
 * named-property object for one item and a cols/titles/items table for a collection. The same six
 * fields appear in the same order in every mapper and writer, from chungMsgId to fkApp. A field
 * added to one of them must therefore be added to all, keeping "cols", "titles" and the row values
 * aligned. Extra output comes only through callbacks that run inside the open object or array and
 * write through a writer they have captured. The file also builds DTOs from the parts of a user
 * message and formats a message as a single display string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Beltato.TrascrSrvrDB.Db;
using Beltato.TrascrSrvrDB.Entities;

namespace Beltato.TrascrSrvrDB.DTO {
    public partial class ChunkMsgDTO
    {
        /// <summary>
        /// The JSON writers use literal key strings such as "chungMsgId", not these property names,
        /// so renaming a property here leaves the output keys unchanged.
        /// </summary>
        public long ChungMsgId { get; set; }
        public string Chunk { get; set; }
        public string UName { get; set; }
        public bool IsComment { get; set; }
        public string InternalInfo { get; set; }
        public long FkApp { get; set; }
    }

    public partial class ChunkMsgDTO
    {
        /// <summary>
        /// Copies all six fields into a new DTO; a null item throws NullReferenceException.
        /// </summary>
        static public ChunkMsgDTO FromEntity(ChunkMsg item ) {
            return new ChunkMsgDTO() {              
              ChungMsgId = item.ChungMsgId,
              Chunk = item.Chunk,
              UName = item.UName,
              IsComment = item.IsComment,
              InternalInfo = item.InternalInfo,
              FkApp = item.FkApp
            };
        }
    }

    public partial class ChunkMsgDTO
    {
        /// <summary>
        /// The new entity takes every field, including the id, so a DTO that never had ChungMsgId
        /// set yields an entity with id 0.
        /// </summary>
        static public ChunkMsg ToEntity(ChunkMsgDTO item) {
            return new ChunkMsg() {              
              ChungMsgId = item.ChungMsgId,
              Chunk = item.Chunk,
              UName = item.UName,
              IsComment = item.IsComment,
              InternalInfo = item.InternalInfo,
              FkApp = item.FkApp
            };
        }
    }

    public partial class ChunkMsgDTO
    {
        /// <summary>
        /// Overwrites all six fields of the target in place, including ChungMsgId and FkApp.
        /// </summary>
        static public void CopyDTOToEntity(ChunkMsgDTO item, ref ChunkMsg to) {
          to.ChungMsgId = item.ChungMsgId;
          to.Chunk = item.Chunk;
          to.UName = item.UName;
          to.IsComment = item.IsComment;
          to.InternalInfo = item.InternalInfo;
          to.FkApp = item.FkApp;

        }
    }

    public partial class ChunkMsgDTO
    {
        static public void CopyEntityToDTO(ChunkMsg item, ref ChunkMsgDTO to) {
          to.ChungMsgId = item.ChungMsgId;
          to.Chunk = item.Chunk;
          to.UName = item.UName;
          to.IsComment = item.IsComment;
          to.InternalInfo = item.InternalInfo;
          to.FkApp = item.FkApp;

        }
    }

    public partial class ChunkMsgDTO {
        /// <summary>
        /// Returns one object, e.g.
        /// {"chungMsgId":5,"chunk":"hi","uName":"u","isComment":false,"internalInfo":null,"fkApp":2};
        /// null strings are written as JSON null.
        /// </summary>
        public static string ToJson( Entities.ChunkMsg item, Action<Entities.ChunkMsg> customPropsCb = null) {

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
        /// Tabular form with six base columns. No titles callback is accepted, so the titles cover
        /// only those six.
        /// </summary>
        public static string ToJson(IEnumerable<Entities.ChunkMsg> items, Action<Entities.ChunkMsg> customPropsCb = null, Action customColCb = null) {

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
        /// The caller opens the outer object. If customColCb adds names, customTitlesCb and
        /// customPropsCb must add the matching title pairs and per-row values in the same order.
        /// </summary>
        public static void WriteJsonObjProperties(IEnumerable<Entities.ChunkMsg> items,
                                                  JsonTextWriter jtw,
                                                  Action<Entities.ChunkMsg> customPropsCb = null,
                                                  Action customColCb = null,
                                                  Action customTitlesCb = null
                                                 )
        {
            jtw.WritePropertyName("cols");
                WriteJsonColumnNamesAsArray(jtw, customColCb);

            jtw.WritePropertyName("titles");
                WriteJsonColumnNamesDefaultTitles(jtw, customTitlesCb);

            jtw.WritePropertyName("items");
            jtw.WriteStartArray();
            // Empty input yields "items":[].
            foreach (var item in items) {
                WriteItemAsJsonArray(item, jtw,  customPropsCb);
            }
            jtw.WriteEndArray();
        }
    }

    public partial class ChunkMsgDTO {
        /// <summary>
        /// Writes a self-contained object, usable as an element of an array the caller is writing.
        /// </summary>
        public static void WriteJson(Entities.ChunkMsg item, JsonTextWriter jtw, Action<Entities.ChunkMsg> customPropsCb) {
            jtw.WriteStartObject();
                WriteJsonObjProperties( item, jtw, customPropsCb);
            jtw.WriteEndObject();
        }
    }

    public partial class ChunkMsgDTO
    {
        static public void WriteJsonObjProperties(Entities.ChunkMsg item,
                                                  JsonTextWriter jtw,
                                                  Action<Entities.ChunkMsg> customPropsCb)
         {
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

            // Runs after fkApp, inside the still-open object.
            if (customPropsCb != null )
            {
                customPropsCb(item);
            }
        }
    }

    public partial class ChunkMsgDTO
    {
        public static void WriteJsonColumnNamesAsArray(JsonTextWriter jtw, Action customColNamesAsArryCb = null)
        {
            // This order is the contract for row positions: index 0 is chungMsgId and index 5 is
            // fkApp.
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
        public static void WriteJsonColumnNamesDefaultTitles(JsonTextWriter jtw, Action customTitlesCb = null) {
            jtw.WriteStartObject();
            jtw.WritePropertyName("chungMsgId");
            // Display names come from ChunkMsgDb, one for each column name.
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
        public static void WriteItemAsJsonArray(Entities.ChunkMsg item, JsonTextWriter jtw, Action<Entities.ChunkMsg> customPropsCb = null)
            {
            // Row values are positional, e.g. [5,"hi","u",false,null,2], matching "cols" index by
            // index.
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

    public partial class ChunkMsgDTO
    {

        /// <summary>
        /// Builds a DTO from the parts of a message. UName gets the id in parentheses as a prefix:
        /// idMsg 42 and user "u" give "(42) u". FkApp is not set, so it stays 0.
        /// </summary>
        static public ChunkMsgDTO FromUserMsg(long idMsg, string user, string msg, bool isComment, string internalInfo  ) {
            ChunkMsgDTO item = new ChunkMsgDTO();

            item.Chunk = msg;
            item.ChungMsgId = idMsg;
            item.UName = $"({idMsg}) {user}";
            item.InternalInfo = internalInfo;
            item.IsComment = isComment;

            return item;
        }

        /// <summary>
        /// Marked Obsolete, so callers get a warning. Formats id, name, text and a comment marker:
        /// (7, "u", "hi", true) gives "(7) [u] hi (*** comment ***)", and with isComment false the
        /// suffix is empty.
        /// </summary>
        [Obsolete("Usare TrsacrutilitiesClient.GetChunkStrDEBUG")]
        static public string GetChunkStr(long chunkMsgId, string uName, string chunk, bool isComment, string internalInfo) {
          return $"({chunkMsgId}) [{uName}] {chunk}" + (isComment ? " (*** comment ***)" : "");
        }
    }

    public partial class ChunkMsgDTO {} // FIN: ChunkMsgDTO
}

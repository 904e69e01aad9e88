/*
 * Gives AppDTO the same JSON output as the entity-based methods but reads from AppDTO instances,
 * so a caller holding DTOs gets an identical single-object or cols/titles/items shape. The
 * per-item methods are overloads told apart by their parameter type. The column and title writers
 * take only a writer and a callback, so their parameter lists match the entity-side methods of the
 * same partial class. That is why they carry a DTO suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Beltato.TrascrSrvrDB.Db;

namespace Beltato.TrascrSrvrDB.DTO {
    public partial class AppDTO {
        /// <summary>
        /// Produces e.g. {"appIId":1,"appName":"x"}. The callback is typed on AppDTO and must write
        /// name/value pairs through a writer it has captured.
        /// </summary>
        public static string ToJson(AppDTO item, Action<AppDTO> customPropsCb = null) {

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

    public partial class AppDTO {
        /// <summary>
        /// Only the props and column callbacks are accepted, so the titles contain just appIId and
        /// appName.
        /// </summary>
        public static string ToJson(IEnumerable<AppDTO> items, Action<AppDTO> customPropsCb = null, Action customColCb = null) {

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

    public partial class AppDTO
    {
        /// <summary>
        /// Called by the collection ToJson with the outer object already open; it never opens or
        /// closes that object itself.
        /// </summary>
        public static void WriteJsonObjProperties(IEnumerable<AppDTO> items,
                                                  JsonTextWriter jtw,
                                                  Action<AppDTO> customPropsCb = null,
                                                  Action customColCb = null,
                                                  Action customTitlesCb = null
                                                 )
        {
            jtw.WritePropertyName("cols");
                WriteJsonColumnNamesAsArrayDTO(jtw, customColCb);

            jtw.WritePropertyName("titles");
                // customTitlesCb goes to the titles object; it must write name/value
                // pairs, not bare values.
                WriteJsonColumnNamesDefaultTitlesDTO(jtw, customTitlesCb);

            jtw.WritePropertyName("items");
            jtw.WriteStartArray();
            // Each DTO becomes one positional row; a null element throws on its first field read.
            foreach (var item in items) {
                WriteItemAsJsonArray(item, jtw,  customPropsCb);
            }
            jtw.WriteEndArray();
        }
    }

    public partial class AppDTO {
        /// <summary>
        /// Opens and closes its own object, unlike WriteJsonObjProperties, so it can be used as a
        /// value inside an array or after a property name.
        /// </summary>
        public static void WriteJson(AppDTO item, JsonTextWriter jtw, Action<AppDTO> customPropsCb) {
            jtw.WriteStartObject();
                WriteJsonObjProperties( item, jtw, customPropsCb);
            jtw.WriteEndObject();
        }
    }

    public partial class AppDTO
    {
        static public void WriteJsonObjProperties(AppDTO item,
                                                  JsonTextWriter jtw,
                                                  Action<AppDTO> customPropsCb)
         {
            jtw.WritePropertyName("appIId");
            jtw.WriteValue(item.AppIId);

            jtw.WritePropertyName("appName");
            jtw.WriteValue(item.AppName);

            if (customPropsCb != null )
            {
                customPropsCb(item);
            }
        }
    }

    public partial class AppDTO
    {
        /// <summary>
        /// Must list names in the same order that WriteItemAsJsonArray writes values, or clients
        /// that map cols to row positions get shifted data.
        /// </summary>
        public static void WriteJsonColumnNamesAsArrayDTO(JsonTextWriter jtw, Action customColNamesAsArryCb = null)
        {
            jtw.WriteStartArray();
            jtw.WriteValue("appIId");
            jtw.WriteValue("appName");

            if (customColNamesAsArryCb != null )
            {
                customColNamesAsArryCb();
            }
            jtw.WriteEndArray();
        }
    }

    public partial class AppDTO {
        public static void WriteJsonColumnNamesDefaultTitlesDTO(JsonTextWriter jtw, Action customTitlesCb = null) {
            jtw.WriteStartObject();
            jtw.WritePropertyName("appIId");
            // Uses the same display names as the entity-side title writer, so both paths yield
            // identical headers.
            jtw.WriteValue(AppDb.AppIIdDisplayName());
            jtw.WritePropertyName("appName");
            jtw.WriteValue(AppDb.AppNameDisplayName());

            if (customTitlesCb != null) {
                customTitlesCb();
            }
            jtw.WriteEndObject();
        }
    }

    public partial class AppDTO
    {
        public static void WriteItemAsJsonArray(AppDTO item, JsonTextWriter jtw, Action<AppDTO> customPropsCb = null)
            {
            // customPropsCb writes its extra bare values after appName and before the array
            // closes.
            jtw.WriteStartArray();
            jtw.WriteValue(item.AppIId);
            jtw.WriteValue(item.AppName);

            if (customPropsCb != null )        
                {
                  customPropsCb(item);
                }
            
            jtw.WriteEndArray();
            }
    }
}

/*
 * Maps App entities to and from AppDTO and writes App entities as JSON through Newtonsoft's
 * JsonTextWriter. A single item becomes an object of named properties via WriteJsonObjProperties.
 * A collection becomes one object with three parts: a "cols" array of property names, a "titles"
 * object of display names taken from AppDb, and an "items" array in which each entity is a
 * positional array in the same order as "cols". The optional callbacks run while the object or
 * array is still open, and they receive only the item, not the writer. So they can add content
 * only by writing to a writer they have captured.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Beltato.TrascrSrvrDB.Db;
using Beltato.TrascrSrvrDB.Entities;

namespace Beltato.TrascrSrvrDB.DTO {
    public partial class AppDTO {
    }

    public partial class AppDTO {
        public long AppIId { get; set; }
        public string AppName { get; set; }
    }

    public partial class AppDTO
    {
        /// <summary>
        /// Builds a new DTO from the entity's two fields; a null item throws NullReferenceException
        /// on the first field read.
        /// </summary>
        static public AppDTO FromEntity(App item ) {
            return new AppDTO() {              
              AppIId = item.AppIId,
              AppName = item.AppName
            };
        }
    }

    public partial class AppDTO
    {
        /// <summary>
        /// Only AppIId and AppName are set on the new App; any other members it has keep their
        /// defaults.
        /// </summary>
        static public App ToEntity(AppDTO item) {
            return new App() {              
              AppIId = item.AppIId,
              AppName = item.AppName
            };
        }
    }

    public partial class AppDTO
    {
        /// <summary>
        /// Overwrites both fields of the existing target in place rather than allocating a new one.
        /// </summary>
        static public void CopyDTOToEntity(AppDTO item, ref App to) {
          to.AppIId = item.AppIId;
          to.AppName = item.AppName;

        }
    }

    public partial class AppDTO
    {
        static public void CopyEntityToDTO(App item, ref AppDTO to) {
          to.AppIId = item.AppIId;
          to.AppName = item.AppName;

        }
    }

    public partial class AppDTO {
        /// <summary>
        /// Returns one JSON object, e.g. {"appIId":1,"appName":"x"}. customPropsCb runs after the
        /// two built-in properties while the object is still open, so it must write name/value
        /// pairs through a writer it has captured.
        /// </summary>
        public static string ToJson( Entities.App item, Action<App> customPropsCb = null) {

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
        /// Returns the tabular form {"cols":[...],"titles":{...},"items":[[...],...]}. No titles
        /// callback is passed on, so the titles object holds only the two built-in entries.
        /// </summary>
        public static string ToJson(IEnumerable<Entities.App> items, Action<App> customPropsCb = null, Action customColCb = null) {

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
        /// Writes three properties into an object the caller has already opened. Extra columns must
        /// stay in step across all three parts: whatever customColCb adds to "cols" must be matched
        /// by customTitlesCb in "titles" and by one bare value per item from customPropsCb, in the
        /// same order, or rows no longer line up with headers.
        /// </summary>
        public static void WriteJsonObjProperties(IEnumerable<Entities.App> items,
                                                  JsonTextWriter jtw,
                                                  Action<App> customPropsCb = null,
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
            // An empty collection gives "items":[]; a null collection throws when enumerated.
            foreach (var item in items) {
                WriteItemAsJsonArray(item, jtw,  customPropsCb);
            }
            jtw.WriteEndArray();
        }
    }

    public partial class AppDTO {
        /// <summary>
        /// Wraps the properties in their own object so one item can sit as a value inside a larger
        /// document the caller is writing.
        /// </summary>
        public static void WriteJson(Entities.App item, JsonTextWriter jtw, Action<App> customPropsCb) {
            jtw.WriteStartObject();
                WriteJsonObjProperties( item, jtw, customPropsCb);
            jtw.WriteEndObject();
        }
    }

    public partial class AppDTO
    {
        static public void WriteJsonObjProperties(Entities.App item,
                                                  JsonTextWriter jtw,
                                                  Action<App> customPropsCb)
         {
            jtw.WritePropertyName("appIId");
            jtw.WriteValue(item.AppIId);

            jtw.WritePropertyName("appName");
            jtw.WriteValue(item.AppName);

            // Runs last so custom properties follow appIId and appName.
            if (customPropsCb != null )
            {
                customPropsCb(item);
            }
        }
    }

    public partial class AppDTO
    {
        public static void WriteJsonColumnNamesAsArray(JsonTextWriter jtw, Action customColNamesAsArryCb = null)
        {
            // This order defines the column positions that WriteItemAsJsonArray must follow.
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
        public static void WriteJsonColumnNamesDefaultTitles(JsonTextWriter jtw, Action customTitlesCb = null) {
            jtw.WriteStartObject();
            jtw.WritePropertyName("appIId");
            // Display names come from AppDb and are keyed by the same names used in "cols".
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
        public static void WriteItemAsJsonArray(Entities.App item, JsonTextWriter jtw, Action<App> customPropsCb = null)
            {
            // Values are positional with no names and match the "cols" order, e.g. [1,"x"]. Here
            // customPropsCb must write bare values, unlike in WriteJsonObjProperties.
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

/*
 * Carries a comment's two integer bounds, ComB and ComE, as JSON in a message's internal-info
 * string. It also formats chunks as single text lines for debugging, decoding that JSON when the
 * chunk is a comment.
 */
using Beltato.TrascrSrvrDB.DTO;
using System;
using System.Linq;

namespace TrsacrutilitiesClient
{
    public class InternalInfo
    {
        public int ComB { get; set; }
        public int ComE { get; set; }


        public static string ToInternalInfoStrField(InternalInfo nfo)
        {
            // A missing object becomes an empty string, the same value SendMsg substitutes for
            // null.
            if (nfo == null)
                return "";
            return Newtonsoft.Json.JsonConvert.SerializeObject(nfo);
        }

        public static bool FromInternalInfoStrField(string internalInfo, out InternalInfo iNfo, out Exception ex)
        {
            ex = null;
            if (internalInfo == null)
            {
                iNfo = null;
                ex = new ArgumentNullException();
            }
            try
            {
                // A JSON null literal parses without error, so this returns true with iNfo null, a
                // case the debug formatter handles separately.
                iNfo = Newtonsoft.Json.JsonConvert.DeserializeObject<InternalInfo>(internalInfo);
                return true;
            }catch(Exception e)
            {
                ex = e;
                iNfo = null;
                return false;
            }

        }

        // -------------------- GET CHUNK AS TEXT FOR DEBUG PURPOSES ------------------------
        public static string GetChunkStrDEBUG(long chunkMsgId, string uName, string chunk, bool isComment, string internalInfo)
        {
            // For example, id 12 from u1 with text hi and internal info {"ComB":3,"ComE":9} gives
            // "(12) [u1] hi [3,9] (*** comment ***)"; if parsing fails, the exception text is
            // appended instead.
            if (isComment)
            {
                string comInfo;
                InternalInfo iNfo;
                Exception ex;
                if (!FromInternalInfoStrField(internalInfo, out iNfo, out ex)){
                    comInfo = " (*** comment ***)" + "[Exception: " + ex.ToString();
                }
                else if(iNfo != null)
                    comInfo = String.Format(" [{0},{1}] (*** comment ***)", iNfo.ComB, iNfo.ComE);
                else comInfo = " (*** comment ***)";
                return "(" + chunkMsgId + ") [" + uName + "] " + chunk + comInfo;
            }                
            else return "(" + chunkMsgId + ") [" + uName + "] " + chunk;
        }

        public static string GetChunkStrDEBUG(ChunkMsgDTO chunk)
        {
            return GetChunkStrDEBUG(chunk.ChungMsgId, chunk.UName, chunk.Chunk, chunk.IsComment, chunk.InternalInfo);
        }

    }
}

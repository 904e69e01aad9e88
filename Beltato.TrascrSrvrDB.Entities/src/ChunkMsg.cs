/*
 * Models one chunk of text with a user name, a comment flag and internal info, linked to an App by
 * id and reference.
 */
namespace Beltato.TrascrSrvrDB.Entities
{
    public class ChunkMsg
    {
        public long ChungMsgId { get; set; }
        public string Chunk { get; set; }
        public string UName { get; set; }
        public bool IsComment { get; set; }
        public string InternalInfo { get; set; }
        public virtual long FkApp { get; set; }

        public virtual App FkAppItem { get; set; }
    }
}

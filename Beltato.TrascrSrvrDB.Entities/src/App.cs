/*
 * Models an app record: a numeric id, a name, and the set of ChunkMsg records linked to it.
 */
using System.Collections.Generic;

namespace Beltato.TrascrSrvrDB.Entities
{
    public class App
    {
        public App()
        {
            // The set starts empty rather than null, so callers can add ChunkMsg items straight
            // away.
            ChunkMsgFkAppItems = new HashSet<ChunkMsg>();
        }

        public long AppIId { get; set; }
        public string AppName { get; set; }
        public virtual HashSet<ChunkMsg> ChunkMsgFkAppItems { get; set; }
    }
}

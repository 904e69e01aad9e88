namespace Beltato.TrascrSrvrDB.Db
{//!Cls!EndMark!!!
    /// <summary>
    /// Class N77Initializer contains all necessary operations 
    /// to initialize entiities system.
    /// </summary>
    public class N77Initializer        //!Cls!RenvaTec!!;;
    {//!Cls!;
        /// <summary>
        /// After this operation, property Display Names 
        /// will contain their defined value, if any.
        /// </summary>
        public static void SetDisplayNames()
        {
            // The App display names are reset before the ChunkMsg ones. The two calls touch
            // separate classes, so swapping their order has no effect on the result.
            SetAppDbDN();
            // After this call, the ChunkMsg class names and the ChungMsgId, FkApp, FkAppItem and
            // Chunk names are back to their defaults. UName, IsComment and InternalInfo are not
            // assigned here, so they keep whatever delegate they held before.
            SetChunkMsgDbDN();
        }
        /// <summary>
        /// This method replaces the App display-name delegates with the same literals as their
        /// field initializers. That undoes any override that was assigned at run time.
        /// </summary>
        private static void SetAppDbDN()
        {
            //!DB!App!
            //!Cls_Nm!App!! !m!
            //!Cls_Nm_Plr!Apps! ! !m!
            //!Nm!AppIId! !m!
            //!Nm!AppName! !m!
            AppDb.ClassDisplayName = () => "App";//!CDN!
            // Each name is held as a Func<string>, so assigning a new lambda changes the name that
            // every later caller reads.
            AppDb.ClassDisplayNamePlural = () => "Apps";//!CDN!
            // The AppIId name is reset to the plain property name, matching AppIIdToString.
            AppDb.AppIIdDisplayName = () => "AppIId";//!PDN!
            // The AppName name is reset to "AppName", the same text as the column and ToString
            // constants.
            AppDb.AppNameDisplayName = () => "AppName";//!PDN!
        }
        /// <summary>
        /// This method resets the ChunkMsg class display names and four of its property display
        /// names to the literals used in their initializers.
        /// </summary>
        private static void SetChunkMsgDbDN()
        {
            //!DB!ChunkMsg!
            //!Cls_Nm!ChunkMsg!! !m!
            //!Cls_Nm_Plr!ChunkMsgs! ! !m!
            //!Nm!ChungMsgId! !m!
            //!Nm!Chunk! !m!
            //!Nm_Nm!FkApp!FkAppItem!ALVM!L!M!!
            //!Nm!UName! !m!
            //!Nm!IsComment! !m!
            //!Nm!InternalInfo! !m!
            ChunkMsgDb.ClassDisplayName = () => "ChunkMsg";//!CDN!
            // The plural name is simply the class name with an "s" added: "ChunkMsg" becomes
            // "ChunkMsgs".
            ChunkMsgDb.ClassDisplayNamePlural = () => "ChunkMsgs";//!CDN!
            // The name keeps the ChungMsgId spelling, so it stays equal to ChungMsgIdToString.
            ChunkMsgDb.ChungMsgIdDisplayName = () => "ChungMsgId";//!PDN!
            // FkApp and FkAppItem are reset separately, so each keeps its own display name even
            // though both map to the "FkApp" column.
            ChunkMsgDb.FkAppDisplayName = () => "FkApp";//!PDN!
            // The FkAppItem name is reset to "FkAppItem", which differs from its column name
            // "FkApp".
            ChunkMsgDb.FkAppItemDisplayName = () => "FkAppItem";//!PDN!
            // Chunk is the last name reset here. Display names set for UName, IsComment or
            // InternalInfo are left unchanged by this method.
            ChunkMsgDb.ChunkDisplayName = () => "Chunk";//!PDN!
        }
    }//!Prop!EndMark!!
}//!Cls!End!

using System;

namespace Beltato.TrascrSrvrDB.Db {
    /// <summary>
    /// Class ChunkMsg contains static members for property settings,
    /// with the same name as class members with suffix Db.
    /// It also contains certain static readonly members used by system.
    /// </summary>
    public class ChunkMsgDb                               //!Cls!ChunkMsg!;!;
    {//!Cls!;
        /// <summary>
        /// For quering and tables creations,
        /// does not produce effect,
        /// if it has been done manually entities may work.
        /// </summary>
        public const string ClassName = "ChunkMsg"; //!Cls!ChunkMsg!;//!V!
        /// <summary>
        /// For quering and tables creations,
        /// does not produce effect,
        /// if it has been done manually entities should work.
        /// </summary>
        public const string TableName = "ChunkMsg"; //!Cls!ChunkMsg!;//!V!
        /// <summary>
        /// For quering and tables creations,
        /// does not produce effect,
        /// if it has been done manually entities should work.
        /// </summary>
        public const string Schema = "dbo";//!Cls!ChunkMsg!;//!V!

        /// <summary>
        /// Used by system to display name of class.
        /// </summary>
        public static Func<string> ClassDisplayName =
            () => "ChunkMsg";
        /// <summary>
        /// Used by system to display plural name of class.
        /// </summary>
        public static Func<string> ClassDisplayNamePlural =
            () => "ChunkMsgs";

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _chungMsgIdSetValRule = true;
        /// <summary>
        /// Used by system to set values, if false value will not be setted.
        /// </summary>
        public static bool ChungMsgIdSetValRule                   //!P!ChungMsgId!ChungMsgId!Prop;1!
        {
            // The flag starts true, so ChungMsgId values are set until a caller clears it. The
            // spelling ChungMsgId is used the same way in the property, JSON and column names
            // below, so renaming one of them alone breaks the match between them.
            get { return _chungMsgIdSetValRule; }
            // The value is stored as given in a static field, so it applies to every ChunkMsg
            // instance at once, not only to one row.
            set { _chungMsgIdSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> ChungMsgIdDisplayName =
            () => "ChungMsgId";     //!P!ChungMsgId!System.Int64!TVL!TVl!Prop!TV!L!!b!b!ID!! 
                                    //!Cnt_Nm!!! !!!!! !b!b!DB!!I32!p!TV!n!!!!!!!!!A!
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string ChungMsgIdToString = "ChungMsgId";     //!PL!ChungMsgId! !ToString!Str! !int.MaxValue!
                                                                   //!PV!ChungMsgId! !int.MaxValue! !-1!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string ChungMsgIdToJsonString = "chungMsgId";     //!PL!ChungMsgId! !ToJson!Str! !int.MaxValue!
                                                                       //!PV!ChungMsgId ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string ChungMsgIdColumnName = "ChungMsgId";//!PL!ChungMsgId! ! ! !Col! !int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int ChungMsgIdStrMaxLength = -1;  //!PLL!ChungMsgId! ! ! !StrL! !int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type ChungMsgIdType { get { return typeof(System.Int64); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool ChungMsgIdIsNullable { get { return false; } }
        /// <summary>
        /// It determines if database column would be auto-incremented. 
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set 
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool ChungMsgIdIsAutoNumber { get { return true; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool ChungMsgIdIsComputed { get { return false; } }

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _chunkSetValRule = true;
        /// <summary>
        /// Used by system to set values, 
        /// if false value will not be setted.
        /// </summary>
        public static bool ChunkSetValRule                   //!P!Chunk!Chunk!Prop;2!
        {
            // The flag starts true, so Chunk values are set until a caller clears it. Chunk is a
            // non-null string whose limit is 1073741823 characters, which is 2^30 - 1. That is far
            // above the 255 used by the other string columns, so the Chunk column is not held to
            // the 255 cap that applies elsewhere.
            get { return _chunkSetValRule; }
            // The value is stored as given, and the change holds for every ChunkMsg for as long as
            // the process runs.
            set { _chunkSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> ChunkDisplayName =
            () => "Chunk";     //!P!Chunk!System.String!TV!T!System.String!Prop!TV!T!!b!!Nm!! 
                               //!Cnt_Nm!!! !!!!! !b!!!!P!p!TV!n!!!!!1073741823!MAX! !4294935552!1073741823!!NVR!!MAX!2
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string ChunkToString = "Chunk";     //!PL!Chunk!System.String!ToString!Str!T!System.String!int.MaxValue!
                                                         //!PV!Chunk! ! !1073741823!MAX! !4294935552!1073741823! !NVR! !MAX!2
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string ChunkToJsonString = "chunk";     //!PL!Chunk!System.String!ToJson!Str!T!System.String!int.MaxValue!
                                                             //!PV!Chunk! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string ChunkColumnName = "Chunk";//!PL!Chunk! !System.String! !Col!T!System.String!int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int ChunkStrMaxLength = 1073741823;  //!PLL!Chunk! ! !1073741823!StrL!T!System.String!int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type ChunkType { get { return typeof(System.String); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool ChunkIsNullable { get { return false; } }
        /// <summary>
        /// It determines if database column would be auto-incremented.
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool ChunkIsAutoNumber { get { return false; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool ChunkIsComputed { get { return false; } }

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _fkAppSetValRule = true;
        /// <summary>
        /// Used by system to set values, 
        /// if false value will not be setted.
        /// </summary>
        public static bool FkAppSetValRule                   //!P!FkApp!FkApp!FK;3!
        {
            // The flag starts true, so FkApp values are set until a caller clears it. FkApp is a
            // non-null Int64 that is not auto-numbered, so each ChunkMsg row needs an App key to
            // be supplied.
            get { return _fkAppSetValRule; }
            // The value is stored as given. FkAppItem maps to the same "FkApp" column, so a
            // maintainer should consider both flags together when changing either one.
            set { _fkAppSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> FkAppDisplayName =
            () => "FkApp";     //!P!FkApp!System.Int64!TVL!TVl!FK!TV!l!Col!b!Q!Col! 
                               //!Cnt_Nm!!! !!!!! !b!b!FL!dbo.B!p!TV!n!!!!!!!!!A!
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string FkAppToString = "FkApp";     //!PL!FkApp! !ToString!Str! !int.MaxValue!
                                                         //!PV!FkApp! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string FkAppToJsonString = "fkApp";     //!PL!FkApp! !ToJson!Str! !int.MaxValue!
                                                             //!PV!FkApp ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string FkAppColumnName = "FkApp";//!PL!FkApp! ! ! !Col! !int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int FkAppStrMaxLength = -1;  //!PLL!FkApp! ! ! !StrL! !int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type FkAppType { get { return typeof(System.Int64); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool FkAppIsNullable { get { return false; } }
        /// <summary>
        /// It determines if database column would be auto-incremented. 
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set 
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool FkAppIsAutoNumber { get { return false; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool FkAppIsComputed { get { return false; } }

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _fkAppItemSetValRule = true;
        /// <summary>
        /// Used by system to set values, 
        /// if false value will not be setted.
        /// </summary>
        public static bool FkAppItemSetValRule                   //!P!FkAppItem!FkAppItem!FKI;4!
        {
            // The flag starts true. FkAppItem is typed as the App entity, not as Int64, and its
            // column name is "FkApp", the same column as FkApp. It is the object side of the FkApp
            // key, so the two members describe one database column.
            get { return _fkAppItemSetValRule; }
            // The value is stored as given and applies to every ChunkMsg. It does not change the
            // FkAppSetValRule flag, even though both members point to the same column.
            set { _fkAppItemSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> FkAppItemDisplayName =
            () => "FkAppItem";     //!P!FkAppItem!Beltato.TrascrSrvrDB.Entities.App!TVL!TVl!FKI!TV!l!!b!b!I!! 
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string FkAppItemToString = "FkAppItem";     //!PL!FkAppItem! !ToString!Str! !int.MaxValue!
                                                                 //!PV!FkAppItem! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string FkAppItemToJsonString = "fkAppItem";     //!PL!FkAppItem! !ToJson!Str! !int.MaxValue!
                                                                     //!PV!FkAppItem ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string FkAppItemColumnName = "FkApp";//!PL!FkAppItem! ! ! !Col! !int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int FkAppItemStrMaxLength = -1;  //!PLL!FkAppItem! ! ! !StrL! !int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type FkAppItemType { get { return typeof(Beltato.TrascrSrvrDB.Entities.App); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool FkAppItemIsNullable { get { return false; } }
        /// <summary>
        /// It determines if database column would be auto-incremented. 
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set 
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool FkAppItemIsAutoNumber { get { return false; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool FkAppItemIsComputed { get { return false; } }

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _uNameSetValRule = true;
        /// <summary>
        /// Used by system to set values, 
        /// if false value will not be setted.
        /// </summary>
        public static bool UNameSetValRule                   //!P!UName!UName!Prop;5!
        {
            // The flag starts true. UName is the first nullable column shown here: a string of at
            // most 255 characters that may be left empty in the database.
            get { return _uNameSetValRule; }
            // The value is stored as given in a static field and takes effect for every ChunkMsg
            // in the process.
            set { _uNameSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> UNameDisplayName =
            () => "UName";     //!P!UName!System.String!TV!T!System.String!Prop!TV!T!!b!!Nm!! 
                               //!Cnt_Nm!!! !!!!! !b!!!!P!p!TV!t!!!!!255!VC! !!!!!!!2
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string UNameToString = "UName";     //!PL!UName!System.String!ToString!Str!T!System.String!int.MaxValue!
                                                         //!PV!UName! ! !255! ! ! ! ! ! !2!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string UNameToJsonString = "uName";     //!PL!UName!System.String!ToJson!Str!T!System.String!int.MaxValue!
                                                             //!PV!UName! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string UNameColumnName = "UName";//!PL!UName! !System.String! !Col!T!System.String!int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int UNameStrMaxLength = 255;  //!PLL!UName! ! !255!StrL!T!System.String!int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type UNameType { get { return typeof(System.String); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool UNameIsNullable { get { return true; } }
        /// <summary>
        /// It determines if database column would be auto-incremented.
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool UNameIsAutoNumber { get { return false; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool UNameIsComputed { get { return false; } }

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _isCommentSetValRule = true;
        /// <summary>
        /// Used by system to set values, 
        /// if false value will not be setted.
        /// </summary>
        public static bool IsCommentSetValRule                   //!P!IsComment!IsComment!Prop;6!
        {
            // The flag starts true. IsComment is a non-null Boolean, so every ChunkMsg row carries
            // an explicit true or false value.
            get { return _isCommentSetValRule; }
            // The value is stored as given. Because the field is static, the change applies to all
            // rows, not to a single one.
            set { _isCommentSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> IsCommentDisplayName =
            () => "IsComment";     //!P!IsComment!System.Boolean!TVL!TVl!Prop!TV!l!!b!b!Nm!! 
                                   //!Cnt_Nm!!! !!!!! !b!b!BL!p!TV!n!1073741823!MAX! !4294935552!1073741823!!NVR!!MAX!2
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string IsCommentToString = "IsComment";     //!PL!IsComment! !ToString!Str! !int.MaxValue!
                                                                 //!PV!IsComment! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string IsCommentToJsonString = "isComment";     //!PL!IsComment! !ToJson!Str! !int.MaxValue!
                                                                     //!PV!IsComment! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string IsCommentColumnName = "IsComment";//!PL!IsComment! ! ! !Col! !int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int IsCommentStrMaxLength = -1;  //!PLL!IsComment! ! ! !StrL! !int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type IsCommentType { get { return typeof(System.Boolean); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool IsCommentIsNullable { get { return false; } }
        /// <summary>
        /// It determines if database column would be auto-incremented. 
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set 
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool IsCommentIsAutoNumber { get { return false; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool IsCommentIsComputed { get { return false; } }

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _internalInfoSetValRule = true;
        /// <summary>
        /// Used by system to set values, 
        /// if false value will not be setted.
        /// </summary>
        public static bool InternalInfoSetValRule                   //!P!InternalInfo!InternalInfo!Prop;7!
        {
            // The flag starts true. InternalInfo is a nullable string with a limit of 255
            // characters.
            get { return _internalInfoSetValRule; }
            // The value is stored as given and the change applies to every ChunkMsg for the rest
            // of the process.
            set { _internalInfoSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> InternalInfoDisplayName =
            () => "InternalInfo";     //!P!InternalInfo!System.String!TV!T!System.String!Prop!TV!T!!b!!Nm!! 
                                      //!Cnt_Nm!!! !!!!! !b!!!!P!p!TV!t!!!!!255!VC! !!!!!!!7
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string InternalInfoToString = "InternalInfo";     //!PL!InternalInfo!System.String!ToString!Str!T!System.String!int.MaxValue!
                                                                       //!PV!InternalInfo! ! !255! ! ! ! ! ! !2!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string InternalInfoToJsonString = "internalInfo";     //!PL!InternalInfo!System.String!ToJson!Str!T!System.String!int.MaxValue!
                                                                           //!PV!InternalInfo! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string InternalInfoColumnName = "InternalInfo";//!PL!InternalInfo! !System.String! !Col!T!System.String!int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int InternalInfoStrMaxLength = 255;  //!PLL!InternalInfo! ! !255!StrL!T!System.String!int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type InternalInfoType { get { return typeof(System.String); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool InternalInfoIsNullable { get { return true; } }
        /// <summary>
        /// It determines if database column would be auto-incremented.
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool InternalInfoIsAutoNumber { get { return false; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool InternalInfoIsComputed { get { return false; } }
    }//!Prop!EndMark!!
}//!Cls!End!

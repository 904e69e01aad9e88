using System;

namespace Beltato.TrascrSrvrDB.Db {
    /// <summary>
    /// Class App contains static members for property settings,
    /// with the same name as class members with suffix Db.
    /// It also contains certain static readonly members used by system.
    /// </summary>
    public class AppDb                               //!Cls!App!;!;
    {//!Cls!;
        /// <summary>
        /// For quering and tables creations,
        /// does not produce effect,
        /// if it has been done manually entities may work.
        /// </summary>
        public const string ClassName = "App"; //!Cls!App!;//!V!
        /// <summary>
        /// For quering and tables creations,
        /// does not produce effect,
        /// if it has been done manually entities should work.
        /// </summary>
        public const string TableName = "App"; //!Cls!App!;//!V!
        /// <summary>
        /// For quering and tables creations,
        /// does not produce effect,
        /// if it has been done manually entities should work.
        /// </summary>
        public const string Schema = "dbo";//!Cls!App!;//!V!

        /// <summary>
        /// Used by system to display name of class.
        /// </summary>
        public static Func<string> ClassDisplayName =
            () => "App";
        /// <summary>
        /// Used by system to display plural name of class.
        /// </summary>
        public static Func<string> ClassDisplayNamePlural =
            () => "Apps";

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _appIIdSetValRule = true;
        /// <summary>
        /// Used by system to set values, if false value will not be setted.
        /// </summary>
        public static bool AppIIdSetValRule                   //!P!AppIId!AppIId!Prop;1!
        {
            // The getter returns the stored flag unchanged; it starts true, so AppIId values are
            // set until some caller turns this off. AppIId is a non-null Int64 with auto-numbering
            // on, so the database may supply its value.
            get { return _appIIdSetValRule; }
            // Any bool is accepted and the change is static, so it applies to every AppIId from
            // then on and is shared by all threads and callers in the process.
            set { _appIIdSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> AppIIdDisplayName =
            () => "AppIId";     //!P!AppIId!System.Int64!TVL!TVl!Prop!TV!L!!b!b!ID!! 
                                //!Cnt_Nm!!! !!!!! !b!b!DB!!I32!p!TV!n!!!!!!!!!A!
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string AppIIdToString = "AppIId";     //!PL!AppIId! !ToString!Str! !int.MaxValue!
                                                           //!PV!AppIId! !int.MaxValue! !-1!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string AppIIdToJsonString = "appIId";     //!PL!AppIId! !ToJson!Str! !int.MaxValue!
                                                               //!PV!AppIId ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string AppIIdColumnName = "AppIId";//!PL!AppIId! ! ! !Col! !int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int AppIIdStrMaxLength = -1;  //!PLL!AppIId! ! ! !StrL! !int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type AppIIdType { get { return typeof(System.Int64); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool AppIIdIsNullable { get { return false; } }
        /// <summary>
        /// It determines if database column would be auto-incremented. 
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set 
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool AppIIdIsAutoNumber { get { return true; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool AppIIdIsComputed { get { return false; } }

        /// <summary>
        /// Since it is not possible to get rid of compiler warning.
        /// </summary>
        private static bool _appNameSetValRule = true;
        /// <summary>
        /// Used by system to set values, 
        /// if false value will not be setted.
        /// </summary>
        public static bool AppNameSetValRule                   //!P!AppName!AppName!Prop;2!
        {
            // The flag starts true, so AppName values are set until a caller clears it. AppName is
            // a non-null string column capped at 255 characters.
            get { return _appNameSetValRule; }
            // The change is static and has no lock, so it affects every App from then on and is
            // seen by all callers in the process.
            set { _appNameSetValRule = value; }
        }
        /// <summary>
        /// Used by system to display name of property.
        /// </summary>
        public static Func<string> AppNameDisplayName =
            () => "AppName";     //!P!AppName!System.String!TV!T!System.String!Prop!TV!T!!b!!Nm!! 
                                 //!Cnt_Nm!!! !!!!! !b!!!!P!p!TV!n!!!!!255!VC! !!!!!!!2
        /// <summary>
        /// For string representation of property.
        /// </summary>
        public const string AppNameToString = "AppName";     //!PL!AppName!System.String!ToString!Str!T!System.String!int.MaxValue!
                                                             //!PV!AppName! ! !255! ! ! ! ! ! !2!
        /// <summary>
        /// For use in json objects etc.
        /// </summary>
        public const string AppNameToJsonString = "appName";     //!PL!AppName!System.String!ToJson!Str!T!System.String!int.MaxValue!
                                                                 //!PV!AppName! ! ! ! ! ! ! ! ! !2!
        /// <summary>
        /// Name of the column in database.
        /// </summary>
        public const string AppNameColumnName = "AppName";//!PL!AppName! !System.String! !Col!T!System.String!int.MaxValue!
        /// <summary>
        /// It determines type of the column in database
        /// (i.e. datatype in SQLServer).
        /// </summary>
        public const int AppNameStrMaxLength = 255;  //!PLL!AppName! ! !255!StrL!T!System.String!int.MaxValue!
        /// <summary>
        /// Read-only. For finding class name of property.
        /// </summary>
        public static Type AppNameType { get { return typeof(System.String); } }
        /// <summary>
        /// It determines if database column would allow nulls or not.
        /// </summary>
        public static bool AppNameIsNullable { get { return false; } }
        /// <summary>
        /// It determines if database column would be auto-incremented.
        /// Clearly, just leave it false for non-numeric columns.
        /// If it is not a generated table, primary key column should be set
        /// to auto increment, unless it is desired to be set manually.
        /// </summary>
        public static bool AppNameIsAutoNumber { get { return false; } }
        /// <summary>
        /// It determines if database column would be computed column.
        /// </summary>
        public static bool AppNameIsComputed { get { return false; } }
    }//!Prop!EndMark!!
}//!Cls!End!

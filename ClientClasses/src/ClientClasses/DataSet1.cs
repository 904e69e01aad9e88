/*
 * Builds an in-memory dataset of three tables. Each table derives from the generic Tabella base,
 * which takes column names and types as one flat argument list. Each row class derives from Riga,
 * whose typed getters go through Leggi and throw StrongTypingException on DBNull instead of
 * returning a default. The constructor creates the three tables and adds them to the Tables
 * collection, so each one can be reached by its property or through the collection. On the items'
 * rows, callers should check a column with its IsXNull method before reading the matching
 * property.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace ClientClasses
{
    /// <summary>
    /// The typed dataset of the panel: the items of an operator (ELEMENTIPERSCARICARE), the operators
    /// (OPERATOREESTERO) and the states (STATO), with the columns ClientConnect reads. The grids bind
    /// the items' table and two of its columns by hidden names, so those names come from the same
    /// look-up: the table is named by it, and the two bound columns mirror DATA and the file of the
    /// transcription request.
    /// </summary>
    public class DataSet1 : DataSet
    {
        /// <summary>
        /// These are set only in the constructor, so each property keeps pointing at the same table
        /// object that sits in Tables.
        /// </summary>
        public ELEMENTIPERSCARICAREDataTable ELEMENTIPERSCARICARE { get; private set; }
        public OPERATOREESTERODataTable OPERATOREESTERO { get; private set; }
        public STATODataTable STATO { get; private set; }

        public DataSet1()
        {
            // The assignment happens inside Add, so the property and the collection hold the same
            // instance.
            Tables.Add(ELEMENTIPERSCARICARE = new ELEMENTIPERSCARICAREDataTable());
            Tables.Add(OPERATOREESTERO = new OPERATOREESTERODataTable());
            Tables.Add(STATO = new STATODataTable());
        }

        /// <summary>
        /// A table with its columns and rows of type TRow.
        /// </summary>
        public abstract class Tabella<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// The colonne list alternates name and Type. For example, ("ID_STATO", typeof(int),
            /// "DESCRIZIONE", typeof(string)) makes two columns. An odd count throws
            /// IndexOutOfRangeException at colonne[i + 1], and a value of the wrong kind throws
            /// InvalidCastException.
            /// </summary>
            protected Tabella(string nome, params object[] colonne)
                : base()
            {
                TableName = nome;
                for (int i = 0; i < colonne.Length; i += 2)
                {
                    Columns.Add((string)colonne[i], (Type)colonne[i + 1]);
                }
            }

            /// <summary>
            /// Rows.Count also counts rows marked deleted until changes are accepted.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }

            /// <summary>
            /// The cast is valid because NewRowFromBuilder makes every row of the table a TRow.
            /// </summary>
            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// DataTable calls this for every new or loaded row. Activator needs TRow to have a
            /// public constructor taking a DataRowBuilder, which each row class here declares;
            /// without one, row creation fails with MissingMethodException.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (TRow)Activator.CreateInstance(typeof(TRow), builder);
            }
        }

        /// <summary>
        /// A row whose typed properties throw on DBNull, as a typed dataset's do.
        /// </summary>
        public abstract class Riga : DataRow
        {
            protected Riga(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The (T) cast unboxes, so T must match the column's type exactly. For example,
            /// Leggi&lt;long&gt; on the int column PROGR throws InvalidCastException even when the
            /// value is not DBNull.
            /// </summary>
            protected T Leggi<T>(string colonna)
            {
                object valore = this[colonna];
                if (valore is DBNull)
                {
                    throw new StrongTypingException("DBNull: " + Table.TableName + "." + colonna, null);
                }
                return (T)valore;
            }
        }

        public class ELEMENTIPERSCARICAREDataTable : Tabella<ELEMENTIPERSCARICARERow>
        {
            /// <summary>
            /// The table name comes from the same look-up that names the bound columns below. All
            /// other column names are fixed strings.
            /// </summary>
            public ELEMENTIPERSCARICAREDataTable()
                : base(StringTable.cs(394840107),
                    "ID_BROGLIACCIO", typeof(long), "PROGR", typeof(int), "FK_STATO", typeof(int),
                    "DATA", typeof(DateTime), "VERSO", typeof(bool), "CHIAMATO_ANTE", typeof(string),
                    "UTENTE", typeof(string), "INTERLOCUTORE", typeof(string), "NUMERO", typeof(string),
                    "IDENTIFICATIVO", typeof(string), "RIT", typeof(string), "RG_TRIB", typeof(string),
                    "RG_NR", typeof(string), "DURATA_SEC", typeof(int), "FK_TIPO_TELEFONATA", typeof(long),
                    "NOTE", typeof(string), "PATH_FILE_AUDIO", typeof(string), "PATH_FILE_DOC", typeof(string),
                    "PATH_FILE_ALLEGATO", typeof(string), "ALLEGATO_UTENZA", typeof(string),
                    "RICHIESTA_TRASCRIZIONI_FILENAME", typeof(string))
            {
                // This is an expression column, so it is computed and read-only and follows DATA
                // whenever DATA changes. It has to be added after the base constructor, because
                // the expression needs the DATA column to exist already.
                Columns.Add(StringTable.cs(394840713), typeof(DateTime), "DATA");
                Columns.Add(StringTable.cs(394840776), typeof(string), "RICHIESTA_TRASCRIZIONI_FILENAME");
                // Making ID_BROGLIACCIO the key keeps it unique and non-null. Adding a row with a
                // duplicate id throws ConstraintException, and rows can be looked up with
                // Rows.Find.
                PrimaryKey = new DataColumn[] { Columns["ID_BROGLIACCIO"] };
            }
        }

        public class ELEMENTIPERSCARICARERow : Riga
        {
            public ELEMENTIPERSCARICARERow(DataRowBuilder builder) : base(builder) { }

            public long ID_BROGLIACCIO { get { return Leggi<long>("ID_BROGLIACCIO"); } }
            public int PROGR { get { return Leggi<int>("PROGR"); } }
            public int FK_STATO { get { return Leggi<int>("FK_STATO"); } }
            public DateTime DATA { get { return Leggi<DateTime>("DATA"); } }
            public bool VERSO { get { return Leggi<bool>("VERSO"); } }
            public string CHIAMATO_ANTE { get { return Leggi<string>("CHIAMATO_ANTE"); } }
            public string UTENTE { get { return Leggi<string>("UTENTE"); } }
            public string INTERLOCUTORE { get { return Leggi<string>("INTERLOCUTORE"); } }
            public string NUMERO { get { return Leggi<string>("NUMERO"); } }
            public string IDENTIFICATIVO { get { return Leggi<string>("IDENTIFICATIVO"); } }
            public string RIT { get { return Leggi<string>("RIT"); } }
            public string RG_TRIB { get { return Leggi<string>("RG_TRIB"); } }
            public string RG_NR { get { return Leggi<string>("RG_NR"); } }
            public int DURATA_SEC { get { return Leggi<int>("DURATA_SEC"); } }
            public long FK_TIPO_TELEFONATA { get { return Leggi<long>("FK_TIPO_TELEFONATA"); } }
            public string NOTE { get { return Leggi<string>("NOTE"); } }
            public string PATH_FILE_AUDIO { get { return Leggi<string>("PATH_FILE_AUDIO"); } }
            /// <summary>
            /// PATH_FILE_DOC is the only column with a setter; the other properties are read-only.
            /// </summary>
            public string PATH_FILE_DOC { get { return Leggi<string>("PATH_FILE_DOC"); } set { this["PATH_FILE_DOC"] = value; } }
            public string PATH_FILE_ALLEGATO { get { return Leggi<string>("PATH_FILE_ALLEGATO"); } }
            public string ALLEGATO_UTENZA { get { return Leggi<string>("ALLEGATO_UTENZA"); } }
            public string RICHIESTA_TRASCRIZIONI_FILENAME { get { return Leggi<string>("RICHIESTA_TRASCRIZIONI_FILENAME"); } }

            /// <summary>
            /// Call these before the matching property, which throws on DBNull.
            /// </summary>
            public bool IsDATANull() { return IsNull("DATA"); }
            public bool IsVERSONull() { return IsNull("VERSO"); }
            public bool IsCHIAMATO_ANTENull() { return IsNull("CHIAMATO_ANTE"); }
            public bool IsUTENTENull() { return IsNull("UTENTE"); }
            public bool IsINTERLOCUTORENull() { return IsNull("INTERLOCUTORE"); }
            public bool IsIDENTIFICATIVONull() { return IsNull("IDENTIFICATIVO"); }
            public bool IsRG_TRIBNull() { return IsNull("RG_TRIB"); }
            public bool IsRG_NRNull() { return IsNull("RG_NR"); }
            public bool IsDURATA_SECNull() { return IsNull("DURATA_SEC"); }
            public bool IsFK_TIPO_TELEFONATANull() { return IsNull("FK_TIPO_TELEFONATA"); }
            public bool IsNOTENull() { return IsNull("NOTE"); }
            public bool IsPATH_FILE_AUDIONull() { return IsNull("PATH_FILE_AUDIO"); }
            public bool IsPATH_FILE_DOCNull() { return IsNull("PATH_FILE_DOC"); }
            public bool IsPATH_FILE_ALLEGATONull() { return IsNull("PATH_FILE_ALLEGATO"); }
            public bool IsALLEGATO_UTENZANull() { return IsNull("ALLEGATO_UTENZA"); }
            public bool IsRICHIESTA_TRASCRIZIONI_FILENAMENull() { return IsNull("RICHIESTA_TRASCRIZIONI_FILENAME"); }
        }

        public class OPERATOREESTERODataTable : Tabella<OPERATOREESTERORow>
        {
            /// <summary>
            /// This table has fixed names, unlike the items table.
            /// </summary>
            public OPERATOREESTERODataTable()
                : base("OPERATOREESTERO", "ID_OPERATORE", typeof(long), "NOME", typeof(string), "PASSWORD", typeof(string))
            {
            }
        }

        public class OPERATOREESTERORow : Riga
        {
            public OPERATOREESTERORow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// ID_OPERATORE is the only typed property; NOME and PASSWORD are read through the
            /// row's indexer.
            /// </summary>
            public long ID_OPERATORE { get { return Leggi<long>("ID_OPERATORE"); } }
        }

        public class STATODataTable : Tabella<STATORow>
        {
            public STATODataTable()
                : base("STATO", "ID_STATO", typeof(int), "DESCRIZIONE", typeof(string))
            {
            }
        }

        /// <summary>
        /// This class has no typed properties, so ID_STATO and DESCRIZIONE are read through the
        /// indexer.
        /// </summary>
        public class STATORow : Riga
        {
            public STATORow(DataRowBuilder builder) : base(builder) { }
        }
    }
}

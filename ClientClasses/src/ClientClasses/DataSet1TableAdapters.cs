/*
 * Reads and writes the typed dataset DataSet1 over PostgreSQL through Npgsql. A shared base class
 * turns name/value pairs into command parameters, fills tables and runs statements, and each
 * derived adapter supplies only fixed SQL. Fills leave opening the connection to
 * NpgsqlDataAdapter.Fill, which opens a closed connection and closes it again. Esegui likewise
 * opens the connection only if it was closed and restores that state afterwards. The
 * ELEMENTIPERSCARICARE adapter moves an item between states by UPDATE statements keyed on
 * ID_BROGLIACCIO.
 */
using System;
using System.ComponentModel;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace ClientClasses.DataSet1TableAdapters
{
    /// <summary>
    /// What the adapters share: the connection (from the settings until one is set) and the run of
    /// a query with its parameters, given as name/value pairs.
    /// </summary>
    public abstract class AdapterBase : Component
    {
        private NpgsqlConnection _connection;

        public NpgsqlConnection Connection
        {
            get
            {
                // The connection is built on first read from the setting whose key
                // StringTable.cs(394838943) gives; once a connection is assigned, the settings are
                // no longer read, and assigning null makes the next read rebuild it.
                if (_connection == null)
                {
                    _connection = new NpgsqlConnection();
                    _connection.ConnectionString = (string)Properties.Settings.Default[StringTable.cs(394838943)];
                }
                return _connection;
            }
            set { _connection = value; }
        }

        public bool ClearBeforeFill { get; set; } = true;

        protected NpgsqlCommand Comando(string sql, object[] parametri)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, Connection);
            for (int i = 0; i < parametri.Length; i += 2)
            {
                // A null value, such as an empty DateTime? or bool? argument, becomes DBNull and
                // is written as SQL NULL.
                object valore = parametri[i + 1] ?? DBNull.Value;
                // A non-null DateTime is typed explicitly as a timestamp instead of being left to
                // inference; a null DateTime? is already DBNull here, so it takes the AddWithValue
                // branch.
                if (valore is DateTime)
                {
                    cmd.Parameters.Add((string)parametri[i], NpgsqlDbType.Timestamp).Value = valore;
                }
                else
                {
                    cmd.Parameters.AddWithValue((string)parametri[i], valore);
                }
            }
            return cmd;
        }

        protected int Riempi(DataTable tabella, string sql, params object[] parametri)
        {
            // With ClearBeforeFill false, each fill adds its rows to those already in the table.
            if (ClearBeforeFill)
            {
                tabella.Clear();
            }
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Comando(sql, parametri)))
            {
                // The count returned is the number of rows Fill loaded into the table.
                return adapter.Fill(tabella);
            }
        }

        protected int Esegui(string sql, params object[] parametri)
        {
            // The state is read before the call opens anything, so the finally block closes only a
            // connection this call opened and leaves a caller's open connection open.
            bool eraChiusa = Connection.State == ConnectionState.Closed;
            using (NpgsqlCommand cmd = Comando(sql, parametri))
            {
                if (eraChiusa)
                {
                    Connection.Open();
                }
                try
                {
                    // The count of rows changed; 0 means no row had that ID_BROGLIACCIO.
                    return cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (eraChiusa)
                    {
                        Connection.Close();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The items of an operator. Below state 4 an item is his to transcribe (FK_OPERATORE), in state
    /// 5 his to check (FK_OPERATORE_CONTROLLO); the download date of each kind tells the items to
    /// download from those in charge. The upload moves it to 4 or to the control's outcome.
    /// </summary>
    public class ELEMENTIPERSCARICARETableAdapter : AdapterBase
    {
        /// <summary>
        /// Ends in "WHERE " so each query appends only its condition.
        /// </summary>
        private const string Select = "SELECT * FROM ELEMENTIPERSCARICARE WHERE ";

        /// <summary>
        /// The items assigned to the operator and not yet downloaded.
        /// </summary>
        public int FillByIDOpNoScaricat(DataSet1.ELEMENTIPERSCARICAREDataTable dataTable, long idOperatore)
        {
            // One @op fills both halves: transcription items below state 4 with no download date,
            // and check items in state 5 with no control download date; an item in state 5 where
            // op is only FK_OPERATORE does not match.
            return Riempi(dataTable, Select +
                "(FK_OPERATORE = @op AND FK_STATO < 4 AND DATA_SCARICATO IS NULL) OR " +
                "(FK_OPERATORE_CONTROLLO = @op AND FK_STATO = 5 AND DATA_SCARICATO_CONTROLLO IS NULL) ORDER BY ID_BROGLIACCIO",
                "op", idOperatore);
        }

        /// <summary>
        /// The items the operator has downloaded and not yet sent back.
        /// </summary>
        public int FillInCarico(DataSet1.ELEMENTIPERSCARICAREDataTable dataTable, long idOperatore)
        {
            // The same two conditions with the download dates set instead of empty, so setting a
            // date moves an item from the previous query to this one.
            return Riempi(dataTable, Select +
                "(FK_OPERATORE = @op AND FK_STATO < 4 AND DATA_SCARICATO IS NOT NULL) OR " +
                "(FK_OPERATORE_CONTROLLO = @op AND FK_STATO = 5 AND DATA_SCARICATO_CONTROLLO IS NOT NULL) ORDER BY ID_BROGLIACCIO",
                "op", idOperatore);
        }

        public int UpdateCampiNelCWX(DateTime? data, bool? verso, string chiamatoAnte, string interlocutore,
            long? tipoTelefonata, string utente, string note, long idBrogliaccio)
        {
            return Esegui("UPDATE ELEMENTIPERSCARICARE SET DATA = @data, VERSO = @verso, CHIAMATO_ANTE = @chiamato, " +
                "INTERLOCUTORE = @interlocutore, FK_TIPO_TELEFONATA = @tipo, UTENTE = @utente, NOTE = @note WHERE ID_BROGLIACCIO = @id",
                "data", data, "verso", verso, "chiamato", chiamatoAnte, "interlocutore", interlocutore,
                "tipo", tipoTelefonata, "utente", utente, "note", note, "id", idBrogliaccio);
        }

        public int UpdateUploadDataTrascritto(int stato, string pathFileDoc, int oraTrascrizioneRipresa,
            int oraScadenzaRipresa, DateTime dataTrascritto, long idBrogliaccio)
        {
            return Esegui("UPDATE ELEMENTIPERSCARICARE SET FK_STATO = @stato, PATH_FILE_DOC = @doc, " +
                "ORA_TRASCRIZIONE_RIPRESA = @ripresa, ORA_SCADENZA_RIPRESA = @scadenza, DATA_TRASCRITTO = @data WHERE ID_BROGLIACCIO = @id",
                "stato", stato, "doc", pathFileDoc, "ripresa", oraTrascrizioneRipresa, "scadenza", oraScadenzaRipresa,
                "data", dataTrascritto, "id", idBrogliaccio);
        }

        public int UpdateUploadDataControllato(int stato, DateTime dataControllato, long idBrogliaccio)
        {
            return Esegui("UPDATE ELEMENTIPERSCARICARE SET FK_STATO = @stato, DATA_CONTROLLATO = @data WHERE ID_BROGLIACCIO = @id",
                "stato", stato, "data", dataControllato, "id", idBrogliaccio);
        }

        public int UpdateQuerySetScaricato(long idBrogliaccio)
        {
            // State 2 and the local clock's time mark the transcription download; FK_OPERATORE
            // stays unchanged.
            return Esegui("UPDATE ELEMENTIPERSCARICARE SET FK_STATO = 2, DATA_SCARICATO = @data WHERE ID_BROGLIACCIO = @id",
                "data", DateTime.Now, "id", idBrogliaccio);
        }

        public int UpdateQuerySetScaricatoControllo(long idBrogliaccio)
        {
            // Only the control date is set, so the item keeps state 5 and moves from
            // FillByIDOpNoScaricat to FillInCarico.
            return Esegui("UPDATE ELEMENTIPERSCARICARE SET DATA_SCARICATO_CONTROLLO = @data WHERE ID_BROGLIACCIO = @id",
                "data", DateTime.Now, "id", idBrogliaccio);
        }

        /// <summary>
        /// Gives the item back: no operator, state 0 (to assign).
        /// </summary>
        public int TogliAssegnazione(long idBrogliaccio)
        {
            // FK_OPERATORE_CONTROLLO and DATA_SCARICATO_CONTROLLO are left as they are.
            return Esegui("UPDATE ELEMENTIPERSCARICARE SET FK_OPERATORE = NULL, FK_STATO = 0, DATA_SCARICATO = NULL WHERE ID_BROGLIACCIO = @id",
                "id", idBrogliaccio);
        }

        /// <summary>
        /// Gives the item back to the control: no checking operator, state 4 (transcribed, to check).
        /// </summary>
        public int TogliAssegnazioneControllo(long idBrogliaccio)
        {
            // FK_OPERATORE and DATA_SCARICATO are left as they are.
            return Esegui("UPDATE ELEMENTIPERSCARICARE SET FK_OPERATORE_CONTROLLO = NULL, FK_STATO = 4, DATA_SCARICATO_CONTROLLO = NULL WHERE ID_BROGLIACCIO = @id",
                "id", idBrogliaccio);
        }
    }

    public class OPERATOREESTEROTableAdapter : AdapterBase
    {
        public DataSet1.OPERATOREESTERODataTable GetDataByNomePassword(string nome, string password)
        {
            // A new table on each call; when no row has both that name and that password, the
            // table comes back empty.
            DataSet1.OPERATOREESTERODataTable dataTable = new DataSet1.OPERATOREESTERODataTable();
            // The row count from Riempi is dropped; callers read dataTable.Rows.Count instead.
            Riempi(dataTable, "SELECT ID_OPERATORE, NOME, PASSWORD FROM OPERATOREESTERO WHERE NOME = @nome AND PASSWORD = @password",
                "nome", nome, "password", password);
            return dataTable;
        }
    }

    public class STATOTableAdapter : AdapterBase
    {
        public int Fill(DataSet1.STATODataTable dataTable)
        {
            return Riempi(dataTable, "SELECT ID_STATO, DESCRIZIONE FROM STATO ORDER BY ID_STATO");
        }
    }

    /// <summary>
    /// The designer's manager of the adapters: it holds them and their connection; the panel writes
    /// through the adapters' queries, not through it.
    /// </summary>
    public class TableAdapterManager : Component
    {
        public enum UpdateOrderOption
        {
            InsertUpdateDelete = 0,
            UpdateInsertDelete = 1
        }

        public UpdateOrderOption UpdateOrder { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }
        public NpgsqlConnection Connection { get; set; }
        public STATOTableAdapter STATOTableAdapter { get; set; }
    }
}

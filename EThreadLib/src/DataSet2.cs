/*
 * Typed access to a hierarchy of tables: AUDIO rows point to a DIBATTIMENTO through
 * FK_DIBATTIMENTO, BRANO rows point to an AUDIO through FK_AUDIO, and SUBBRANO rows point to a
 * BRANO through FK_BRANO. Each GetData reads the children of one parent, ordered by their id. Each
 * SCALAR_InsertQuery inserts one row and returns its new key through RETURNING, so a caller builds
 * the tree top-down and passes each returned key as the foreign key of the next level. The row
 * classes expose only some columns; the rest of SELECT * is still reachable through the DataRow
 * indexer.
 */
using System;
using System.Data;

namespace EThreadLib
{
    public class DataSet2 : DataSet
    {
        public class AUDIODataTable : TabellaTipizzata<AUDIORow>
        {
        }

        public class AUDIORow : DataRow
        {
            internal AUDIORow(DataRowBuilder rb) : base(rb)
            {
            }

            public long ID_AUDIO { get { return (long)this["ID_AUDIO"]; } }
        }

        public class BRANODataTable : TabellaTipizzata<BRANORow>
        {
        }

        public class BRANORow : DataRow
        {
            internal BRANORow(DataRowBuilder rb) : base(rb)
            {
            }

            public long ID_BRANO { get { return (long)this["ID_BRANO"]; } }
            /// <summary>
            /// A NULL XMLID holds DBNull, so this cast throws InvalidCastException; XMLDURATION
            /// behaves the same way.
            /// </summary>
            public string XMLID { get { return (string)this["XMLID"]; } }
        }

        public class SUBBRANODataTable : TabellaTipizzata<SUBBRANORow>
        {
        }

        public class SUBBRANORow : DataRow
        {
            internal SUBBRANORow(DataRowBuilder rb) : base(rb)
            {
            }

            public long ID_SUBBRANO { get { return (long)this["ID_SUBBRANO"]; } }
            public string XMLDURATION { get { return (string)this["XMLDURATION"]; } }
        }
    }
}

namespace EThreadLib.DataSet2TableAdapters
{
    public class DIBATTIMENTOTableAdapter
    {
        /// <summary>
        /// The eleven values become $1 to $11 in the order of the column list. The result is the
        /// new ID_DIBATTIMENTO, boxed as the database returns it, so the caller must unbox or
        /// convert it. A null string argument is written as NULL.
        /// </summary>
        public object SCALAR_InsertQuery(long FK_AUTORE, string TITOLO_VIDEO, string TITOLO_AUDIO, string CARTELLA, string NOTE, DateTime DATA, DateTime DATA_INSERIMENTO,
                                         DateTime ORA_INIZIO, DateTime ORA_FINE, DateTime ORA_INIZIO_EFFETTIVA, DateTime ORA_FINE_EFFETTIVA)
        {
            return ComandiDB.Scalare("INSERT INTO DIBATTIMENTO (FK_AUTORE, TITOLO_VIDEO, TITOLO_AUDIO, CARTELLA, NOTE, DATA, DATA_INSERIMENTO, ORA_INIZIO, ORA_FINE, ORA_INIZIO_EFFETTIVA, ORA_FINE_EFFETTIVA) " +
                                     "VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11) RETURNING ID_DIBATTIMENTO",
                                     FK_AUTORE, TITOLO_VIDEO, TITOLO_AUDIO, CARTELLA, NOTE, DATA, DATA_INSERIMENTO, ORA_INIZIO, ORA_FINE, ORA_INIZIO_EFFETTIVA, ORA_FINE_EFFETTIVA);
        }
    }

    public class AUDIOTableAdapter
    {
        public DataSet2.AUDIODataTable GetData(long FK_DIBATTIMENTO)
        {
            // Rows come back in ascending ID_AUDIO, which gives the same order on every call.
            return ComandiDB.Riempi(new DataSet2.AUDIODataTable(), "SELECT * FROM AUDIO WHERE FK_DIBATTIMENTO = $1 ORDER BY ID_AUDIO", FK_DIBATTIMENTO);
        }

        /// <summary>
        /// DATA and ORA are passed as text, while ORA_INIZIO is a DateTime.
        /// </summary>
        public object SCALAR_InsertQuery(long FK_DIBATTIMENTO, string DATA, string ORA, DateTime ORA_INIZIO)
        {
            return ComandiDB.Scalare("INSERT INTO AUDIO (FK_DIBATTIMENTO, DATA, ORA, ORA_INIZIO) VALUES ($1, $2, $3, $4) RETURNING ID_AUDIO",
                                     FK_DIBATTIMENTO, DATA, ORA, ORA_INIZIO);
        }
    }

    public class BRANOTableAdapter
    {
        public DataSet2.BRANODataTable GetData(long FK_AUDIO)
        {
            return ComandiDB.Riempi(new DataSet2.BRANODataTable(), "SELECT * FROM BRANO WHERE FK_AUDIO = $1 ORDER BY ID_BRANO", FK_AUDIO);
        }

        /// <summary>
        /// The seventeen arguments map to $1 to $17. Any null among the nullable ones, for example
        /// CHIUSO, is written as NULL rather than a default value.
        /// </summary>
        public object SCALAR_InsertQuery(long FK_AUDIO, string XMLID, string XMLDATA, string XMLORA, string XMLTIPO, int? XMLNUMERO, string XMLPROCEDIMENTO, string XMLDESCRIZIONE,
                                         DateTime? DATA, DateTime? DATA_FINE, DateTime? ORA_INIZIO, string NOTE, string OPERATORE, bool? CHIUSO, bool? VISIBILE, string XMLAULA, string XMLGIUDICE)
        {
            return ComandiDB.Scalare("INSERT INTO BRANO (FK_AUDIO, XMLID, XMLDATA, XMLORA, XMLTIPO, XMLNUMERO, XMLPROCEDIMENTO, XMLDESCRIZIONE, DATA, DATA_FINE, ORA_INIZIO, NOTE, OPERATORE, CHIUSO, VISIBILE, XMLAULA, XMLGIUDICE) " +
                                     "VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17) RETURNING ID_BRANO",
                                     FK_AUDIO, XMLID, XMLDATA, XMLORA, XMLTIPO, XMLNUMERO, XMLPROCEDIMENTO, XMLDESCRIZIONE, DATA, DATA_FINE, ORA_INIZIO, NOTE, OPERATORE, CHIUSO, VISIBILE, XMLAULA, XMLGIUDICE);
        }
    }

    public class SUBBRANOTableAdapter
    {
        public DataSet2.SUBBRANODataTable GetData(long FK_BRANO)
        {
            // Returns only the direct children of one BRANO, in ascending ID_SUBBRANO.
            return ComandiDB.Riempi(new DataSet2.SUBBRANODataTable(), "SELECT * FROM SUBBRANO WHERE FK_BRANO = $1 ORDER BY ID_SUBBRANO", FK_BRANO);
        }

        /// <summary>
        /// i SUBBRANO dell'audio che non hanno ancora un'assegnazione
        /// </summary>
        public DataSet2.SUBBRANODataTable GetDataByAudioSoloNonAssegnati(long FK_AUDIO)
        {
            // The join limits the result to subbranos whose brano belongs to this audio. NOT
            // EXISTS drops any subbrano that an ASSEGNAZIONI row references, so removing its
            // assignments with ASSEGNAZIONITableAdapter.DeleteQuery makes it appear here again.
            return ComandiDB.Riempi(new DataSet2.SUBBRANODataTable(),
                                    "SELECT s.* FROM SUBBRANO s JOIN BRANO b ON b.ID_BRANO = s.FK_BRANO WHERE b.FK_AUDIO = $1 " +
                                    "AND NOT EXISTS (SELECT 1 FROM ASSEGNAZIONI a WHERE a.FK_SUBBRANO = s.ID_SUBBRANO) ORDER BY s.ID_SUBBRANO", FK_AUDIO);
        }

        public object SCALAR_InsertQuery(long FK_BRANO, string XMLID, string XMLTIPO, string XMLDURATION, string XMLINIZIO, string XMLFINE, string NOMEFILE, DateTime? ORA_INIZIO,
                                         DateTime? ORA_FINE, long? FK_OPERATORE, long? FK_REVISORE, int? PRIORITA, DateTime? DATA_CONSEGNA, DateTime? DATA_CHIUSURA, string NOTE,
                                         string TESTO, long? FK_SUBBRANO_PADRE, int? PAGINE, int? STATO, int? PERCENTUALE)
        {
            // The values are matched to the columns only by position. Swapping two arguments of
            // the same type, such as ORA_INIZIO and ORA_FINE, compiles and silently stores them
            // swapped.
            return ComandiDB.Scalare("INSERT INTO SUBBRANO (FK_BRANO, XMLID, XMLTIPO, XMLDURATION, XMLINIZIO, XMLFINE, NOMEFILE, ORA_INIZIO, ORA_FINE, FK_OPERATORE, FK_REVISORE, PRIORITA, " +
                                     "DATA_CONSEGNA, DATA_CHIUSURA, NOTE, TESTO, FK_SUBBRANO_PADRE, PAGINE, STATO, PERCENTUALE) " +
                                     "VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20) RETURNING ID_SUBBRANO",
                                     FK_BRANO, XMLID, XMLTIPO, XMLDURATION, XMLINIZIO, XMLFINE, NOMEFILE, ORA_INIZIO, ORA_FINE, FK_OPERATORE, FK_REVISORE, PRIORITA,
                                     DATA_CONSEGNA, DATA_CHIUSURA, NOTE, TESTO, FK_SUBBRANO_PADRE, PAGINE, STATO, PERCENTUALE);
        }

        public int AggiornaStato(int? STATO, long ID_SUBBRANO)
        {
            // A null STATO sets the column to NULL. The result is the number of rows updated, 0
            // for an unknown id.
            return ComandiDB.NonQuery("UPDATE SUBBRANO SET STATO = $1 WHERE ID_SUBBRANO = $2", STATO, ID_SUBBRANO);
        }
    }
}

/*
 * Typed view of the EVENTI table. EVENTIRow exposes the columns as typed properties, and
 * EVENTITableAdapter reads one event by id and links an event to a DIBATTIMENTO row.
 */
using System;
using System.Data;

namespace EThreadLib
{
    public class DataSet1 : DataSet
    {
        public class EVENTIDataTable : TabellaTipizzata<EVENTIRow>
        {
        }

        public class EVENTIRow : DataRow
        {
            internal EVENTIRow(DataRowBuilder rb) : base(rb)
            {
            }

            public long ID_EVENTO { get { return (long)this["ID_EVENTO"]; } }
            public long FK_SOCIETA { get { return (long)this["FK_SOCIETA"]; } }
            public string NOME { get { return (string)this["NOME"]; } }
            public DateTime ORA_INIZIO { get { return (DateTime)this["ORA_INIZIO"]; } }
            public long FK_RISORSEEVENTI { get { return (long)this["FK_RISORSEEVENTI"]; } }
            /// <summary>
            /// The getter casts with no null test: a NULL column holds DBNull and the cast throws,
            /// so IsFK_FONICONull should be checked first. The same applies to FK_DIBATTIMENTO.
            /// </summary>
            public long FK_FONICO { get { return (long)this["FK_FONICO"]; } }
            public long FK_DIBATTIMENTO { get { return (long)this["FK_DIBATTIMENTO"]; } }

            public bool IsFK_FONICONull()
            {
                return IsNull("FK_FONICO");
            }

            public bool IsFK_DIBATTIMENTONull()
            {
                return IsNull("FK_DIBATTIMENTO");
            }
        }
    }
}

namespace EThreadLib.DataSet1TableAdapters
{
    public class EVENTITableAdapter
    {
        public DataSet1.EVENTIDataTable GetDataByIDEvento(long ID_EVENTO)
        {
            // An id with no matching event yields an empty table with Count 0.
            return ComandiDB.Riempi(new DataSet1.EVENTIDataTable(), "SELECT * FROM EVENTI WHERE ID_EVENTO = $1", ID_EVENTO);
        }

        public int UpdateFKDibattimento(long FK_DIBATTIMENTO, long ID_EVENTO)
        {
            // Returns the number of updated rows, which is 0 when no event has that id.
            return ComandiDB.NonQuery("UPDATE EVENTI SET FK_DIBATTIMENTO = $1 WHERE ID_EVENTO = $2", FK_DIBATTIMENTO, ID_EVENTO);
        }
    }
}

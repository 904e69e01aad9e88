/*
 * Manages ASSEGNAZIONI rows, each tying FK_UTENTE to FK_SUBBRANO. All assignments of a subbrano
 * can be deleted and new ones inserted, each through ComandiDB.NonQuery, which returns the
 * affected row count.
 */
using System;

namespace EThreadLib.DataSet3TableAdapters
{
    public class ASSEGNAZIONITableAdapter
    {
        public int DeleteQuery(long FK_SUBBRANO)
        {
            return ComandiDB.NonQuery("DELETE FROM ASSEGNAZIONI WHERE FK_SUBBRANO = $1", FK_SUBBRANO);
        }

        public int Insert(long FK_UTENTE, long FK_SUBBRANO, DateTime? DATA_ASSEGNAZIONE, DateTime? DATA_INIZIO, DateTime? DATA_MODIFICA, DateTime? DATA_FINE)
        {
            return ComandiDB.NonQuery("INSERT INTO ASSEGNAZIONI (FK_UTENTE, FK_SUBBRANO, DATA_ASSEGNAZIONE, DATA_INIZIO, DATA_MODIFICA, DATA_FINE) VALUES ($1, $2, $3, $4, $5, $6)",
                                      FK_UTENTE, FK_SUBBRANO, DATA_ASSEGNAZIONE, DATA_INIZIO, DATA_MODIFICA, DATA_FINE);
        }
    }
}

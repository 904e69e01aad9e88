/*
 * Gives the table adapters three ways to run SQL against the database named by the
 * CONNECTION_STRING setting: fill a typed table, read a scalar, or count affected rows. All three
 * go through Esegui, which opens a new connection for each call and binds the values in order as
 * unnamed parameters, so the first value is $1. TabellaTipizzata makes a filled DataTable create
 * and enumerate rows of its typed row class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace EThreadLib
{
    /// <summary>
    /// esegue le query delle table adapter sul DB di CONNECTION_STRING; i valori passano come parametri posizionali ($1, $2, ...)
    /// </summary>
    internal static class ComandiDB
    {
        static T Esegui<T>(string sql, object[] valori, Func<NpgsqlCommand, T> azione)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection((string)Properties.Settings.Default["CONNECTION_STRING"]))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                foreach (object v in valori)
                    cmd.Parameters.Add(new NpgsqlParameter { Value = v ?? DBNull.Value });
                conn.Open();
                return azione(cmd);
            }
        }

        internal static T Riempi<T>(T tabella, string sql, params object[] valori) where T : DataTable
        {
            // Load runs while the connection is still open; the table returned is the one passed
            // in, now filled.
            return Esegui(sql, valori, cmd => { using (NpgsqlDataReader r = cmd.ExecuteReader()) tabella.Load(r); return tabella; });
        }

        internal static object Scalare(string sql, params object[] valori)
        {
            return Esegui(sql, valori, cmd => cmd.ExecuteScalar());
        }

        internal static int NonQuery(string sql, params object[] valori)
        {
            return Esegui(sql, valori, cmd => cmd.ExecuteNonQuery());
        }
    }

    /// <summary>
    /// tabella tipizzata: le righe lette sono del tipo TRiga
    /// </summary>
    public class TabellaTipizzata<TRiga> : DataTable, IEnumerable<TRiga> where TRiga : DataRow
    {
        public int Count { get { return Rows.Count; } }

        public TRiga this[int index] { get { return (TRiga)Rows[index]; } }

        protected override Type GetRowType()
        {
            return typeof(TRiga);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // DataTable calls this to create every row. The typed rows have an internal
            // constructor that takes a DataRowBuilder, which is why NonPublic reflection is
            // needed; a row class without such a constructor fails when the row is created.
            return (TRiga)Activator.CreateInstance(typeof(TRiga), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { builder }, null);
        }

        public IEnumerator<TRiga> GetEnumerator()
        {
            // The cast holds because every row is created by NewRowFromBuilder as TRiga.
            return Rows.Cast<TRiga>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

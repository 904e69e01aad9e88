/*
 * Records operator sessions in PostgreSQL through Npgsql. A session row is inserted at login and
 * its id is returned, and that same id is later used to stamp the logout and to tie each idle
 * pause to the session. The three write methods all go through Esegui, which opens a new
 * connection for each call, lets a callback bind named parameters and returns the first column of
 * the first row. The expected order is CreateLogLoginout first, then any number of CreateLogPause
 * calls, and finally UpdateLogLoginout with the saved id.
 */
using System;
using Npgsql;
using NpgsqlTypes;

namespace LogHelpers
{
    /// <summary>
    /// One login session of an operator: DataLogout stays null until the logout is written.
    /// </summary>
    public class LogLoginout
    {
        public long Id { get; set; }
        public DateTime DataLogin { get; set; }
        public DateTime? DataLogout { get; set; }
        public long FkUtente { get; set; }
    }

    /// <summary>
    /// One idle pause inside a login session, DeltaTime in seconds.
    /// </summary>
    public class LogPause
    {
        public long Id { get; set; }
        public long FkLogLoginout { get; set; }
        public DateTime OraInizioInattivita { get; set; }
        public DateTime OraFineInattivita { get; set; }
        public long DeltaTime { get; set; }
    }

    /// <summary>
    /// Writes the login/logout and pause log of the operators (tables LOG_LOGINOUT and LOG_PAUSA of
    /// ClientClasses.sql).
    /// </summary>
    public class LogLoginHelper
    {
        /// <summary>
        /// Only the string is kept; no connection lives between calls.
        /// </summary>
        private readonly string connStr;

        public LogLoginHelper(string connStr)
        {
            this.connStr = connStr;
        }

        /// <summary>
        /// Writes a new login row and gives back its id.
        /// </summary>
        public long CreateLogLoginout(LogLoginout log)
        {
            // RETURNING ID makes ExecuteScalar yield the new key, and the unboxing cast to long
            // needs that column to come back as a 64-bit integer.
            return (long)Esegui(
                "INSERT INTO LOG_LOGINOUT (DATA_LOGIN, DATA_LOGOUT, FK_UTENTE) VALUES (@login, @logout, @utente) RETURNING ID",
                c =>
                {
                    c.Parameters.Add("login", NpgsqlDbType.Timestamp).Value = log.DataLogin;
                    // DataLogout is cast to object so that ?? can replace a null with
                    // DBNull.Value, the ADO.NET value that writes SQL NULL.
                    c.Parameters.Add("logout", NpgsqlDbType.Timestamp).Value = (object)log.DataLogout ?? DBNull.Value;
                    c.Parameters.AddWithValue("utente", log.FkUtente);
                });
        }

        /// <summary>
        /// The update's result is discarded, so an id that matches no row changes nothing and
        /// raises no error.
        /// </summary>
        public void UpdateLogLoginout(long id, DateTime logout)
        {
            Esegui("UPDATE LOG_LOGINOUT SET DATA_LOGOUT = @logout WHERE ID = @id",
                c =>
                {
                    c.Parameters.Add("logout", NpgsqlDbType.Timestamp).Value = logout;
                    c.Parameters.AddWithValue("id", id);
                });
        }

        /// <summary>
        /// DeltaTime is stored as given and is not computed from the two times. A pause from
        /// 10:00:00 to 10:05:00 gets 300 only if the caller passes 300.
        /// </summary>
        public long CreateLogPause(LogPause pausa)
        {
            return (long)Esegui(
                "INSERT INTO LOG_PAUSA (FK_LOG_LOGINOUT, ORA_INIZIO_INATTIVITA, ORA_FINE_INATTIVITA, DELTA_TIME) " +
                "VALUES (@login, @inizio, @fine, @delta) RETURNING ID",
                c =>
                {
                    c.Parameters.AddWithValue("login", pausa.FkLogLoginout);
                    c.Parameters.Add("inizio", NpgsqlDbType.Timestamp).Value = pausa.OraInizioInattivita;
                    c.Parameters.Add("fine", NpgsqlDbType.Timestamp).Value = pausa.OraFineInattivita;
                    c.Parameters.AddWithValue("delta", pausa.DeltaTime);
                });
        }

        /// <summary>
        /// Parameters are bound before Open. The using blocks dispose the command and the
        /// connection even when ExecuteScalar throws. An UPDATE returns no row, so the result here
        /// is null.
        /// </summary>
        private object Esegui(string sql, Action<NpgsqlCommand> parametri)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connStr))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                parametri(cmd);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}

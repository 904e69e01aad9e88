using System;
using System.IO;
using Npgsql;

/// <summary>
/// The PostgreSQL that .ci/run starts (role trascr on 127.0.0.1): makes a part's database anew
/// from its schema file and gives back its connection string.
/// </summary>
static class Pg
{
    const string Server = "Host=127.0.0.1;Username=trascr;Password=trascr;";

    public static string NewDatabase(string name, string schemaFile)
    {
        // The drop ends the database's open connections, so none may stay in a pool.
        NpgsqlConnection.ClearAllPools();
        using (var conn = new NpgsqlConnection(Server + "Database=postgres"))
        {
            conn.Open();
            new NpgsqlCommand("DROP DATABASE IF EXISTS " + name + " WITH (FORCE)", conn).ExecuteNonQuery();
            new NpgsqlCommand("CREATE DATABASE " + name, conn).ExecuteNonQuery();
        }
        string connStr = Server + "Database=" + name;
        using (var conn = new NpgsqlConnection(connStr))
        {
            conn.Open();
            new NpgsqlCommand(File.ReadAllText(schemaFile), conn).ExecuteNonQuery();
        }
        return connStr;
    }
}

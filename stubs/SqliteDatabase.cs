// Stand-in for the SQLite kit's SqliteDatabase (not its code): opens the database in
// Application.persistentDataPath, copied from StreamingAssets on first use, through Microsoft.Data.Sqlite.
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

public class SqliteDatabase
{
    readonly string path, connectionString;

    public SqliteDatabase(string dbName)
    {
        path = Path.Combine(Application.persistentDataPath, dbName);
        if (!File.Exists(path))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.Copy(Path.Combine(Application.streamingAssetsPath, dbName), path);
        }
        connectionString = "Data Source=" + path + ";Pooling=False";
    }

    SqliteCommand Command(SqliteConnection connection, string query)
    {
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = query;
        return command;
    }

    public void ExecuteNonQuery(string query)
    {
        using (SqliteConnection connection = new SqliteConnection(connectionString))
        {
            Command(connection, query).ExecuteNonQuery();
        }
    }

    public DataTable ExecuteQuery(string query)
    {
        DataTable table = new DataTable();
        using (SqliteConnection connection = new SqliteConnection(connectionString))
        using (SqliteDataReader reader = Command(connection, query).ExecuteReader())
        {
            for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(reader.GetName(i));
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                for (int i = 0; i < values.Length; i++) values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                table.AddRow(values);
            }
        }
        return table;
    }
}

/*
 * Supplies a small in-memory table model and a manager that writes and reads rows of WordsTable in
 * WORDCRUSH.sqlite. Query results arrive as a DataTable whose rows are DataRow dictionaries keyed
 * by column name. The getters take the WORD or GROUPING value for an ID and strip spaces and
 * zeros. Each call opens its own SqliteDatabase, so no connection is shared between calls.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

public class DataRow : Dictionary<string,object>
{
	/// <summary>
	/// Hides the dictionary indexer: reading a missing column gives null instead of throwing, and
	/// writing adds or replaces the entry; this holds only when the row is typed as DataRow.
	/// </summary>
	public new object this[string column]
	{
		get
		{
			return this.ContainsKey(column) ? base[column] : null;
		}
		set
		{
			if (this.ContainsKey(column)) {
				base[column] = value;
			} else {
				this.Add(column, value);
			}
		}
	}
}
		
public class DataTable
{
	public DataTable()
	{
		this.Columns = new List<string>();
		this.Rows = new List<DataRow>();
	}
	public List<string> Columns{ get; set; }
	
	public List<DataRow> Rows{ get; set; }
	
	public DataRow this[int row]
	{
		get{
			return (DataRow)this.Rows[row];
		}
	}
	public void AddRow(object[] values)
	{
		// Values map to Columns by position, so the counts must match; two columns with three
		// values throws.
		if (values.Length != this.Columns.Count)
		{
			throw new IndexOutOfRangeException("The number of values in the row must match the number of column");
		}
		var row=new DataRow();
		
		for (int i = 0; i < values.Length; i++)
		{
			row[this.Columns[i]]= values[i];
		}
		this.Rows.Add(row);
	}
}



public class SqliteException : System.Exception
{
	public SqliteException(string message) : base(message)
	{
	}
	
}




public class SqliteManager
{
    public SqliteManager()
    {
    }
    public void SetSqliteString(int id, string word, string grouping)
    {
        SqliteDatabase dbSql = new SqliteDatabase("WORDCRUSH.sqlite");
        // Doubling single quotes keeps the text inside its quoted SQL literal, so O'K is written
        // as 'O''K'.
        string safeWord = (word ?? string.Empty).Replace("'", "''");
        string safeGrouping = (grouping ?? string.Empty).Replace("'", "''");
        string query = "INSERT INTO WordsTable (ID,WORD,GROUPING) VALUES ('" + id + "','" + safeWord + "','" + safeGrouping + "');";
        try
        {
            dbSql.ExecuteNonQuery(query);
            Debug.Log("Row Inseted  " + id);
        }
        catch
        {
            // Any exception is logged as a warning and swallowed, so callers cannot tell that an
            // insert failed.
            Debug.LogWarning("DB ERROR  " + id + " Word = " + word);
        }
    }
    public string GetWordString(int ID)
    {
        Debug.Log("ID is " + ID);
        string A = string.Empty;
        SqliteDatabase dbSql = new SqliteDatabase("WORDCRUSH.sqlite");
        string query = "SELECT *FROM WordsTable WHERE id=" + ID;
        DataTable table = dbSql.ExecuteQuery(query);
        // If several rows match, the last one wins; with no match the result is an empty string.
        foreach (DataRow row in table.Rows)
        {
            A = row["WORD"].ToString();
        }
        // Removes every space and every 0 character, then trims other edge whitespace: "AB 0C"
        // becomes "ABC". A row without a WORD column makes ToString throw, since the indexer
        // returns null.
        A = A.Replace(" ", string.Empty);
        A = A.Replace("0", string.Empty);
        A = A.Trim();
        return A;
    }
    public string GetGroupingString(int ID)
    {
        string A = string.Empty;
        SqliteDatabase dbSql = new SqliteDatabase("WORDCRUSH.sqlite");
        string query = "SELECT *FROM WordsTable WHERE id=" + ID;
        DataTable table = dbSql.ExecuteQuery(query);
        foreach (DataRow row in table.Rows)
        {
            // Same rules as GetWordString, applied to the GROUPING column.
            A = row["GROUPING"].ToString();
        }
        A = A.Replace(" ", string.Empty);
        A = A.Replace("0", string.Empty);
        A = A.Trim();

        return A;
    }
}

/*
 * Reads the word and grouping stored under ID CurrentLevel+1, uppercases both and keeps them in
 * static fields for other code.
 */
using UnityEngine;

public class DownloadSQL {
	int less_length;
	SqliteManager sqlManager = new SqliteManager();
	public static string WordOfGame=string.Empty;
	public static string GroupingOfGame=string.Empty;
	public static string aldelin=string.Empty;
	public void DownloadFromSQL()
	{
        WordOfGame= sqlManager.GetWordString(StringValues.CurrentLevel+1).ToUpper();
        GroupingOfGame= sqlManager.GetGroupingString(StringValues.CurrentLevel+1).ToUpper ();
	}

}

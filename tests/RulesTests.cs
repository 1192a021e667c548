/*
 * Checks rules straight on the game's classes, with no scene started: table rows, saved progress,
 * the ad and coin settings, and level storage. The last test reads every row of the bundled word
 * database. It checks each row's words and letters and the grid side declared for the row's pack.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that need no scene, and the level database.</summary>
public class RulesTests : GameTest
{
    [Fact]
    public void DataTableRowsMatchTheColumns()
    {
        DataTable table = new DataTable();
        table.Columns.Add("ID");
        table.Columns.Add("WORD");
        // A row must have one value per column, so a one-value array throws.
        Assert.Throws<IndexOutOfRangeException>(() => table.AddRow(new object[] { 1 }));
        table.AddRow(new object[] { 1, "CAT" });
        DataRow row = table[0];
        // Reading an unknown column gives null, and writing one stores a value that reads back.
        Assert.Null(row["GROUPING"]);
        row["GROUPING"] = "TAC";
        row["WORD"] = "ACT";
        Assert.Equal("TAC", row["GROUPING"]);
        Assert.Equal("ACT", row["WORD"]);
    }

    [Fact]
    public void SaveDataKeepsTheSummaryFieldsOnly()
    {
        // Loading with nothing saved starts at level 1 and pack 1.
        StringValues.LoadData();
        Assert.Equal(1, StringValues.LevelUnlocked);
        Assert.Equal(1, StringValues.LevelPackUnlocked);
        StringValues.FBShareDone = StringValues.RateAppDone = StringValues.TwitterShareDone = StringValues.RemoveAds = 1;
        StringValues.Score = 120;
        StringValues.LevelUnlocked = 15;
        StringValues.LevelPackUnlocked = 2;
        StringValues.SaveData();
        // Every field is reset before reloading, so the asserted values can only come from what
        // SaveData wrote.
        StringValues.FBShareDone = StringValues.RateAppDone = StringValues.TwitterShareDone = StringValues.RemoveAds = 0;
        StringValues.Score = StringValues.LevelUnlocked = StringValues.LevelPackUnlocked = StringValues.CurrentLevel = 0;
        StringValues.LoadData();
        Assert.Equal(new[] { 1, 1, 1, 1, 120, 15, 2, 0 }, new[] { StringValues.FBShareDone, StringValues.RateAppDone,
            StringValues.TwitterShareDone, StringValues.RemoveAds, StringValues.Score, StringValues.LevelUnlocked,
            StringValues.LevelPackUnlocked, StringValues.CurrentLevel });
    }

    [Fact]
    public void RemoveAdsDefaultFollowsIsAdsOn()
    {
        // RemoveAds reads 0 while isAdsOn is true. With ads off it reads 1 until 0 is set
        // explicitly.
        Assert.Equal(0, GlobalValues.RemoveAds);
        GlobalValues.isAdsOn = false;
        // isAdsOn is static, so the finally block sets it back for later tests even if an
        // assertion fails.
        try
        {
            Assert.Equal(1, GlobalValues.RemoveAds);
            GlobalValues.RemoveAds = 0;
            Assert.Equal(0, GlobalValues.RemoveAds);
        }
        finally { GlobalValues.isAdsOn = true; }
    }

    [Fact]
    public void CoinsAreSaved()
    {
        // A second CoinsManager sees the first one's total, so coin changes are saved, e.g. start
        // + 10 - 3 = start + 7.
        CoinsManager coins = new GameObject("coins").AddComponent<CoinsManager>();
        int start = coins.GetCoins();
        coins.AddCoins(10);
        coins.ConsumeCoins(3);
        Assert.Equal(start + 7, new GameObject("again").AddComponent<CoinsManager>().TotalHintRemain);
    }

    [Fact]
    public void AddedLevelIsReadBack()
    {
        SqliteManager sql = new SqliteManager();
        // Spaces and zeros are stripped from the stored strings, so "C0AT, DOG" reads back as
        // "CAT,DOG". An ID that was never added reads back as empty strings.
        sql.SetSqliteString(1000, "C0AT, DOG", "TA C0GOD");
        Assert.Equal("CAT,DOG", sql.GetWordString(1000));
        Assert.Equal("TACGOD", sql.GetGroupingString(1000));
        Assert.Equal("", sql.GetWordString(2000));
        Assert.Equal("", sql.GetGroupingString(2000));
    }

    [Fact]
    public void LevelZeroIsTheFirstRow()
    {
        // Index 0 loads the database's first row, the GEM level.
        StringValues.CurrentLevel = 0;
        new DownloadSQL().DownloadFromSQL();
        Assert.Equal("GEM", DownloadSQL.WordOfGame);
        Assert.Equal("EMG", DownloadSQL.GroupingOfGame);
    }

    [Fact]
    public void EveryLevelHoldsItsAnswersLettersAndFitsItsGrid()
    {
        // gridSize is private, so it is read by reflection. Character 5 of each entry is the grid
        // side, as in "Size 2x2".
        string[] gridSize = (string[])typeof(LevelPackSelectScript).GetField("gridSize", System.Reflection.BindingFlags.Instance
            | System.Reflection.BindingFlags.NonPublic).GetValue(new LevelPackSelectScript());
        DataTable table = new SqliteDatabase("WORDCRUSH.sqlite").ExecuteQuery("SELECT * FROM WordsTable ORDER BY ID");
        // The IDs run from 1 to 460 with no gaps.
        Assert.Equal(Enumerable.Range(1, 460), table.Rows.Select(r => Convert.ToInt32(r["ID"])));
        foreach (DataRow row in table.Rows)
        {
            string word = (string)row["WORD"], grouping = (string)row["GROUPING"];
            Assert.Matches("^[A-Z]+(,[A-Z]+)*$", word);
            // The grouping must hold exactly the answer letters, without the commas, in any order.
            Assert.Equal(word.Replace(",", "").OrderBy(c => c), grouping.OrderBy(c => c));
            int level = Convert.ToInt32(row["ID"]) - 1;
            // LevelPackCheck holds each pack's end index; the first end above the zero-based level
            // gives the pack.
            int pack = Array.FindIndex(LevelPackSelectScript.LevelPackCheck, end => level < end);
            int side = gridSize[pack][5] - '0';
            // The letters must need exactly that side, e.g. side 3 allows 5 to 9 letters: more
            // than 2x2 and at most 3x3.
            Assert.InRange(grouping.Length, (side - 1) * (side - 1) + 1, side * side);
        }
    }
}

/*
 * Drives the game through its scenes with xUnit tests built on the GameTest helpers. Each test
 * clicks named objects, then checks the active scene, static game state and the text of objects it
 * finds. Saved progress is written to PlayerPrefs before Program.Start, so the scenes read it when
 * they load. Grid() and Answers() return the letter grid and the answer slots as strings. The
 * expected values show that a dot marks a padding cell and an asterisk an unsolved letter. Where
 * touch timing matters, the engine is stepped one frame or one second at a time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 5-10: the pack list, the level list, and playing a level.</summary>
public class LevelTests : GameTest
{
    [Fact]
    public void PackListFadesLockedPacksAndIgnoresThem()
    {
        Program.Start();
        Click("PlayGame");
        // Pack 2's tile holds its title, its grid size and a number, in child order. Tile 23
        // exists, and with default progress only pack 1 is unfaded.
        Assert.Equal(new[] { "PUPPY", "Size 2x2", "80" }, Find("2").GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.NotNull(Find("23"));
        Assert.False(Faded("1"));
        Assert.True(Faded("2"));
        // Clicking a faded pack is ignored, so the scene stays on the pack list until BackScene
        // returns home.
        Click("2");
        Assert.Equal("SelectLevelPack", Scene());
        Click("BackScene");
        Assert.Equal("HomeScene", Scene());
    }

    [Theory]
    [InlineData(1, 0, 10, 4, "Cat")]
    [InlineData(3, 20, 20, 9, "Panda")]
    [InlineData(16, 280, 20, 80, "Grapes")]
    public void UnlockedPackOpensItsLevels(int pack, int start, int levels, int points, string title)
    {
        // Unlocking all 23 packs lets any pack be opened, so each row can check its pack's level
        // offset, level count, points and title.
        PlayerPrefs.SetInt("LevelPackUnlocked", 23);
        Program.Start();
        Click("PlayGame");
        Click(pack + "");
        Assert.Equal("SubLevelPack", Scene());
        Assert.Equal(start, LevelPackSelectScript.DatabaseStartIndex);
        Assert.Equal(levels, StringValues.LevelsInCurrentlevelPack);
        Assert.Equal(points, LevelPackSelectScript.AddPoint);
        Assert.Equal(title.ToUpper(), Text("LvPackTitle"));
        // Level ends at the pack's end index, e.g. pack 3: 20 + 20 = 40.
        Assert.Equal(start + levels, LevelInGridProperties.Level);
    }

    [Theory]
    [InlineData(9, 1)]
    [InlineData(10, 2)]
    [InlineData(19, 2)]
    [InlineData(20, 3)]
    [InlineData(459, 23)]
    [InlineData(460, 7)]
    public void PackUnlockFollowsTheLevelIndex(int level, int packs)
    {
        // Starting from 7 shows that levels 9 to 459 overwrite the pack count (9 gives 1, 20 gives
        // 3), while 460 leaves the 7 in place.
        StringValues.LevelPackUnlocked = 7;
        // The check is a private instance method, so it is called through reflection on a fresh
        // object.
        typeof(GameVerticalArragnge).GetMethod("LevelPackunlockCheck", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(new GameVerticalArragnge(), new object[] { level });
        Assert.Equal(packs, StringValues.LevelPackUnlocked);
    }

    [Fact]
    public void LevelListStartsUnlockedLevelsOnly()
    {
        // With three levels unlocked, tiles 1 to 3 can be played, and tile 4 is faded and ignored.
        PlayerPrefs.SetInt("LevelUnlocked", 3);
        Program.Start();
        Click("PlayGame");
        Click("1");
        // Level tiles are named by their number and labelled "Level N".
        Assert.Equal("Level 10", Find("10").GetComponentInChildren<Text>().text);
        Assert.False(Faded("3"));
        Assert.True(Faded("4"));
        Click("4");
        Assert.Equal("SubLevelPack", Scene());
        Click("GoBack");
        Assert.Equal("SelectLevelPack", Scene());
        Click("1");
        Click("3");
        Assert.Equal("GameScene", Scene());
        // Tile 3 sets CurrentLevel to 2, so the stored level index counts from zero.
        Assert.Equal(2, StringValues.CurrentLevel);
    }

    [Fact]
    public void LevelStartsWithItsLettersAndAnswers()
    {
        // Unlocking pack 3 and level 21 lets Play open the first level of the Panda pack.
        PlayerPrefs.SetInt("LevelUnlocked", 21);
        PlayerPrefs.SetInt("LevelPackUnlocked", 3);
        Program.Start();
        Play(3, 1);
        Assert.Equal("..YCNUBOS", Grid());
        // Two letter buttons are inactive, one for each leading padding dot in the grid.
        Assert.Equal(2, Find("Vertical").GetComponentsInChildren<ButtonClick>(true).Count(b => !b.gameObject.activeSelf));
        Assert.Equal("****,***", Answers());
        Assert.Equal("Panda - 21", Text("LevelPackName"));
        Assert.Equal("5", Text("HintsRemaining"));
    }

    [Theory]
    [InlineData("CAT", "TAC", 2, ".TAC")]
    [InlineData("CAT,DOGS", "TACDOGS", 3, "..TACDOGS")]
    [InlineData("GEMS", "SGEM", 2, "SGEM")]
    public void LettersArePaddedToASquare(string word, string grouping, int rows, string grid)
    {
        // The letters are padded with leading dots up to the next square. For example, CAT,DOGS
        // has 7 letters, needs a 3x3 grid and so gets two dots.
        PlayOwnLevel(word, grouping);
        Assert.Equal(rows, Find("Vertical").transform.childCount);
        Assert.Equal(grid, Grid());
    }

    [Fact]
    public void RightWordIsRevealedAndAWrongOneResets()
    {
        Program.Start();
        Play(1, 1);
        // Pressing G and moving the touch over five frames shows the letter in the readout and
        // dims the header.
        Find("Vertical").GetComponentsInChildren<ButtonClick>().First(b => b.GetComponentInChildren<Text>().text == "G")
            .GetComponent<Button>().onClick.Invoke();
        for (int i = 0; i < 5; i++)
        {
            Input.SetTouch(TouchPhase.Moved);
            Engine.Frame();
        }
        Assert.Equal("G", Text("ReadLeter"));
        Assert.True(Find("TopHeader").GetComponent<CanvasGroup>().alpha < 1);
        // Ending the touch on the one-letter word plays the wrong sound, clears the readout and
        // leaves the grid unchanged.
        Input.SetTouch(TouchPhase.Ended);
        Engine.Run(1);
        Assert.True(Printed("sound: wrong"));
        Assert.Equal("", Text("ReadLeter"));
        Assert.Equal(".EMG", Grid());
        // A right word fills its slots and takes its letters off the grid, so only the padding dot
        // is left.
        Swipe("GEM");
        Assert.True(Printed("sound: word ok"));
        Assert.Equal("GEM", Answers());
        Assert.Equal(".", Grid());
    }

    [Fact]
    public void AnagramAnswersFillBothSlots()
    {
        // ANT and TAN use the same letters. The second ANT swipe changes nothing, and the points
        // panel appears only after both slots are filled.
        PlayOwnLevel("ANT,TAN", "NATTAN");
        Swipe("ANT");
        Swipe("ANT");
        Assert.Equal("ANT,***", Answers());
        Assert.Null(Find("AddPointPanel"));
        Swipe("TAN");
        Assert.Equal("ANT,TAN", Answers());
        Assert.NotNull(Find("AddPointPanel"));
    }

    [Fact]
    public void HintsSkipSolvedAnswersAndStopAtZero()
    {
        // Hints are paid from coins. One hint takes the count from 5 to 4 and fills a letter of
        // the unsolved answer, not of the solved AT.
        PlayOwnLevel("AT,GO", "TAOG");
        Swipe("AT");
        Click("GetHint");
        Assert.Equal("AT,G*", Answers());
        Assert.Equal("4", Text("HintsRemaining"));
        // After the remaining 4 coins are consumed, a hint fills nothing, and GoToStore swaps the
        // hint panel for the store.
        CoinsManager.This.ConsumeCoins(4);
        Click("GetHint");
        Assert.Equal("AT,G*", Answers());
        Click("GoToStore");
        Assert.Null(Find("HintPanel"));
        Assert.NotNull(Find("StorePanel"));
    }

    [Fact]
    public void LastLevelOfAPackUnlocksTheNextPack()
    {
        // Level 10 is the last level of pack 1. Solving it adds the pack's 4 points, while the
        // leaderboard is sent a score of 0.
        PlayerPrefs.SetInt("LevelUnlocked", 10);
        Program.Start();
        Play(1, 10);
        Swipe("SEND");
        Assert.True(Printed("Leaderboard: score 0"));
        Assert.Equal("4", Text("Score"));
        Assert.Equal("+4\nPOINT", Text("Status"));
        // The next-level button returns to the pack list, saves pack 2 as unlocked and shows an
        // interstitial.
        Click("LoadNextLevel");
        Assert.Equal("SelectLevelPack", Scene());
        Assert.Equal(2, PlayerPrefs.GetInt("LevelPackUnlocked", 0));
        Assert.True(Printed("Ad: interstitial shown"));
        Assert.False(Faded("2"));
    }

    [Fact]
    public void ReplayedLevelIsAlreadyCompleted()
    {
        // With five levels unlocked, level 1 is a replay, so solving it shows "Already Completed"
        // and adds no score.
        PlayerPrefs.SetInt("LevelUnlocked", 5);
        Program.Start();
        Play(1, 1);
        Swipe("GEM");
        Assert.Equal("Already Completed", Text("Status"));
        Assert.Equal("0", Text("Score"));
        // Restarting the level clears its answers back to asterisks.
        Click("RestartCurrentLevel");
        Assert.Equal("***", Answers());
        Swipe("GEM");
        Click("LoadNextLevel");
        Assert.Equal("Cat - 2", Text("LevelPackName"));
        Swipe("VAIN");
        Click("Back");
        Assert.Equal("SubLevelPack", Scene());
        // Solving and leaving a replayed level keeps LevelUnlocked at 5.
        Assert.Equal(5, StringValues.LevelUnlocked);
    }
}

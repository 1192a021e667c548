using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh persistentDataPath (new PlayerPrefs, a new copy of the level database) and
/// drives the game as the console player does.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "wordpuzzle-tests", Guid.NewGuid().ToString("N"));
        GameHome.ad_load = true;
        Billing.AnswerPaidForTest(false);
        GoogleMobileAdsDemoScript.rewardedVideoLoaded = true;
        GoogleMobileAdsDemoScript.rewardedVideoFailsToShow = false;
        StringValues.SoundEnable = true;
        StringValues.Language = 1;
    }

    protected static void Click(string name)
    {
        Assert.True(Program.Click(name), "no button " + name);
        Engine.Run(Program.Settle);
    }

    protected static void Swipe(string letters)
    {
        Program.Swipe(letters);
        Engine.Run(Program.Settle);
    }

    protected static void Back()
    {
        Input.PressKey(KeyCode.Escape);
        Engine.Run(Program.Settle);
    }

    protected static void Play(int pack, int level)
    {
        Click("PlayGame");
        Click(pack + "");
        Click(level + "");
    }

    /// <summary>Overrides level 0's row (the last matching row wins) and opens that level.</summary>
    protected static void PlayOwnLevel(string word, string grouping)
    {
        Program.Start();
        new SqliteManager().SetSqliteString(1, word, grouping);
        Play(1, 1);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    protected static string Scene() { return Application.loadedLevelName; }
    protected static bool Printed(string part) { return Engine.Output.Any(line => line.Contains(part)); }
    protected static bool Faded(string button) { return Find(button).GetComponentsInChildren<Image>().Single(i => i.name == "Fad").enabled; }

    protected static string Answers()
    {
        return string.Join(",", Find("FooterAnsGrid").GetComponentsInChildren<Text>().Select(t => t.text));
    }

    /// <summary>The letters in grid order, "." for a blank or hidden cell.</summary>
    protected static string Grid()
    {
        return string.Concat(Find("Vertical").GetComponentsInChildren<ButtonClick>(true)
            .Select(b => b.gameObject.activeInHierarchy && b.GetComponentInChildren<Text>().text != "" ? b.GetComponentInChildren<Text>().text : "."));
    }
}

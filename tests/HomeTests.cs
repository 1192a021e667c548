/*
 * Drives the home and settings screens as a player would: it clicks named buttons, presses Back
 * and answers the rating dialog through Program. It then checks the shown texts, button alphas and
 * sprites, PlayerPrefs values and the lines the engine printed. Saved progress is seeded into
 * PlayerPrefs before Program.Start, so the first home build reads it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1-4: the home screen, the rate-us prompt, the home links and the settings.</summary>
public class HomeTests : GameTest
{
    [Fact]
    public void HomeShowsSavedProgress()
    {
        PlayerPrefs.SetInt("Score", 120);
        PlayerPrefs.SetInt("RateAppDone", 1);
        Program.Start();
        Assert.Equal("120", Text("Score"));
        Assert.Equal("5", Text("TotalHintRemain"));
        // With RateAppDone already set, the rate button is expected at half alpha while share
        // stays fully visible.
        Assert.Equal(0.5f, Find("RateUs").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1f, Find("clickedShare").GetComponent<CanvasGroup>().alpha);
        // A round trip through Settings rebuilds the home scene; the kept roots must still appear
        // once each, not once per load.
        Click("Settings");
        Click("BackToHome");
        Assert.Single(Engine.Roots(), r => r.name == "coinsManager(Clone)");
        Assert.Single(Engine.Roots(), r => r.name == "ads_prefab(Clone)");
    }

    [Fact]
    public void EighthPlayAsksForARatingUntilRated()
    {
        Program.Start();
        // Plays one to seven return with BackScene; the eighth PlayGame is expected to stay on
        // HomeScene, where the rating prompt waits.
        for (int play = 1; play <= 8; play++)
        {
            Click("PlayGame");
            if (play < 8) Click("BackScene");
        }
        Assert.Equal("HomeScene", Scene());
        Program.Dialog("rated");
        Assert.True(Printed("OpenURL: https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier));
        // After the rated answer, eight more plays must all reach the pack screen, so the prompt
        // never comes back.
        for (int play = 1; play <= 8; play++)
        {
            Click("PlayGame");
            Assert.Equal("SelectLevelPack", Scene());
            Click("BackScene");
        }
    }

    [Theory]
    [InlineData("remind")]
    [InlineData("declined")]
    public void RemindOrDeclineStartsTheCountAgain(string answer)
    {
        // Seeding the counter at 7 makes the next PlayGame the eighth, which opens the popup; the
        // -1 default below tells a missing key from a reset to 0.
        PlayerPrefs.SetInt("rateCounter", 7);
        Program.Start();
        Click("PlayGame");
        Assert.NotNull(AndroidRateUsPopUp.Open);
        Program.Dialog(answer);
        Assert.Equal(0, PlayerPrefs.GetInt("rateCounter", -1));
        Click("PlayGame");
        Assert.Equal("SelectLevelPack", Scene());
    }

    [Fact]
    public void HomeLinksAndPanels()
    {
        Program.Start();
        // Sharing twice is expected to raise hints from the starting 5 to 10, print two share
        // lines and dim the share button.
        Click("clickedShare");
        Click("clickedShare");
        Assert.Equal("10", Text("TotalHintRemain"));
        Assert.Equal(0.5f, Find("clickedShare").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(2, Engine.Output.Count(line => line.StartsWith("Share: I have got 0 Points")));
        Click("RateUs");
        Click("FBLike");
        Assert.True(Printed("OpenURL: https://play.google.com/store/apps/details?id="));
        Assert.True(Printed("OpenURL: https://www.facebook.com/"));
        Click("GetMoreHint");
        Click("hideStore");
        Assert.Null(Find("HintsPanel"));
        Click("OpenStore");
        // The first Back only closes the open hints panel; the second, on the bare home screen,
        // sends the app to the background.
        Back();
        Assert.Null(Find("HintsPanel"));
        Back();
        Assert.True(Printed("moveTaskToBack(True)"));
        Click("StoreClick");
        Click("CloseStore");
        Assert.Null(Find("StorePanel"));
    }

    [Fact]
    public void SettingsScreen()
    {
        PlayerPrefs.SetInt("Score", 77);
        Program.Start();
        Click("Settings");
        Click("GameSound");
        Assert.Equal("SoundOff", Find("GameSound").GetComponent<Image>().sprite.name);
        // Output is cleared so the empty check sees only the wrong-answer sound, which sound off
        // must silence.
        Engine.Output.Clear();
        new PlaySound().PlayWrongSound(new AudioClip { name = "wrong" }, Vector3.zero);
        Assert.Empty(Engine.Output);
        Click("GameSound");
        Assert.Equal("SoundOn", Find("GameSound").GetComponent<Image>().sprite.name);

        Click("SelectGameLanguage");
        // Submitting without a choice keeps language 1.
        Click("SubmitSelectedLanguage");
        Assert.Equal(1, StringValues.Language);
        Click("SelectGameLanguage");
        Click("Language3");
        // The chosen entry's text gets a red channel of 1 and the others 0.
        Assert.Equal(1f, Find("Language3").GetComponent<Text>().color.r);
        Assert.Equal(0f, Find("Language1").GetComponent<Text>().color.r);
        Click("SubmitSelectedLanguage");
        Assert.Equal("Français", Text("LanguageSelected"));
        Assert.Null(Find("LanguagePanelMain"));
        Assert.Equal(3, StringValues.Language);

        Click("HowToPlay");
        Click("CloseHelp");
        Assert.Null(Find("HowToPlayPanel"));
        Click("RateUS");
        Assert.True(Printed("OpenURL: https://itunes.apple.com/"));
        Click("SynchronizeProgress");
        Assert.Equal(77, GameCenter.lastScore);
        Click("BackToHome");
        Assert.Equal("HomeScene", Scene());
        Click("Settings");
        Back();
        Assert.Equal("HomeScene", Scene());
    }
}

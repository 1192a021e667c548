// Stand-in for the game's Unity scenes and prefabs (not in the repository): builds scenes 0-4 in
// code with the objects, names and inspector values that the scripts need, and blank art. Every
// button is named after the handler it calls.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] Names = { "HomeScene", "Settings", "SelectLevelPack", "SubLevelPack", "GameScene" };

    public static void Register()
    {
        Engine.RegisterScene(0, Names[0], Home);
        Engine.RegisterScene(1, Names[1], Settings);
        Engine.RegisterScene(2, Names[2], LevelPacks);
        Engine.RegisterScene(3, Names[3], Levels);
        Engine.RegisterScene(4, Names[4], Game);
        // These are registered in code under their names; Unity would load them from the project's
        // Resources folders, so here only the names registered below can be found.
        Resources.Add("HorizentleIngame", Engine.Prefab("HorizentleIngame", () =>
        {
            GameObject row = new GameObject("HorizentleIngame");
            row.AddComponent<HorizontalLayoutGroup>();
            row.AddComponent<GameHorizentleGridArrange>();
            return row;
        }));
        Resources.Add("ButtonInGame", Engine.Prefab("ButtonInGame", LetterButton));
        Resources.Add("Answer", Engine.Prefab("Answer", () =>
        {
            GameObject answer = new GameObject("Answer");
            answer.AddComponent<Text>();
            return answer;
        }));
        Resources.Add("LevelPackIcons", Blanks(23));
        Resources.Add("LevelLogos", Blanks(23));
    }

    static Sprite[] Blanks(int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = "blank" };
        return sprites;
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Btn(string name, GameObject parent, Action onClick)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    /// <summary>Sets a private [SerializeField] field, as the inspector does.</summary>
    static void Set(object target, string field, object value)
    {
        // Unity stores an inspector value in the scene and has it set before Awake; here
        // reflection writes the field while the scene is being built, and that is also before
        // Awake, because the engine wakes the new objects only after the build.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject AdsPanel(GameObject parent)
    {
        GameObject panel = Obj("AdsPanel", parent);
        panel.AddComponent<UIArrangeByAds>().anim = panel.AddComponent<Animator>();
        return panel;
    }

    static void Home()
    {
        GameObject canvas = Obj("HomeCanvas", null);
        GameHome home = Obj("GameHome", canvas).AddComponent<GameHome>();
        home.Score = Label("Score", canvas);
        Label("TotalHintRemain", canvas);
        Btn("PlayGame", canvas, home.PlayGame);
        Btn("Settings", canvas, home.Settings);
        Btn("GetMoreHint", canvas, home.GetMoreHint);
        Btn("OpenStore", canvas, home.OpenStore);
        Btn("StoreClick", canvas, home.StoreClick);
        Set(home, "FBShareCanvas", Btn("clickedShare", canvas, home.clickedShare).AddComponent<CanvasGroup>());
        Set(home, "RateUsCanvas", Btn("RateUs", canvas, home.RateUs).AddComponent<CanvasGroup>());
        Set(home, "TwitterShareCanvas", Btn("FBLike", canvas, home.FBLike).AddComponent<CanvasGroup>());
        Btn("fb", canvas, home.fb);
        Btn("rate", canvas, home.rate);
        home.panel = Obj("Warning", canvas).AddComponent<CanvasGroup>();
        home.panel.alpha = 0;
        home.texture = new Texture2D { name = "ShareImage" };

        GameObject hints = Obj("HintsPanel", canvas);
        Label("HintsMessage", hints, "Get more hints in the store");
        Btn("hideStore", hints, home.hideStore);
        Btn("Ok", hints, () => home.Ok(hints));
        hints.SetActive(false);
        home.hintsPanel = hints;
        home.StorePanel = Store(canvas, false);

        // Engine.Prefab keeps a factory, so each Instantiate builds a fresh object from this code
        // instead of copying a stored prefab; changes made to this prefab object are not carried
        // into its clones.
        home.coinsManager = Engine.Prefab("coinsManager", () =>
        {
            GameObject go = new GameObject("coinsManager");
            go.AddComponent<CoinsManager>();
            return go;
        });
        home.ads_prefab = Engine.Prefab("ads_prefab", () =>
        {
            GameObject go = new GameObject("ads_prefab");
            go.AddComponent<Ads_Script>();
            return go;
        });
    }

    /// <summary>The store panel of the home and game scenes, inactive until opened.</summary>
    static GameObject Store(GameObject parent, bool inGame)
    {
        GameObject panel = Obj("StorePanel", parent);
        StoreScript store = panel.AddComponent<StoreScript>();
        StoreButtonsClick buttons = panel.AddComponent<StoreButtonsClick>();
        store.texture = new Texture2D { name = "ShareImage" };
        Btn("WatchVideo", panel, buttons.WatchVideo);
        Set(store, "FBShareCanvas", Btn("FBShareApplication", panel, store.FBShareApplication).AddComponent<CanvasGroup>());
        Set(store, "TwitterShareCanvas", Btn("Share", panel, store.Share).AddComponent<CanvasGroup>());
        Set(store, "RateUsCanvas", Btn("StoreRateUs", panel, store.RateUs).AddComponent<CanvasGroup>());
        Btn("TwitterShare", panel, store.TwitterShare);
        Btn("StoreClickedShare", panel, store.clickedShare);
        Btn("Hints_10_Pack", panel, buttons.Hints_10_Pack_Click);
        Btn("Hints_25_Pack", panel, buttons.Hints_25_Pack_Click);
        Btn("Hints_45_Pack", panel, buttons.Hints_45_Pack_Click);
        Btn("ShowAdsPannel", panel, buttons.ShowAdsPannel);
        if (inGame) Btn("HideStorePannel", panel, buttons.HideStorePannel);
        else Btn("CloseStore", panel, () => store.GoBack(panel));

        GameObject removeAds = Obj("RemoveAdsPanel", panel);
        Btn("RemoveAds", removeAds, buttons.RemoveAds_Click);
        Btn("Restore", removeAds, buttons.Restore_Transactions_Click);
        Btn("HideAdsPannel", removeAds, buttons.HideAdsPannel);
        removeAds.SetActive(false);
        buttons.removeadspannel = removeAds;
        panel.SetActive(false);
        return panel;
    }

    static void Settings()
    {
        GameObject canvas = Obj("SettingsCanvas", null);
        GameSettings settings = Obj("GameSettings", canvas).AddComponent<GameSettings>();
        settings.SoundBtnImage = Btn("GameSound", canvas, settings.GameSound).AddComponent<Image>();
        settings.SoundSprite = new[] { new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" } };
        Label("LanguageSelected", canvas);
        Btn("SelectGameLanguage", canvas, settings.SelectGameLanguage);
        Btn("HowToPlay", canvas, settings.HowToPlay);
        Btn("RateUS", canvas, settings.RateUS);
        Btn("MoreApps", canvas, settings.MoreApps);
        Btn("SynchronizeProgress", canvas, settings.SynchronizeProgress);
        Btn("BackToHome", canvas, settings.BackToHome);

        GameObject help = Obj("HowToPlayPanel", canvas);
        Label("HowToPlayText", help, "Swipe letters to spell the answers. A hint shows one more letter.");
        Btn("CloseHelp", help, settings.CloseHelp);

        GameObject languages = Obj("LanguagePanelMain", canvas);
        string[] names = (string[])settings.GetType().GetField("Language", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(settings);
        settings.LanguageSelectColor = new Text[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            int select = i;
            GameObject language = Btn("Language" + i, languages, () => settings.LanguagePanelSelectLanguage(select));
            settings.LanguageSelectColor[i] = language.AddComponent<Text>();
            settings.LanguageSelectColor[i].text = names[i];
        }
        Btn("SubmitSelectedLanguage", languages, settings.SubmitSelectedLanguage);
    }

    static void LevelPacks()
    {
        GameObject canvas = Obj("LevelPackCanvas", null);
        GameObject grid = Obj("LevelPackGrid", canvas);
        GridLayoutGroup layout = grid.AddComponent<GridLayoutGroup>();
        layout.cellSize = new Vector2(315, 315);
        layout.padding = new RectOffset { top = 30, bottom = 30 };
        grid.AddComponent<GridOffsetsControll>();
        LevelPackSelectScript select = grid.AddComponent<LevelPackSelectScript>();
        select.texture = new Texture2D { name = "LevelPackIcons" };
        select.levelpackprefab = Engine.Prefab("LevelPack", () =>
        {
            GameObject pack = new GameObject("LevelPack");
            pack.AddComponent<Image>();
            pack.AddComponent<Button>();
            Label("Title", pack);
            Label("SIZE", pack);
            Label("Point", pack);
            Obj("Icon", pack).AddComponent<Image>();
            Obj("Fad", pack).AddComponent<Image>();
            return pack;
        });
        Btn("BackScene", canvas, select.BackScene);
        AdsPanel(canvas);
    }

    static void Levels()
    {
        GameObject canvas = Obj("SubLevelCanvas", null);
        Text title = Label("LvPackTitle", canvas);
        LvPackGridArrangement levels = Obj("LevelGrid", canvas).AddComponent<LvPackGridArrangement>();
        levels.LvPackTitle = title;
        levels.texture = new Texture2D { name = "LevelLogos" };
        levels.sublevelPrefab = Engine.Prefab("SubLevel", () =>
        {
            GameObject level = new GameObject("SubLevel");
            level.AddComponent<Image>();
            level.AddComponent<Button>();
            level.AddComponent<LevelInGridProperties>();
            Obj("Logo", level).AddComponent<Image>();
            Label("Title", level);
            Obj("Fad", level).AddComponent<Image>();
            return level;
        });
        Btn("GoBack", canvas, levels.GoBack);
        AdsPanel(canvas);
    }

    static GameObject LetterButton()
    {
        GameObject go = new GameObject("ButtonInGame");
        go.tag = "UnClicked";
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        ButtonClick click = go.AddComponent<ButtonClick>();
        go.AddComponent<ButtonAnimationManager>();
        go.AddComponent<Animator>();
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<CanvasGroup>();
        Obj("Middle", go).AddComponent<Image>();
        Label("Letter", go);
        click.inActiveColor = click.inActiveTextColor = new Color(1, 1, 1, 1);
        click.activeColor = click.activeTextColor = new Color(1, 0.8f, 0, 1);
        button.onClick.AddListener(click.ClickListener);
        return go;
    }

    static void Game()
    {
        GameObject canvas = Obj("GameCanvas", null);
        GameCanvas gameCanvas = canvas.AddComponent<GameCanvas>();
        GameObject header = Obj("TopHeader", canvas);
        header.AddComponent<CanvasGroup>();
        Animator headerAnimator = header.AddComponent<Animator>();
        gameCanvas.TopHeader = header;
        Set(gameCanvas, "LevelPackName", Label("LevelPackName", header));
        Text hintsRemaining = Label("HintsRemaining", header);
        Set(gameCanvas, "ReadLeter", Label("ReadLeter", canvas));

        GameObject buttonsGroup = Obj("ButtonsGropPanel", canvas);
        buttonsGroup.AddComponent<Animator>();
        GameObject vertical = Obj("Vertical", buttonsGroup);
        vertical.AddComponent<VerticalLayoutGroup>();
        GameVerticalArragnge grid = vertical.AddComponent<GameVerticalArragnge>();
        FooterAnsGrid footer = Obj("FooterAnsGrid", canvas).AddComponent<FooterAnsGrid>();

        StringComparison comparison = Obj("StringComparison", canvas).AddComponent<StringComparison>();
        comparison.HintRemainText = hintsRemaining;
        comparison.AnsGridParrent = footer.gameObject;
        comparison.HeaderPanel = header;
        comparison.ButtonsGropPanel = buttonsGroup;
        comparison.SwapeSound = new[] { new AudioClip { name = "swipe" } };
        comparison.WinSound = new[] { new AudioClip { name = "win" } };
        comparison.WordOkSound = new AudioClip { name = "word ok" };
        comparison.WrongSound = new AudioClip { name = "wrong" };
        Btn("GetHint", header, comparison.GetHint);
        Btn("GoBack", header, gameCanvas.GoBack);

        GameObject hintPanel = Obj("HintPanel", canvas);
        Label("HintPanelMessage", hintPanel, "No hints left");
        Btn("GoToStore", hintPanel, comparison.GoToStore);
        Btn("CloseHintPanel", hintPanel, comparison.CloseHintPanel);
        comparison.HintPanel = hintPanel;
        Set(comparison, "storecanvas", Store(canvas, true));

        GameObject pointsPanel = Obj("AddPointPanel", canvas);
        AddPoint points = pointsPanel.AddComponent<AddPoint>();
        points.AddPointPanel = pointsPanel;
        Label("Score", pointsPanel);
        Label("Status", pointsPanel);
        Btn("LoadNextLevel", pointsPanel, grid.LoadNextLevel);
        Btn("RestartCurrentLevel", pointsPanel, footer.RestartCurrentLevel);
        Btn("Back", pointsPanel, gameCanvas.GoBack);
        pointsPanel.SetActive(false);

        // Clip-end events of the header's clips: the intro, and the level-complete clip.
        headerAnimator.OnClipEnd(0, 1f, comparison.EnableString);
        headerAnimator.OnClipEnd(1, 1f, points.PointPanelEnable);
        headerAnimator.OnClipEnd(1, 1f, points.UpdatePoint);
        AdsPanel(canvas);
    }
}

/*
 * Runs the settings screen. Awake highlights the saved language, using StringValues.Language as an
 * index into both the Language names and the LanguageSelectColor texts. It also hides the help and
 * language panels and picks the sound sprite. Picking an entry in the language panel only stores
 * it in LanguageSelected and recolours the list. StringValues.Language changes only when
 * SubmitSelectedLanguage runs, so closing the panel through CloseHelp discards the pick. The sound
 * toggle flips StringValues.SoundEnable and shows SoundSprite[0] when sound is on and
 * SoundSprite[1] when it is off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/* Script to handel Settings panel
   Handles Sound on/off, how to play and select game language.
 */

public class GameSettings : MonoBehaviour
{

    /// <summary>
    /// The language picked in the panel but not yet submitted.
    /// </summary>
    int LanguageSelected;
    public Image SoundBtnImage;
    public Sprite[] SoundSprite;
    int BackScene;

    // Language
    Text LanguageSelected_Text;
    public Text[] LanguageSelectColor;
    /// <summary>
    /// Nine names, so valid indices run from 0 to 8; the order must match LanguageSelectColor and
    /// the values stored in StringValues.Language.
    /// </summary>
    string[] Language = {"Deutsch", "English", "Espanol", "Français", "Italiano", "Norsk", "Português", "Türk","русский"};
    GameObject HowToPlayPanel;
    GameObject SelectLanguagePanel;


	Vector4 color1 = new Vector4(0, 0, 0, 1);
	Vector4 color2 = new Vector4(1, 0, 0, 1);


    // Use this for initialization
    void Awake()
    {
        // This touches only LanguageSelectColor, so it can run before the panels are looked up.
        changeLanguageTextColor(StringValues.Language);

        // Find sees only active objects, so both panels must start active; they are cached here
        // and then deactivated.
        HowToPlayPanel = GameObject.Find("HowToPlayPanel");
        SelectLanguagePanel = GameObject.Find("LanguagePanelMain");
        LanguageSelected_Text = GameObject.Find("LanguageSelected").GetComponent<Text>();
        for (int i = 0; i < LanguageSelectColor.Length; i++)
        {
            LanguageSelectColor[i].color = color1;
        }

        LanguageSelectColor[StringValues.Language].color = color2;

        HowToPlayPanel.SetActive(false);
        SelectLanguagePanel.SetActive(false);

		if (StringValues.SoundEnable) {
						    SoundBtnImage.sprite = SoundSprite [0];
				} else {
						    SoundBtnImage.sprite = SoundSprite [1];
				}

		LanguageSelected_Text.text = Language [StringValues.Language];
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
    }
    // On click Sound option
    public void GameSound()
    {
        StringValues.SoundEnable = !StringValues.SoundEnable;


		if (StringValues.SoundEnable) {
						    SoundBtnImage.sprite = SoundSprite [0];
				} else {
						    SoundBtnImage.sprite = SoundSprite [1];
				}
    }

    public void SelectGameLanguage()
    {
        LanguageSelected_Text.text = Language[StringValues.Language];
        // Reopening the panel resets the pending pick to the saved language, so an abandoned pick
        // does not carry over.
        LanguageSelected = StringValues.Language;
        SelectLanguagePanel.SetActive(true);
    }

    // on click How To Play 
    public void HowToPlay()
    {
		HowToPlayPanel.SetActive (true);
    }

    public void SynchronizeProgress()
    {
        // Sends the current score to GameCenter.
        GameCenter.uploadDataToGameCenter(StringValues.Score);
    }


	public void RateUS()
	{
        Application.OpenURL("https://itunes.apple.com/us/app/word-crack-a-word-puzzle-game/idYOUR_APP_ID?ls=1&mt=8");
	}

	public void MoreApps()
	{
		Application.OpenURL ("");
	}


    public void CloseHelp()
    {
		HowToPlayPanel.SetActive (false);
        SelectLanguagePanel.SetActive(false);
    }

    public void SubmitSelectedLanguage()
    {
        StringValues.Language = LanguageSelected;

        SelectLanguagePanel.SetActive(false);
        LanguageSelected_Text.text = Language[StringValues.Language];
    }

    public void LanguagePanelSelectLanguage(int select)
    {
        LanguageSelected = select;
        changeLanguageTextColor(select);
    }

    /// <summary>
    /// Every entry is reset to color1 (black) and the chosen one set to color2 (red); value must be
    /// a valid index into LanguageSelectColor.
    /// </summary>
    void changeLanguageTextColor(int value)
    {

        for (int i = 0; i < LanguageSelectColor.Length; i++)
        {
            LanguageSelectColor[i].color = color1;
        }

        LanguageSelectColor[value].color = color2;
    }
    public void BackToHome()
    {

        SceneManager.LoadScene(BackScene);
    }
}

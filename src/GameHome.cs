/*
 * Runs the home menu. Awake loads saved progress before Start shows the score and hint count. Only
 * the first Start of a run, tracked by the static ad_load, creates the coins manager and ads
 * prefabs and records a view. LateUpdate dims each share or rate button to half alpha once its
 * StringValues flag is nonzero. PlayGame counts plays in PlayerPrefs: until the player rates, the
 * eighth play shows a rating dialog instead of loading scene 2. Escape closes the hints panel or,
 * when it is already closed, sends the Android task to the background.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;



public class GameHome : MonoBehaviour
{
    public Text Score;
    private Text TotalHintRemain, LevelPackCompleted;
    public GameObject hintsPanel, StorePanel;


    [SerializeField]
    private CanvasGroup FBShareCanvas, TwitterShareCanvas, RateUsCanvas;
    private int fb_clicked, rate_clicked;
    /// <summary>
    /// Static, so it keeps its value across scene loads; once set false, returning here does not
    /// create the managers again.
    /// </summary>
    public static Boolean ad_load = true;

    public CanvasGroup panel;
    private bool leftApp = false;
    private bool isconnected;
    public Texture2D texture;

    /// <summary>
    /// Built once when the component is created, so it holds the score of that moment; clickedShare
    /// builds its own text at click time.
    /// </summary>
    string message = "I have got " + StringValues.Score + " Points. Let's see if you could beat mine. ";



    public static string amazon = "amzn://apps/android?p=";

    // Use this for initialization
    void Start()
    {
        SA_Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();

        Score.text = "" + StringValues.Score;
        if (ad_load)
        {
            ad_load = false;
            Instantiate(coinsManager);
            Instantiate(ads_prefab);
            SA_Singleton<AndroidGoogleAnalytics>.instance.SendView("GameHome");
        }




        // GameObject.Find sees only active objects, so an active object named TotalHintRemain must
        // exist when Start runs.
        TotalHintRemain = GameObject.Find("TotalHintRemain").GetComponent<Text>();
        TotalHintRemain.text = CoinsManager.This.TotalHintRemain + "";
    }

    /// <summary>
    /// Polled every frame, so flag or hint changes made elsewhere show up without any event.
    /// </summary>
    void LateUpdate()
    {




        if (StringValues.FBShareDone == 0)
        {
            FBShareCanvas.alpha = 1.0f;
        }
        else
        {
            FBShareCanvas.alpha = 0.5f;
        }
        if (StringValues.RateAppDone == 0)
        {
            RateUsCanvas.alpha = 1.0f;
        }
        else
        {
            RateUsCanvas.alpha = 0.5f;
        }
        if (StringValues.TwitterShareDone == 0)
        {
            TwitterShareCanvas.alpha = 1.0f;
        }
        else
        {
            TwitterShareCanvas.alpha = 0.5f;

        }

        TotalHintRemain.text = CoinsManager.This.TotalHintRemain + "";



    }

    void Awake()
    {
        // Awake runs before Start, so the score and flags are loaded before Start and LateUpdate
        // read them.
        StringValues.LoadData();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!hintsPanel.activeSelf)


            {
                Boolean shouldPropagateEvent = false;
                try
                {



                    // Calls the current activity's moveTaskToBack(true) through the Java bridge,
                    // which backgrounds the app instead of quitting. The empty catch swallows any
                    // bridge exception, and Escape then does nothing.
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject myActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    shouldPropagateEvent = myActivity.Call<Boolean>("moveTaskToBack", true);
                }
                catch { }

            }
            else
            {
                hintsPanel.SetActive(false);
            }


        }
    }


    public void PlayGame()
    {

        countAndTryShowRateUs();


    }

    public void GetMoreHint()
    {

        hintsPanel.SetActive(true);
    }

    public void Settings()
    {
        SceneManager.LoadScene(1);


    }

    public void OpenStore()
    {

        hintsPanel.SetActive(true);


    }

    public void hideStore()
    {
        hintsPanel.SetActive(false);
    }

    public void StoreClick()
    {
        StorePanel.SetActive(true);
    }

    public void Ok(GameObject go)
    {
        go.SetActive(false);
    }

    public void clickedShare()
    {

        // The social reward is paid only on the first share. FBShareDone is saved as 1, so later
        // shares still open the share sheet but grant nothing.
        if (StringValues.FBShareDone == 0)
        {

            CoinsManager.This.AddCoins(CoinsManager.rateforSocial);

            StringValues.FBShareDone = 1;

            FBShareCanvas.alpha = 0.5f;
            StringValues.SaveData();

        }

        string text = "I have got "+StringValues.Score+" Points. Let's see if you could beat mine. ";
        // Appends the bundle identifier to the store scheme prefix held in amazon, giving a link
        // to this app.
        string link = (amazon + Application.bundleIdentifier);
        AndroidSocialGate.StartShareIntent(text, link, texture, string.Empty);
	}

    public void GoBack()
    {
        
        SceneManager.LoadScene("HomeScene");

    }

    // Rate The Application
    public void RateUs()
    {

        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("ButtonClick", "RateUs", "GameHome");

            Application.OpenURL(MostUsedMethod.Instance.getRateUsLink() );
    }


    // below code is for like facebook page.
    public void fb()
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("ButtonClick", "LikeUs", "GameHome");

        Debug.Log("Facebook clicked");
        Application.OpenURL(MostUsedMethod.Instance.getlikeUsLink());
        
    }

    public void rate()
    {
        Debug.Log("Rateus clicked");
        Application.OpenURL(MostUsedMethod.Instance.getRateUsLink());
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("ButtonClick", "RateUs", "GameHome");
    }

    public void FBLike()
    {
        fb();
    }

    // warning to dissapear panel....
    IEnumerator warning1()
    {
        panel.alpha = 1.0f;
        yield return new WaitForSeconds(2.0f);
        panel.alpha = 0f;
    }

    public void clickedBack()
    {
        SceneManager.LoadScene("Home");
    }

    public void countAndTryShowRateUs()
    {

        // Example: with Rated 0 and rateCounter 7, the counter becomes 8, is saved and the dialog
        // opens without loading scene 2. From 3, it becomes 4 and scene 2 loads.
        int rates = PlayerPrefs.GetInt("Rated", 0);

        if (rates == 0)
        {
            int conunter = PlayerPrefs.GetInt("rateCounter", 0);

            conunter++;
            PlayerPrefs.SetInt("rateCounter", conunter);


            if (conunter >= 8)
            {

                showRateUs();
            }
            else
            {
                Application.LoadLevel(2);

            }

        }
        else
        {
            Application.LoadLevel(2);
        }
    }

    public void showRateUs()
    {


        // A fixed en-US culture makes the title-casing of the product name independent of the
        // device locale.
        string appidlocal = new System.Globalization.CultureInfo("en-US", false).TextInfo.ToTitleCase(Application.productName);

		AndroidRateUsPopUp popup = AndroidRateUsPopUp.Create("Rate " + appidlocal,"If you enjoy using " + appidlocal +", would you mind taking a moment to rate it? Thanks for your support!", "Yes, Rate " + appidlocal,"Remind me later", "No");



        // The close handler is attached to each newly created popup, so the result of every dialog
        // is handled.
        popup.ActionComplete += onRateAppClose;


    }




    /// <summary>
    /// Every outcome resets rateCounter to 0, so the dialog comes back after eight more plays. Only
    /// RATED calls OnRateCall, which sets Rated to 1 and stops the counting for good.
    /// </summary>
    void onRateAppClose(AndroidDialogResult result)
    {
        switch (result)
        {

            case AndroidDialogResult.RATED:

                Debug.Log("button1  pressed");
                OnRateCall();
                PlayerPrefs.SetInt("rateCounter", 0);

                break;
            case AndroidDialogResult.REMIND:

                Debug.Log("button1  pressed");
                PlayerPrefs.SetInt("rateCounter", 0);
                break;
            case AndroidDialogResult.DECLINED:

                Debug.Log("cancel pressed");
                PlayerPrefs.SetInt("rateCounter", 0);
                break;

            default:

                Debug.Log("nothing pressed pressed");
                PlayerPrefs.SetInt("rateCounter", 0);

                break;
        }
    }


    public void OnRateCall()
    {

            Application.OpenURL(MostUsedMethod.Instance.getRateUsLink());
        PlayerPrefs.SetInt("Rated", 1);
    }


    /// <summary>
    /// Prefabs set in the inspector; Start instantiates them only on the first entry of a run.
    /// </summary>
    public GameObject ads_prefab, coinsManager;







}

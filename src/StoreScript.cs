/*
 * Drives a panel of one-time social rewards: rating, liking and sharing each add
 * CoinsManager.rateforSocial hints once, set their StringValues flag to 1, save prefs and dim
 * their CanvasGroup to half alpha. Awake loads the saved flags, so the dimming survives restarts.
 * Actions that leave the app set showRewardtoast and leavingCode. OnApplicationPause then shows
 * the toast on resume, and for ShareApp (leavingCode 1) pays the reward only at that point.
 * OnEnable and OnDisable take over the plus button owned by PlusButtonsAPIExample.current.
 */
using UnityEngine;
using System.Collections;

public class StoreScript : MonoBehaviour {
	[SerializeField] private CanvasGroup FBShareCanvas;
	[SerializeField] private CanvasGroup TwitterShareCanvas;
	[SerializeField] private CanvasGroup RateUsCanvas;

	private int fb_clicked;

	/// <summary>
	/// The field is built when the component is created, so its score is the value at that moment
	/// rather than at share time; TwitterShare sends it.
	/// </summary>
	string message=	"I have got "+ StringValues.Score +" Points. Let's see if you could beat mine. ";

	private void OnEnable()
	{
		// Hides and drops the shared plus button while this panel is open; OnDisable recreates it
		// only if it is still null.
		if(PlusButtonsAPIExample.current != null && PlusButtonsAPIExample.current.PlusButton != null)
		{
			PlusButtonsAPIExample.current.PlusButton.Hide();
			PlusButtonsAPIExample.current.PlusButton = null;
		}
	}
	
	private void OnDisable()
	{
		if(PlusButtonsAPIExample.current != null && PlusButtonsAPIExample.current.PlusButton == null)
		{
			PlusButtonsAPIExample.current.CreateRandomPostButton();
		}
	}


    private void Awake()
    {
        // Loading comes first so the flags reflect saved prefs; this also reloads Score and unlock
        // progress.
        StringValues.LoadData();
		if(StringValues.FBShareDone == 0) {
			FBShareCanvas.alpha=1;
		} else {
			FBShareCanvas.alpha=0.5f;
		}
		
		if(StringValues.RateAppDone == 0) {
			RateUsCanvas.alpha=1;
		} else {
			RateUsCanvas.alpha=0.5f;
		}
		
		if(StringValues.TwitterShareDone == 0) {
			TwitterShareCanvas.alpha=1;
		} else {
			TwitterShareCanvas.alpha=0.5f;
		}
    }

	public Texture2D texture;
	public bool GooglePlusButtonEnabled = false;
	public GameObject GooglePlusButton = null;
	AN_PlusButton PlusButton = null;
	public void CreateRandomPostButton()
	{
		string url  = "https://market.android.com/details?id=" + Application.bundleIdentifier;
		// Creating a button only when none exists keeps ButtonClicked from being subscribed twice.
		if(PlusButton == null)
		{
			PlusButton = new AN_PlusButton(url, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
			PlusButton.SetGravity(TextAnchor.MiddleCenter);
			PlusButton.ButtonClicked += ButtonClicked;
		}
	}
	private bool showRewardtoast;
	private IEnumerator ShowRewardToast() {
		yield return new WaitForSeconds(1);
		AndroidMessage.Create("Congrats!","You have been rewarded with "+ CoinsManager.rateforSocial+" hints");
	}
	void ButtonClicked()
	{
		// As the plus button's click handler, this pays the rate reward directly and starts its
		// toast coroutine, bypassing the resume path.
		if(StringValues.RateAppDone==0) {
			StringValues.RateAppDone=1;
			RateUsCanvas.alpha=0.5f;
			leavingCode=0;	
			CoinsManager.This.AddCoins(CoinsManager.rateforSocial);
			StringValues.SaveData();
			StartCoroutine(ShowRewardToast());
		}
	}


	public void clickedShare(){
		// Pays at once and shows no toast; the share text takes the current score, and the link
		// argument is only the bundle identifier.
		if(StringValues.FBShareDone==0) {
			CoinsManager.This.AddCoins(CoinsManager.rateforSocial);
			StringValues.FBShareDone=1;
			FBShareCanvas.alpha=0.5f;
			StringValues.SaveData();
		}
		print("share butten is clicked.....");
		string share_app_messsage = "I have got "+StringValues.Score+" Points. Let's see if you could beat mine. ";
		string share_app_url = string.Empty + Application.bundleIdentifier;
		AndroidSocialGate.StartShareIntent(share_app_messsage, share_app_url, texture, string.Empty);
	}

	public void Share(){
		ShareApp();
	}

	private int leavingCode;

	public void ShareApp(){
		// Only marks the reward as pending here; OnApplicationPause pays it on resume, so a share
		// already claimed shows no toast.
		if(StringValues.TwitterShareDone==0) {
			leavingCode=1;
			print("share");
			showRewardtoast=true;
		}
		string share_app_messsage = "This Game is Awsome Play it and build your mind memory... I have got "+StringValues.Score+" Points. Let's see if you could beat mine. \n";
		AndroidSocialGate.StartShareIntent(share_app_messsage, MostUsedMethod.Instance.getshareUsLink(), texture, string.Empty);
	}

	public void GoBack(GameObject go){
		go.SetActive(false);
		HidePlusButton();
		// Labels are looked up by name and refreshed only if both the object and its Text
		// component exist.
		GameObject hintsRemaining = GameObject.Find("HintsRemaining");
		if(hintsRemaining!=null){
			UnityEngine.UI.Text hintsRemainingInHintPopUp = hintsRemaining.GetComponent<UnityEngine.UI.Text>();
			if(hintsRemainingInHintPopUp!=null){
				hintsRemainingInHintPopUp.text = CoinsManager.This.TotalHintRemain+ string.Empty;
			}
		}
		GameObject totalHintRemain = GameObject.Find("TotalHintRemain");
		if(totalHintRemain!=null){
			UnityEngine.UI.Text totalHintRemainInHintPopUp = totalHintRemain.GetComponent<UnityEngine.UI.Text>();
			if(totalHintRemainInHintPopUp!=null){
				totalHintRemainInHintPopUp.text = CoinsManager.This.TotalHintRemain+ string.Empty;
			}
		}
	}

	public void HidePlusButton(){
		if(PlusButton != null)
		{
			PlusButton.Hide();
			PlusButton = null;
		}
	}

	public void RateUs(){
		// With the plus button enabled, the reward is paid later in ButtonClicked; otherwise it is
		// paid before the rating page opens, and the toast waits for resume.
		if(GooglePlusButtonEnabled)
		{
			if(GooglePlusButton!=null){
				GooglePlusButton.SetActive(true);
			}
			CreateRandomPostButton();
		} 
		else
		{
			if(StringValues.RateAppDone==0) {
				CoinsManager.This.AddCoins(CoinsManager.rateforSocial);
				StringValues.RateAppDone=1;
				RateUsCanvas.alpha=0.5f;
				StringValues.SaveData();
				leavingCode=0;	
				showRewardtoast=true;
			}
			Debug.Log("Android Rateus");	
			Application.OpenURL(MostUsedMethod.Instance.getRateUsLink());
		}
	}

	void OnApplicationPause(bool pauseStatus){
		// pauseStatus false means the app is resuming, for example after returning from a share
		// sheet or the store page.
		if(!pauseStatus){
			if(showRewardtoast){
				showRewardtoast=false;
				// Trace: ShareApp with TwitterShareDone 0 sets leavingCode 1 and showRewardtoast
				// true; on resume this branch adds the hints, marks the flag, saves and shows the
				// toast.
				if(leavingCode == 1){//share
					leavingCode=0;
					if(StringValues.TwitterShareDone==0) {
						print("share");
						CoinsManager.This.AddCoins(CoinsManager.rateforSocial);
						StringValues.TwitterShareDone=1;
						TwitterShareCanvas.alpha=0.5f;
						StringValues.SaveData();
						AndroidMessage.Create("Congrats!","You have been rewarded with "+ CoinsManager.rateforSocial+" hints");
					}
				}
				else{
					// The other paths paid before leaving the app, so only the message is shown.
					AndroidMessage.Create("Congrats!","You have been rewarded with "+ CoinsManager.rateforSocial+" hints");
				}
			}
		}
	}


	public void FBShareApplication(){
		if(StringValues.FBShareDone==0) {
			CoinsManager.This.AddCoins(CoinsManager.rateforSocial);
			StringValues.FBShareDone=1;
			FBShareCanvas.alpha=0.5f;
			StringValues.SaveData();
			leavingCode=0;	
			showRewardtoast=true;
		}
		Application.OpenURL(MostUsedMethod.Instance.getlikeUsLink());
	}

	/// <summary>
	/// The reward is paid immediately here, then the share sheet opens.
	/// </summary>
	public void TwitterShare(){
		if(StringValues.TwitterShareDone==0) {
			CoinsManager.This.AddCoins(CoinsManager.rateforSocial);
			StringValues.TwitterShareDone=1;
			TwitterShareCanvas.alpha=0.5f;
			StringValues.SaveData();
			leavingCode=0;	
			showRewardtoast=true;
		}
		AndroidSocialGate.StartShareIntent(message, MostUsedMethod.Instance.getshareUsLink(), texture, string.Empty);
	}
}

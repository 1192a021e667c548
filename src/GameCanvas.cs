/*
 * Drives the level screen header. While a letter button is selected, the static ButtonClicked,
 * which ButtonClick sets, fades the header's CanvasGroup out; otherwise the header fades back in.
 * The optional ReadLeter text mirrors the letters swiped so far. Start shows the pack title and
 * the level number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameCanvas : MonoBehaviour
{
	
	[SerializeField]
	private Text LevelPackName, ReadLeter;
	public GameObject TopHeader;

	/// <summary>
	/// Static so ButtonClick can set it without a reference; Start resets it so a new level begins
	/// with the header visible.
	/// </summary>
	public static bool ButtonClicked=false;

    void OnEnable()
    {
        Debug.Log("hide1");
    }
    void OnDisable()
    {
        Debug.Log("hide2");
    }

	void Start()
	{
		TopHeader.GetComponent<CanvasGroup> ().alpha = 1;
		ButtonClicked = false;
		if (LevelPackName)
		{
			// CurrentLevel is shown plus one, so index 0 reads as level 1.
			LevelPackName.text = StringValues.CurretLevelPackTitle + " - " + (StringValues.CurrentLevel+1);
		}
    }


    void Update()
    {
        if (ButtonClicked)
        {
            float x = TopHeader.GetComponent<CanvasGroup>().alpha;

            // At 0.075 per frame, a full fade from 1 to 0 takes 14 frames; the clamp keeps alpha
            // within 0 to 1 at both ends.
            x -= 0.075f;

            x = Mathf.Clamp(x, 0.0f, 1.0f);
            TopHeader.GetComponent<CanvasGroup>().alpha = x;
        }
        else
        {
            float x = TopHeader.GetComponent<CanvasGroup>().alpha;

            x += 0.075f;

            x = Mathf.Clamp(x, 0.0f, 1.0f);
            TopHeader.GetComponent<CanvasGroup>().alpha = x;
            
        }

        if (ReadLeter)
        {
            ReadLeter.text = StringComparison.ReadString;

        }
    }

	public void GoBack() {

        SceneManager.LoadScene(3);
        Ads_Script.current.ShowFullScreenAd();
    }
    
}

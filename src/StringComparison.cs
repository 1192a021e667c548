/*
 * Runs the word matching for one level. Start splits DownloadSQL.WordOfGame on commas into
 * AnsList, with a parallel solvedList of 0/1 flags. The answer grid's Texts are re-cached whenever
 * FooterAnsGrid reports new objects. On a touch release with letters swiped, DoCompareStrings
 * matches ButtonClick's ReadString against the unsolved answers and reveals a match. It then sets
 * AnsCorrect so the selected buttons destroy themselves, and starts the completion animation once
 * all answers are solved. stringEnable blocks swiping during a comparison until EnableString runs
 * 0.1 s later. GetHint spends one coin to reveal a growing prefix of the answers in turn.
 */
using UnityEngine;
using System.Collections;

public class StringComparison : MonoBehaviour
{

    [SerializeField]
	private GameObject storecanvas;
	public static string ReadString = string.Empty;
	/// <summary>
	/// CorrectAnsLength tells ButtonClick how many buttons to destroy, CorrectAnsNumber is the
	/// index of the last match, and TotalNoOfAns is the number of answers.
	/// </summary>
	public static int CorrectAnsLength = 0, CorrectAnsNumber = 0, TotalNoOfAns = 0;
	public UnityEngine.UI.Text HintRemainText;




    /// <summary>
    /// HintAnsNO is the answer the next hint targets (starting at 0), and HintAnsIndex is how many
    /// letters this round reveals (starting at 1).
    /// </summary>
    private int HintAnsNO, HintAnsIndex = 1;

	public AudioClip[] SwapeSound;
	public AudioClip[] WinSound;
	public AudioClip WordOkSound, WrongSound;
	private UnityEngine.UI.Text[] AnsText;
	private int ansCompleted = 0;
	public GameObject AnsGridParrent;
	public GameObject HeaderPanel, ButtonsGropPanel;
	public static bool AnsCorrect = false;
	/// <summary>
	/// Static so other scripts can read them; Awake recreates both, so each level starts with empty
	/// lists.
	/// </summary>
	public static System.Collections.ArrayList AnsList, solvedList;

	public GameObject HintPanel ; 

    private PlaySound playSound = new PlaySound();

    // Use this for initialization

	void Awake()
	{
        HintPanel.SetActive(false);
        HeaderPanel.GetComponent<Animator>().SetInteger("State", 0);
		AnsCorrect = false;
		AnsList = new System.Collections.ArrayList ();
		solvedList = new System.Collections.ArrayList ();

	}
	void Start () 
	{
		
		StoreButtonsClick.StoreCanvas = storecanvas;
		HintRemainText.text = CoinsManager.This.GetCoins() + "";
		// The lists are created in Awake, which runs before Start, and must be filled before
		// TotalNoOfAns is read.
		SubData (DownloadSQL.WordOfGame);
		TotalNoOfAns = AnsList.Count;
		FooterAnsGrid.AddObject = true;
        ReadString = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
       

        if (ButtonClick.PlaySwapeSound)
        {
            // The int overload of Random.Range excludes its max, so every index from 0 to Length-1
            // can be picked.
            playSound.PlaySwapeSound(SwapeSound[Random.Range(0, SwapeSound.Length)], this.transform.position);
            ButtonClick.PlaySwapeSound = false;
        }

		if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Ended && ReadString != string.Empty) {
								// Comparison runs on a touch release only when letters were swiped.
								DoCompareStrings();	

				

						}
		}
		
		if(FooterAnsGrid.ObjectAdded)
		{
			// The Texts are taken in hierarchy order, and AnsText[i] is assumed to be the slot for
			// AnsList[i].
			AnsText = AnsGridParrent.GetComponentsInChildren<UnityEngine.UI.Text>();
			FooterAnsGrid.ObjectAdded = false;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
				Application.LoadLevel("SubLevelPack");
				Ads_Script.current.ShowFullScreenAd();
		}
    
	}

    /// <summary>
    /// Invoked by its name from DoCompareStrings, so renaming this method stops the re-enable.
    /// </summary>
    public void EnableString()
    {
        ReadString = string.Empty;
        stringEnable = true;
    }

	// Subdata to convert seperated string by commas into stringarray
	void SubData (string data)
	{
		// Peels off one comma-separated answer per call and recurses on the rest, removing spaces.
		// Example: "CAT, ACT,TAC" gives "CAT", "ACT" and "TAC", each with solvedList 0. Input
		// without a comma adds a single entry.
		string s = data;
		if (s.IndexOf (",") != -1) {
			string temp = data.Substring (0, data.IndexOf (","));
			print ("answers1 a" + temp + "a");
            temp = temp.Replace(" ", "");
            print("answers1 b" + temp + "b");
			AnsList.Add (temp);
			solvedList.Add (0);
			data = data.Substring (data.IndexOf (",") + 1);
			SubData (data);
		} else {
			print ("answers2 a" + data + "a");
            s = s.Replace(" ", "");
            print("answers2 b" + data + "b");
			AnsList.Add (s);
			solvedList.Add (0);
			return;
		}
		
	}

    public static bool stringEnable = false;

	public void DoCompareStrings()
	{
        // Swiping stays off while the result is applied; EnableString turns it back on 0.1 s
        // later.
        stringEnable = false;
		for(int i=0;i< AnsList.Count;i++)
	    {
		
			// Only answers not solved yet match, so a repeated word or an anagram fills its own slot.
			if(ReadString.Equals(AnsList[i]) && (int)solvedList[i] == 0)
			{	
				ansCompleted++;
				CorrectAnsNumber = i;
				solvedList[i] = 1;
				AnsCorrect=true;
				AnsText[i].text = (string)AnsList[i];
				// ButtonClick destroys selected buttons until its Count reaches this length.
				CorrectAnsLength = ReadString.Length;
                playSound.PlayWordOKSound(WordOkSound, transform.position);
				// ansCompleted is an instance field, so the count restarts with each level scene;
				// the last answer starts the completion animation after 0.5 s.
				if(ansCompleted==AnsList.Count)
					StartCoroutine(LevelComplete(0.5f));
				break;
			
			}
			else
			{
				// AnsCorrect is cleared only after the final answer fails to match, so a match
				// that breaks the loop early leaves it true.
				if(i==AnsList.Count-1)
					AnsCorrect=false;
			}
				
		}

		if (!AnsCorrect) {
            playSound.PlayWrongSound(WrongSound, transform.position);
		}
		ReadString = string.Empty;
        Invoke("EnableString", 0.1f);


	}

	IEnumerator LevelComplete(float delay)
	{
		yield return new WaitForSeconds(delay);
       
		ButtonsGropPanel.GetComponent<Animator>().SetInteger("State",1);
        HeaderPanel.GetComponent<Animator>().SetInteger("State", 1);
		// After the delay, both animators switch to state 1 and the score is uploaded to
		// GameCenter.
		GameCenter.uploadDataToGameCenter (StringValues.Score);
    }

    public void GetHint()
    {
       
        bool available= false;
        // Hints remain possible while at least one answer is HintAnsIndex letters long or longer.
        for (int i = 0; i < AnsList.Count; i++)
        {
            if (HintAnsIndex <= ((string)AnsList[i]).Length)
            {
                available = true;
                break;
            }
            else
            {
                available = false;
            }
        }

        // Example with "CAT" and "DOG": the first call shows "C**" and the second "D**". On the
        // third, HintAnsNO is 2, so it resets to 0, HintAnsIndex becomes 2, and the recursion
        // shows "CA*". Solved or too-short answers are skipped through the recursion without
        // spending a coin.
        if (available && CoinsManager.This.GetCoins() > 0)
        {
            if (HintAnsNO < AnsList.Count)
            {
                if (HintAnsIndex <= ((string)AnsList[HintAnsNO]).Length && (int)solvedList[HintAnsNO] == 0)
                {
                    CoinsManager.This.ConsumeCoins(1);
                    
                    StringValues.SaveData();
                    HintRemainText.text = CoinsManager.This.GetCoins() + "";
                    string ss = ((string)AnsList[HintAnsNO]).Substring(0, HintAnsIndex);
                    AnsText[HintAnsNO].text = ss + ReturnStar(HintAnsIndex, ((string)AnsList[HintAnsNO]).Length);
                    HintAnsNO++;
                    SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("HintsButtonClick", CoinsManager.This.GetCoins() + "", "GameScene");
                }
                else
                {
                    HintAnsNO++;
                    GetHint();
                }
            }
            else
            {
                HintAnsNO = 0;
                HintAnsIndex++;
                GetHint();
            }


        }

        else if (CoinsManager.This.GetCoins() <= 0)
        {
            SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("HintsButtonClick", "HintZero", "GameScene");
            HintPanel.SetActive(true); 
      
        }
    }

	/// <summary>
	/// Returns length minus start asterisks, or nothing when start is not less than length; for
	/// example, (2,5) gives "***".
	/// </summary>
	string ReturnStar(int start,int length)
	{
		string temp = string.Empty;
		for(int i=start;i<length;i++)
			temp += "*";
		return temp;
	}

	public void GoToStore()
	{
        // storecanvas is the same object handed to StoreButtonsClick.StoreCanvas, whose
        // HideStorePannel closes it again.
        storecanvas.SetActive(true);
        HintPanel.SetActive(false); 
     
        
	}

    public void CloseHintPanel()
    {
        HintPanel.SetActive(false); 
    }

}

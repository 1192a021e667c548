/*
 * Turns a letter button into a swipe target that feeds StringComparison. ClickListener selects a
 * button only when swiping is enabled and the button is neither selected nor locked. It tags the
 * button "Clicked", highlights it and appends its letter text to the shared ReadString. Update
 * then destroys the selected button if a word matched, with the static Count tracking how many
 * have gone. If no word matched, a touch release instead reverts the button to "UnClicked" and
 * clears the letters. Every button watches the same statics and the same first touch, so they all
 * react to one release together.
 */
using UnityEngine;
using UnityEngine.UI;
///  <summary>
///  Handles the animation state based on button state.
///  Listen to the button press event.
///  Handles the changing state of the button.
///  On comaprison of string with the button name depletes that no. of alphbets from the button.
///  Resets the string and handles permanentlock for successfully excecuted symbols.
///  </summary>
[RequireComponent(typeof(Animator))]
public class ButtonClick:MonoBehaviour
{
	/// <summary>
	/// Set here and cleared by StringComparison.Update, so one swipe sound plays for each newly
	/// selected letter.
	/// </summary>
	public static bool PlaySwapeSound = false;
	private Text text;
	private bool permanentLock = false;
	private GameObject Button;
	private Animator anim;
 
    private Image[] images;

    public Color activeColor;
    public Color inActiveColor;  
    public Color activeTextColor;
    public Color inActiveTextColor;
    /// <summary>
    /// Shared by all buttons: the number destroyed so far for the current correct word.
    /// </summary>
    public static int Count = 0;


	void Awake()
	{
		// GetComponentInChildren checks the object itself first, and every GameObject has a
		// Transform, so Button ends up being this gameObject.
		Button = gameObject.GetComponentInChildren<Transform> ().gameObject;
		anim = gameObject.GetComponent<Animator>();

        images = GetComponentsInChildren<Image>();
        text = gameObject.GetComponentInChildren<Text>();
        text.color = inActiveTextColor;
        foreach(Image image in images)
        {
            image.color = inActiveColor;
        }
        // Each button's Awake disables swiping; AddPoint.EnableString or
        // StringComparison.EnableString turns it back on.
        StringComparison.stringEnable = false;

	}
    public void ClickListener()
    {
        if (Button.tag != "Clicked" && permanentLock == false && StringComparison.stringEnable)
        {
            PlaySwapeSound = true;
            Button.tag = "Clicked";
            GameCanvas.ButtonClicked = true;
            
            // The Image search includes this object's own Image, so index 1 is the first Image
            // below it.
            images[1].color = activeColor; // For Button's Middle Part Only
            text.color = activeTextColor;
            anim.SetInteger("State",2);
            StringComparison.ReadString += text.text;
        }

    }

    void Update()
    {
		if(Button.tag=="Clicked")
		{

            // AnsCorrect is set by StringComparison.DoCompareStrings after a match, and only
            // buttons tagged "Clicked" react to it.
            if (StringComparison.AnsCorrect)
		   {
			 GetComponentInChildren<CanvasGroup> ().alpha=0f;
			 GetComponent<Image> ().color=new Vector4(1,1,1,0);
			 permanentLock=true;
			 Destroy(gameObject);
             // Example: a 4-letter match selects 4 buttons, and each destroyed one raises Count.
             // The fourth resets AnsCorrect, Count and CorrectAnsLength, so later frames destroy
             // nothing more.
             Count++;
             if (Count >= StringComparison.CorrectAnsLength)
             {
                 StringComparison.AnsCorrect = false;
                 Count = 0;
                 StringComparison.CorrectAnsLength = 0;
             }
		   }
        
            else if (Input.touchCount > 0)
            {
                 // A release with no match unselects the button and plays animation state 3. The
                 // CanvasGroup alpha is restored only if the button is not locked.
                 if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled  )
                 {
		             Button.tag = "UnClicked";
                     anim.SetInteger("State", 3);
		             if (permanentLock == false){
                         GetComponentInChildren<CanvasGroup>().alpha = 1f;

			        }
                }
           }
		}
      	
        // Every button tagged "UnClicked" runs this on the same release, including buttons never
        // selected. That resets the header fade flag, clears the swiped letters and restores the
        // inactive colours.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (Button.tag == "UnClicked")
                {
                    GameCanvas.ButtonClicked = false;
                  
                    
                    StringComparison.ReadString = string.Empty;
                    text.color = inActiveTextColor;
                    images[1].color = inActiveColor; //For Middle of button
                    
                }
            }
        }
    }
}

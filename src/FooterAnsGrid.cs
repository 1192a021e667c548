/*
 * Builds one masked answer box per entry of StringComparison.AnsList whenever another script sets
 * the static AddObject flag, then raises ObjectAdded; Update polls the flag and clears it, so each
 * request builds once.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterAnsGrid : MonoBehaviour
{
	string AnsPrefab = "Answer";
	public static bool AddObject=false;
	public static bool ObjectAdded;
	
	void Awake()
	{
		AddObject = false;
	}

	void Update()
	{
		if(AddObject)
		{
			int[] AnsEachLength = new int[StringComparison.TotalNoOfAns];
			for (int i = 0; i < AnsEachLength.Length; i++)
			{
				AnsEachLength[i] = ((string)StringComparison.AnsList[i]).Length;
			}
			for(int i=0;i<StringComparison.TotalNoOfAns;i++){

				string answers = string.Empty;
				GameObject LetterBubble = (GameObject)Instantiate(Resources.Load(AnsPrefab), Vector3.zero, Quaternion.identity);
				LetterBubble.transform.SetParent(this.gameObject.transform);
				Vector2 myvect = LetterBubble.GetComponent<RectTransform>().sizeDelta;
				// Width grows 45 units per letter and the text holds one asterisk per letter, so
				// CAT gives width 135 and ***.
				myvect.x = 45 * AnsEachLength[i];
				LetterBubble.GetComponent<RectTransform>().sizeDelta = myvect;
				// SetParent keeps the world scale by default; resetting the local scale makes the
				// box match its parent.
				LetterBubble.transform.localScale = Vector3.one;
				for(int j=0;j<AnsEachLength[i];j++)
				{
					answers +="*";
				}
				LetterBubble.GetComponentInChildren<Text>().text =answers;
			}
			ObjectAdded=true;
			AddObject = false;
		}
	}
	public void RestartCurrentLevel()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}
}

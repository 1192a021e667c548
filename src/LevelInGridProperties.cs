/*
 * Sits on each level button of a pack: it works out the button's global level index from its label
 * and the pack's start index, and opens the game scene when that level is unlocked; the static
 * Level rises once per button, ending at the pack's last index plus one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelInGridProperties : MonoBehaviour
{
    public int currentLevel;
    public static int Level = 0;
    Text[] LevelWord;
    public int Current_Level;
    public static bool DBStartIndexLoaded;

    static int StageCounter;
    void Awake()
    {
        // LvPackGridArrangement clears DBStartIndexLoaded before the buttons are made, so only the
        // first button's Awake captures the start index.
        if (!DBStartIndexLoaded)
        {
            Level = LevelPackSelectScript.DatabaseStartIndex;
            DBStartIndexLoaded = true;
            StageCounter = Level;
        }
    }
    void Start()
    {
        Button btn = GetComponent<Button>();

        btn.onClick.AddListener(

            () =>

            {
                PlayLevelNow();

            }

            );
        Transform[] gg = GetComponentsInChildren<Transform>();
        string g = gg[2].gameObject.GetComponent<Text>().text;
        // Substring(6) drops a six-character prefix such as "Level "; label "Level 3" with
        // StageCounter 20 gives index 22.
        currentLevel = int.Parse(g.Substring(6)) + StageCounter - 1;

        print(g + " int value " + currentLevel);
        Level++;
    }

    public void PlayLevelNow()
    {
        print("curr_sublevel " + currentLevel);
        print("stirngvalueslevel " + StringValues.LevelUnlocked);
        if (currentLevel < StringValues.LevelUnlocked)
        {
            // LoadScene finishes on the next frame, so CurrentLevel is set before the game scene
            // reads it.
            SceneManager.LoadScene(4); StringValues.CurrentLevel = currentLevel;
        }

    }
}

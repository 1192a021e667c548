/*
 * Shows and awards the reward for finishing a level on a panel whose first Text child shows the
 * total score and whose second shows a status line. The status line is kept in the static Status,
 * so a fresh Awake redisplays the last result. UpdatePoint grants LevelPackSelectScript.AddPoint
 * only when the level just played is the newest unlocked one, then unlocks the next level and
 * saves. PointPanelEnable shows the panel and, one second later, re-arms swipe input through
 * StringComparison.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AddPoint : MonoBehaviour
{

    public static string Status = string.Empty;
    public GameObject AddPointPanel;
    private Text[] text;


    void Awake()
    {
        // GetComponentsInChildren returns Texts in hierarchy order, so the panel needs at least
        // two Text children: index 0 gets the score and index 1 the status.
        text = AddPointPanel.GetComponentsInChildren<Text>();

        text[0].text = StringValues.Score + "";
        text[1].text = Status;
    }



    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(3);
        }
    }

    public void UpdatePoint()
    {
        // Example: with LevelUnlocked 5, only CurrentLevel 4 earns points and raises LevelUnlocked
        // to 6; replaying level 2 only shows "Already Completed".
        if (StringValues.CurrentLevel == StringValues.LevelUnlocked - 1)
        {

            StringValues.Score += LevelPackSelectScript.AddPoint;
            Status = "+" + LevelPackSelectScript.AddPoint + "\nPOINT";
            StringValues.LevelUnlocked++;
            StringValues.SaveData();

        }
        else
        {
            Status = "Already Completed";
        }

        text[1].text = Status;
        text[0].text = StringValues.Score + "";
        StringValues.SaveData();
    }

    public void EnableString()
    {
        StringComparison.ReadString = string.Empty;
        StringComparison.stringEnable = true;
    }

    public void PointPanelEnable()
    {
        // Invoke finds EnableString by its name string, so renaming that method stops the delayed
        // re-enable.
        Invoke("EnableString", 1.0f);
        AddPointPanel.SetActive(true);
    }

    public void PointPanelDisable()
    {
        AddPointPanel.SetActive(false);
    }
}

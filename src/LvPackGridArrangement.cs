/*
 * Fills the level grid of the chosen pack. Awake reads the start index, title and level count
 * published by LevelPackSelectScript and creates one card per level. Each card is labelled "Level
 * n", with n counting from 1 within the pack, and shows the pack's sprite and a fade overlay
 * unless its global index is below StringValues.LevelUnlocked. Escape and GoBack return to scene
 * 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LvPackGridArrangement : MonoBehaviour
{
    public Sprite[] SubLevelSprite;
    public Texture2D texture;
    int checkIndex;
    public Text LvPackTitle;
    public Image[] FaddingIMG;

    public Text[] LevelTitles;
    int faddingIndex = 3;

    public GameObject sublevelPrefab;
    int loadBackScene = 2;


    /// <summary>
    /// Index is the level's global index, while i is its position in the pack;
    /// LevelInGridProperties parses the title built from i back into a number.
    /// </summary>
    IEnumerator creatSubLevel(GameObject go, int i,int Index)
    {
        go.name = string.Empty + (i + 1);
        go.transform.SetParent(transform);
        go.transform.localScale = new Vector3(1, 1, 1);
        Transform[] tr = go.GetComponentsInChildren<Transform>(true);

        for (int k = 0; k < tr.Length; k++)
        {
            if (tr[k].gameObject.name == "Title")
            {
                tr[k].GetComponent<Text>().text = "Level " + (i + 1);
            }
            else if (tr[k].gameObject.name == "Logo")
            {
                if (StringValues.CurrentLevelPack <= SubLevelSprite.Length)
                {
                    // Pack numbers are 1-based, so pack 3 uses sprite 2.
                    tr[k].GetComponent<Image>().sprite = SubLevelSprite[StringValues.CurrentLevelPack - 1];
                }

            }
            else if (tr[k].gameObject.name == "Fad")
            {
                if (Index < StringValues.LevelUnlocked)
                {
                    tr[k].GetComponent<Image>().enabled = false;
                }
                else
                {
                    tr[k].GetComponent<Image>().enabled = enabled;
                }
            }
        }

        yield return go;
    }


    void Awake()
    {

        SubLevelSprite = Resources.LoadAll<Sprite>(texture.name);
        print("sprite loaded length " + SubLevelSprite.Length);
        checkIndex = LevelPackSelectScript.DatabaseStartIndex;
        LvPackTitle.text = StringValues.CurretLevelPackTitle.ToUpper();
        // This is cleared before the loop because each card's LevelInGridProperties Awake runs
        // during Instantiate; the first card then reloads the start index.
        LevelInGridProperties.DBStartIndexLoaded = false;
        StringValues.Count = 1;
        for (int i = 0; i < StringValues.LevelsInCurrentlevelPack; i++)
        {
            GameObject GO = Instantiate(sublevelPrefab) as GameObject;
            StartCoroutine(creatSubLevel(GO, i, checkIndex));
            // E.g. start index 20 gives cards with global indices 20, 21 and so on.
            checkIndex++;
        }
    }


    void Start()
    {
        Debug.Log("Show Banner");
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(2);
        }
    }

    public void GoBack()
    {
        SceneManager.LoadScene(loadBackScene);
    }
}

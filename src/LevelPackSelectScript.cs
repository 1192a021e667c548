/*
 * Builds the level-pack selection menu and opens a chosen pack. Awake instantiates one prefab per
 * pack, filling its title, grid size, points, icon and a fade overlay for locked packs; the first
 * fifteen are made at once and the rest one per frame by a self-restarting coroutine. It also
 * turns the cumulative thresholds in LevelPackCheck into per-pack level counts. LoadLevelPack uses
 * those counts to publish the chosen pack's start index, level count, points per level and title
 * through static fields before loading the pack's scene.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelPackSelectScript : MonoBehaviour
{


    /// <summary>
    /// Points per level of the chosen pack, set in LoadLevelPack.
    /// </summary>
    public static int AddPoint = 0;
    /// <summary>
    /// Global index of the chosen pack's first level; LvPackGridArrangement and
    /// LevelInGridProperties read it.
    /// </summary>
    public static int DatabaseStartIndex = 0;
    public GameObject levelpackprefab;
    /// <summary>
    /// Cumulative level counts: entry n is the total number of levels in packs 1 to n+1, e.g. packs
    /// 1 to 3 hold 40 levels.
    /// </summary>
    public static int[] LevelPackCheck = { 10, 20, 40, 60, 80, 100, 120, 140, 160, 180, 200, 220, 240, 260, 280, 300, 320, 340, 360, 380, 400, 420, 460 };

    /// <summary>
    /// Per-pack level counts, derived from LevelPackCheck in Awake.
    /// </summary>
    int[] LevelsInScene = new int[23];

    string[] LevelPackTitle = new string[] { "Cat", "Puppy", "Panda", "Tomato", "Capsicum", "Potato", "Cabbage", "Raspberry", "Onion", "Snake", "Carrot","Plum","Crab","Apple","Bee","Grapes","Parrot","Cherry","Pine Apple","Mango","Sea Horse","Chili","Garlic" };
    string[] gridSize = new string[] {"Size 2x2","Size 2x2","Size 3x3","Size 3x3","Size 3x3","Size 3x3","Size 4x4","Size 4x4","Size 4x4","Size 4x4","Size 4x4","Size 4x4","Size 5x5","Size 5x5","Size 5x5","Size 5x5" ,"Size 5x5","Size 5x5", "Size 6x6", "Size 6x6", "Size 6x6", "Size 6x6", "Size 6x6", "Size 6x6" };  
    /// <summary>
    /// Total points per pack; LoadLevelPack divides each by that pack's level count.
    /// </summary>
    int[] LevelpackPoint = new int[] { 40,80, 180, 240, 300, 360,560,640, 720, 800, 880, 960,1300,1400,1500,1600,1700,1800,2280,2400,2520,2640,4500 };

    Sprite[] LevelSprite;
    public Texture2D texture;
    int loadBackScene;
    void Awake()
    {
        
        // Sprites are loaded from the Resources path named after the assigned texture; sprite i
        // becomes pack i's icon when that many sprites exist.
        LevelSprite = Resources.LoadAll<Sprite>(texture.name);
        int Counter = 0;
        // createLevel has no yield before its end, so each of these fifteen cards is fully set up
        // inside Awake, in order.
        for (int i = 0; i <= 14; i++)
        {
            GameObject GO = Instantiate(levelpackprefab) as GameObject;
            StartCoroutine(createLevel(GO, i));
        }
        Counter =15;
            // The remaining packs, from index 15 on, are added by a chain of coroutines.
            StartCoroutine(create_remainingLevel(Counter));



        // E.g. LevelsInScene becomes 10, 10, 20, 20, ... ending with 460 - 420 = 40.
        for (int i = 0; i < LevelsInScene.Length; i++)
        {
            if (i == 0)
            {
                LevelsInScene[0] = LevelPackCheck[0];
            }
            else
            {
                LevelsInScene[i] = LevelPackCheck[i] - LevelPackCheck[i - 1];
            }

        }
    }

    void Start()
    {
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendView("SelectLevelPack");
    }

    IEnumerator createLevel(GameObject go, int i)
    {
        go.name = string.Empty + (i + 1);
        go.transform.SetParent(transform);
        go.transform.localScale = new Vector3(1, 1, 1);
        Button btn = go.GetComponent<Button>();
        // The lambda captures this call's i, so each card opens pack i + 1, a 1-based number.
        btn.onClick.AddListener(() => { LoadLevelPack(i + 1); });
        // Passing true includes inactive children, so the lookup by name also finds hidden parts.
        Transform[] tr = go.GetComponentsInChildren<Transform>(true);
        for (int k = 0; k < tr.Length; k++)
        {
            if (tr[k].gameObject.name == "Title")
            {
                if (i < LevelPackTitle.Length)
                {
                    tr[k].GetComponent<Text>().text = (LevelPackTitle[i]).ToUpper();
                }

            }
            else if (tr[k].gameObject.name == "SIZE")
            {
                if (i < gridSize.Length)
                {
                    tr[k].GetComponent<Text>().text = (gridSize[i]);
                }

            }
            else if (tr[k].gameObject.name == "Point")
            {
                if (i < LevelpackPoint.Length)
                {
                    tr[k].GetComponent<Text>().text = LevelpackPoint[i] + string.Empty;
                }

            }
            else if (tr[k].gameObject.name == "Icon")
            {
                if (i < LevelSprite.Length)
                {
                    tr[k].GetComponent<Image>().sprite = LevelSprite[i];
                }

            }
            else if (tr[k].gameObject.name == "Fad")
            {
                // Pack numbers are 1-based while i is 0-based, so card i is unlocked when i <
                // LevelPackUnlocked; with 3 unlocked, cards 0 to 2 lose their fade overlay.
                if (i < StringValues.LevelPackUnlocked)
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




    IEnumerator create_remainingLevel(int index)
    {
        GameObject go = Instantiate(levelpackprefab) as GameObject;
        go.name = string.Empty + (index + 1);
        go.transform.SetParent(transform);
        go.transform.localScale = new Vector3(1, 1, 1);
        Button btn = go.GetComponent<Button>();
        btn.onClick.AddListener(() => { LoadLevelPack(index); });
        Transform[] tr = go.GetComponentsInChildren<Transform>(true);

        for (int k = 0; k < tr.Length; k++)
        {
            if (tr[k].gameObject.name == "Title")
            {
                if (index < LevelPackTitle.Length)
                {
                    tr[k].GetComponent<Text>().text = (LevelPackTitle[index]).ToUpper();
                }

            }
            else if (tr[k].gameObject.name == "SIZE")
            {
                if (index < gridSize.Length)
                {
                    tr[k].GetComponent<Text>().text = (gridSize[index]);
                }
                

            }
            else if (tr[k].gameObject.name == "Point")
            {

                if (index < LevelpackPoint.Length)
                {
                    tr[k].GetComponent<Text>().text =  LevelpackPoint[index] + string.Empty;
                }


            }
            else if (tr[k].gameObject.name == "Icon")
            {
                if (index < LevelSprite.Length)
                {
                    tr[k].GetComponent<Image>().sprite = LevelSprite[index];
                }

            }



            else if (tr[k].gameObject.name == "Fad")
            {
                if (index < StringValues.LevelPackUnlocked)
                {
                    tr[k].GetComponent<Image>().enabled = false;
                }
                else
                {
                    tr[k].GetComponent<Image>().enabled = true;
                }
            }

        }
        // Yielding a GameObject waits one frame, so each further card is created a frame after the
        // previous one until every title has a card.
        yield return go;
        index++;
        if (index < LevelPackTitle.Length)
        {

            StartCoroutine(create_remainingLevel(index));
        }


    }

    void Update()
    {
        // Escape returns to scene 0.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
    }


    public void LoadLevelPack(int levelPack)
    {

        // Clicks on locked packs are ignored.
        if (levelPack <= StringValues.LevelPackUnlocked)
        {
            DatabaseStartIndex = GetStartIndex(levelPack);
            StringValues.LevelsInCurrentlevelPack = LevelsInScene[levelPack - 1];
            // Integer division: pack 3 gives 180 / 20 = 9 points per level, and pack 1 gives 40 /
            // 10 = 4.
            AddPoint = LevelpackPoint[levelPack - 1] / LevelsInScene[levelPack - 1];
            StringValues.CurrentLevelPack = levelPack;
            StringValues.CurretLevelPackTitle = LevelPackTitle[levelPack - 1];
            Application.LoadLevel(3);
            SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("SelectLevelPack", StringValues.CurretLevelPackTitle, "SelectLevelScene");
        }
    }



    public void BackScene()
    {
        Application.LoadLevel(loadBackScene);
    }


    /// <summary>
    /// Sums the level counts of all packs before the given 1-based pack, e.g. pack 3 gives 10 + 10
    /// = 20; pack 1 or lower returns 0.
    /// </summary>
    int GetStartIndex(int value)
    {
        int returnValue = 0;
        if (value > 1)
        {
            for (int j = 0; j < value - 1; j++)
            {
                returnValue += LevelsInScene[j];
            }
        }
        else
        {
            returnValue = 0;
        }
        print("startIndex" + returnValue);
        return returnValue;
    }
}

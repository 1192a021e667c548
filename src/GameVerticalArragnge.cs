/*
 * Builds the in-game letter grid for one level and moves play on to the next level. Awake fetches
 * the level's grouping string, removes its first space and prepends commas until its length
 * reaches the next square size. Start then lays out a square of rows, each filled with one button
 * per character, walking the shared static Count index through the string row by row. Comma
 * characters become invisible placeholder blocks, which DisableLay hides a second later after
 * switching off the layout groups. LoadNextLevel either reloads this scene for the next level or
 * returns to the pack menu, updating the unlocked pack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameVerticalArragnge : MonoBehaviour
{
    /// <summary>
    /// Index into StringValues.arrangement of the next character to place; it is reset to 0 in
    /// AddHorizentleOB and advanced once per block created, across all rows.
    /// </summary>
    public static int Count = 0;
    int length;
    HorizontalLayoutGroup[] HLay;
    /// <summary>
    /// Blocks created for comma characters, kept so DisableLayOutGrouping can deactivate them once
    /// the layout has placed every block.
    /// </summary>
    List<GameObject> blocks_to_not_show;

    /// <summary>
    /// Name of the scene object that receives each row; it is looked up with GameObject.Find for
    /// every row.
    /// </summary>
    string Parrent = "Vertical";
    /// <summary>
    /// Resources paths of the row prefab and, two lines below, of the letter button prefab; both
    /// are loaded again for each instantiation.
    /// </summary>
    string HorizentleLayOut = "HorizentleIngame";
    DownloadSQL downloadSql = new DownloadSQL();
    string ButtonsInGame = "ButtonInGame";
    void Awake()
    {

        blocks_to_not_show = new List<GameObject>();
        // The vertical group is switched on so the rows stack while blocks are being added;
        // DisableLayOutGrouping turns it off again.
        GetComponent<VerticalLayoutGroup>().enabled = true;
        downloadSql.DownloadFromSQL();

        print(DownloadSQL.WordOfGame);
        print(DownloadSQL.GroupingOfGame);

        // After DownloadFromSQL, the static grouping string becomes the shared arrangement that
        // AddHorizentleOB reads; only its first space is removed, and any later spaces stay as
        // cells.
        StringValues.arrangement = DownloadSQL.GroupingOfGame;

        if (StringValues.arrangement.Contains(" "))
        {
            int x = StringValues.arrangement.IndexOf(" ");
            StringValues.arrangement = StringValues.arrangement.Remove(x, 1);
        }

        // Padding rule: a length strictly between two squares from 4 to 49 gets enough commas
        // prepended to reach the larger square, e.g. 6 characters get 3 commas and become 9 for a
        // 3x3 grid; lengths of 0, 4, 9, 16, 25, 36, 49 or above 49 are left unchanged.
        int length = StringValues.arrangement.Length;

        //To Make length multiple of 2*2,3*3,4*4,5*5,6*6 as current in our app the it is supported in square sized grids 
        int db = 0;
        if (length > 0 && length < 4)
        {
            db = 4 - length;
            for (int i = 0; i < db; i++)
            {
                // Commas go on the front, so the placeholder cells are the first cells built,
                // starting at the left of the top row, before the real letters.
                StringValues.arrangement = (
                    "," + StringValues.arrangement
                    );
            }
        }
        else if (length > 4 && length < 9)
        {
            db = 9 - length;
            for (int i = 0; i < db; i++)
            {
                StringValues.arrangement = (
                    "," + StringValues.arrangement
                    );
            }
        }
        else if (length > 9 && length < 16)
        {
            db = 16 - length;
            for (int i = 0; i < db; i++)
            {
                StringValues.arrangement = (
                    "," + StringValues.arrangement
                    );
            }
        }
        else if (length > 16 && length < 25)
        {
            db = 25 - length;
            for (int i = 0; i < db; i++)
            {
                StringValues.arrangement = (
                    "," + StringValues.arrangement
                    );
            }
        }
        else if (length > 25 && length < 36)
        {
            db = 36 - length;
            for (int i = 0; i < db; i++)
            {
                StringValues.arrangement = (

                    "," + StringValues.arrangement
                    );

            }
        }
        else if (length > 36 && length < 49)
        {
            db = 49 - length;
            for (int i = 0; i < db; i++)
            {
                StringValues.arrangement = (

                    "," + StringValues.arrangement
                    );

            }
        }

        Debug.LogWarning(StringValues.arrangement);

    }

    void Start()
    {
        // Start runs after this object's Awake, so the arrangement string is already padded when
        // the grid is built.
        AddHorizentleOB();
    }

    public void AddHorizentleOB()//creating horizentle layout groups and then creating number of letters in it
    {
        // Count is static, so it must be reset before building; otherwise the index left by a
        // previous grid would carry over.
        Count = 0;
        length = StringValues.arrangement.Length;

        // Rows and columns both use ceil(sqrt(length)); a padded length of 16 gives 4 rows of 4
        // blocks, reading characters 0 to 15.
        for (int i = 0; i < Mathf.CeilToInt(Mathf.Sqrt(length)); i++)
        {
            GameObject Horizental = Instantiate(Resources.Load(HorizentleLayOut), Vector3.zero, Quaternion.identity) as GameObject;
            Horizental.transform.SetParent(GameObject.Find(Parrent).transform);
            Horizental.transform.localScale = Vector3.one;
            Horizental.transform.position = Vector3.zero;

            // StartCoroutine runs CreateBlocks up to its final yield at once, so each row is
            // filled completely before the next row is made and Count advances in reading order.
            StartCoroutine(CreateBlocks(Horizental));

        }
        // DisableLay is started only after all rows exist; its one-second wait gives the layout
        // groups frames to position the blocks.
        StartCoroutine(DisableLay());
    }

    IEnumerator CreateBlocks(GameObject Horizontal)//Creating a array of blocks on basis of units of a group
    {
        int limit = Mathf.CeilToInt(Mathf.Sqrt(length));
        for (int block_index = 0; block_index < limit; block_index++)
        {
            GameObject GOB = Instantiate(Resources.Load(ButtonsInGame), Vector3.zero, Quaternion.identity) as GameObject;
            GOB.transform.SetParent(Horizontal.transform);
            GOB.transform.localScale = Vector3.one;
            // One character per block, taken at the shared Count index.
            string letter = StringValues.arrangement.Substring((Count), 1);
            if (letter == ",")
            {
                // A comma marks an empty cell: all its images become fully transparent and its
                // text is cleared, so it still takes a layout slot but shows nothing.
                Image[] img_collection = GOB.GetComponentsInChildren<Image>();
                foreach (Image image in img_collection)
                {
                    image.color = new Color32(0, 0, 0, 0);
                }

                blocks_to_not_show.Add(GOB);
                GOB.GetComponentInChildren<Text>().text = string.Empty;
            }
            else
            {
                GOB.GetComponentInChildren<Text>().text = letter;
            }

            Count++;
        }
        // Every block is created before this yield, which only ends the coroutine a frame later.
        yield return Horizontal;
    }






    /// <summary>
    /// LevelInGridProperties.Level holds the pack's start index plus the number of level buttons
    /// made; e.g. start 20 with 20 buttons gives 40, so finishing level 39 moves CurrentLevel to 40
    /// and leaves the pack.
    /// </summary>
    public void LoadNextLevel()
    {
        StringValues.CurrentLevel += 1;
        if (StringValues.CurrentLevel < LevelInGridProperties.Level)
        {
            // Reloading the scene runs Awake and Start again, so the grid is rebuilt from a fresh
            // download.
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            Application.LoadLevel(2);
            // The unlocked pack is recomputed from the last unlocked level index before the ad is
            // shown and the data is saved.
            LevelPackunlockCheck(StringValues.LevelUnlocked - 1);
            Ads_Script.current.ShowFullScreenAd();
            StringValues.SaveData();
        }


    }

    /// <summary>
    /// Maps a level index to a pack number using the cumulative thresholds in
    /// LevelPackSelectScript.LevelPackCheck: below 10 gives 1, 10 to 19 gives 2, 20 to 39 gives 3,
    /// and so on up to 420 to 459 giving 23, while 460 or more leaves LevelPackUnlocked unchanged;
    /// e.g. LevelUnlocked 25 passes 24, which sets pack 3.
    /// </summary>
    void LevelPackunlockCheck(int value)
    {
        if (value < LevelPackSelectScript.LevelPackCheck[0])
        {
            StringValues.LevelPackUnlocked = (1);
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[0] && value < LevelPackSelectScript.LevelPackCheck[1])
        {
            StringValues.LevelPackUnlocked = 2;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[1] && value < LevelPackSelectScript.LevelPackCheck[2])
        {
            StringValues.LevelPackUnlocked = 3;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[2] && value < LevelPackSelectScript.LevelPackCheck[3])
        {
            StringValues.LevelPackUnlocked = 4;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[3] && value < LevelPackSelectScript.LevelPackCheck[4])
        {
            StringValues.LevelPackUnlocked = 5;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[4] && value < LevelPackSelectScript.LevelPackCheck[5])
        {
            StringValues.LevelPackUnlocked = 6;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[5] && value < LevelPackSelectScript.LevelPackCheck[6])
        {
            StringValues.LevelPackUnlocked = 7;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[6] && value < LevelPackSelectScript.LevelPackCheck[7])
        {
            StringValues.LevelPackUnlocked = 8;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[7] && value < LevelPackSelectScript.LevelPackCheck[8])
        {
            StringValues.LevelPackUnlocked = 9;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[8] && value < LevelPackSelectScript.LevelPackCheck[9])
        {
            StringValues.LevelPackUnlocked = 10;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[9] && value < LevelPackSelectScript.LevelPackCheck[10])
        {
            StringValues.LevelPackUnlocked = 11;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[10] && value < LevelPackSelectScript.LevelPackCheck[11])
        {
            StringValues.LevelPackUnlocked = 12;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[11] && value < LevelPackSelectScript.LevelPackCheck[12])
        {
            StringValues.LevelPackUnlocked = 13;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[12] && value < LevelPackSelectScript.LevelPackCheck[13])
        {
            StringValues.LevelPackUnlocked = 14;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[13] && value < LevelPackSelectScript.LevelPackCheck[14])
        {
            StringValues.LevelPackUnlocked = 15;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[14] && value < LevelPackSelectScript.LevelPackCheck[15])
        {
            StringValues.LevelPackUnlocked = 16;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[15] && value < LevelPackSelectScript.LevelPackCheck[16])
        {
            StringValues.LevelPackUnlocked = 17;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[16] && value < LevelPackSelectScript.LevelPackCheck[17])
        {
            StringValues.LevelPackUnlocked = 18;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[17] && value < LevelPackSelectScript.LevelPackCheck[18])
        {
            StringValues.LevelPackUnlocked = 19;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[18] && value < LevelPackSelectScript.LevelPackCheck[19])
        {
            StringValues.LevelPackUnlocked = 20;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[19] && value < LevelPackSelectScript.LevelPackCheck[20])
        {
            StringValues.LevelPackUnlocked = 21;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[20] && value < LevelPackSelectScript.LevelPackCheck[21])
        {
            StringValues.LevelPackUnlocked = 22;
        }
        else if (value >= LevelPackSelectScript.LevelPackCheck[21] && value < LevelPackSelectScript.LevelPackCheck[22])
        {
            StringValues.LevelPackUnlocked = 23;
        }
    }

    /// <summary>
    /// Waits one second so the layout groups have positioned every block before they are frozen.
    /// </summary>
    IEnumerator DisableLay()
    {
        yield return new WaitForSeconds(1);
        DisableLayOutGrouping();
    }

    /// <summary>
    /// Layouts are switched off before the placeholder blocks are deactivated, because an active
    /// layout group would close the gaps left by inactive children and shift the real letters.
    /// </summary>
    public void DisableLayOutGrouping()
    {
        HLay = GetComponentsInChildren<HorizontalLayoutGroup>();
        foreach (HorizontalLayoutGroup item in HLay)
        {
            item.enabled = false;
        }
        GetComponent<VerticalLayoutGroup>().enabled = false;

        foreach (GameObject it in blocks_to_not_show)
        {
            it.SetActive(false);
        }

    }
}

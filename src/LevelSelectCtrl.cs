/*
 * Builds the level-select list from every "LevelData" entry in the game data. For each entry it
 * sets a LevelItem's level number, star grade and lock state. A tap on an unlocked level moves the
 * highlight to it, and a second tap on the highlighted level starts it. getstarCount totals stars
 * into Main.nowStarCount from the front of the list.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine.UI;

public class LevelSelectCtrl : MonoBehaviour {
    public LevelItem[] leveItems;
    public int curLevel;
    public int preLevel;
    public modeSelectContral modeselect;
    public LevelListMaker maker;
    public SelectType1 pageSelect;

	void Start ()
    {
        List<string> keys = Main.GetSingle().GetKeysBySchema("LevelData");
        // One list object is created per data key, so key i configures object i.
        List<GameObject> gameObjects = maker.MakeList(keys.Count);
        leveItems = new LevelItem[gameObjects.Count];
        for (int i = 0; i < gameObjects.Count;i++)
        {
            GameDataEditor.GDELevelDataData levelData;

            Main.GetSingle().GetGameDate().TryGetCustom(keys[i], out levelData);

            // The level number is the key with its first five characters removed. For example,
            // "level12" gives 12, which matches the "level"+index keys used by
            // Main.GetNowLevelData. int.Parse throws if the rest is not a number.
            gameObjects[i].GetComponent<LevelItem>().level = int.Parse(levelData.Key.Remove(0,5));
            leveItems[i] = gameObjects[i].GetComponent<LevelItem>();
            print(gameObjects[i].GetComponent<LevelItem>().level);
            // These fields are set straight after creation, before the LevelItem's own Start runs,
            // which is where Start reads them to draw the number and stars.
            gameObjects[i].GetComponent<LevelItem>().grade = levelData.nowStars;
            if (!levelData.isunlcok)
            {
                gameObjects[i].GetComponent<LevelItem>().SetLock();
            }
            else
            {
                gameObjects[i].GetComponent<LevelItem>().SetUnlock();
            }
                
        }
	}
    public void OnLevel(LevelItem evt)
    {
        if (!evt.lockFlag)
        {
            Main.GetSingle().GetUserData().nowlevel = evt.level;
            Main.GetSingle().nowlevel = evt.level;
            curLevel = Main.GetSingle().nowlevel;
            // A second tap on the already highlighted level starts it; a tap on a different level
            // only moves the highlight.
            if (curLevel == preLevel)
            {
                Loading.LoadScene("Ingame", "Loading");               
            }
            else
            {
                // leveItems is indexed by the level number here, not by list position, and
                // preLevel starts at whatever the inspector holds.
                leveItems[preLevel].levelbg.gameObject.SetActive(false);
                leveItems[curLevel].levelbg.gameObject.SetActive(true);
                preLevel = curLevel;
            }
        }
       
    }

    public void goLevel()
    {
        switch (modeselect.isSelectMode)
        {
            case "professional":
                break;
            default:
                break;

        }
    }
    public void getstarCount()
    {
        Main.GetSingle().nowStarCount = 0;
        // The sum stops at the first locked level, so levels after it are not counted even if they
        // have stars. Grades of 0 or -1 add nothing.
        for (int i = 0; i < leveItems.Length; i++)
        {
            if (leveItems[i].lockFlag)
            {
                break;
            }
           
            if (leveItems[i].grade > 0)
            {
                Main.GetSingle().nowStarCount += leveItems[i].grade;
            }
        }
    }
}

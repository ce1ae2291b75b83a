/*
 * Shows one level button on the level-select screen. It shows the level number, a road background
 * loaded by level number, a one-to-three star grade, and a locked or unlocked look.
 * LevelSelectCtrl fills level, grade and the lock state just after creating the button, and Start
 * then applies the number, background and grade. Pressing an unlocked button records the level on
 * Main and the user data; clickLevel then loads the game scene through the loading screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour {
    public Button button;
    public int level = -1;
    public int grade = -1;
    public bool lockFlag = false;
    public string levelNumFormatHead;
    public List<Sprite> numberSpritArray;
    public Image[] levelNumImage;
    public Image lockLevel;
    public Text levelnumText;
    public Sprite lightStartSprite;
    public Sprite darkStarSprite;
    public RectTransform starsParent;
    public Image star1;
    public Image star2;
    public Image star3;
    Vector3 starOffset;
    public Image levelbg;
    public Image levelroadbg;

    
    public Image front;
    public Sprite awardLeveSprite;



    void Start() {
        setLevelNum(level);
        if (levelroadbg)
        {
            setlevelroadbg(level);
        }
        SetGrade(grade);
        starOffset = (star3.rectTransform.localPosition - star1.rectTransform.localPosition) / 2;
    }

    public void setLevelNum(int levelnum)
    {
        levelnumText.text = levelnum.ToString();
    }

    /// <summary>
    /// Writes levelnum in base spriteArray.Count, one sprite per image, starting from the last
    /// image. For example, with 3 images and 10 sprites, 42 gives image 2 = sprite 2, image 1 =
    /// sprite 4 and image 0 = sprite 0. Digits beyond the number of images are dropped.
    /// </summary>
    public void SetLevelNumber(int levelnum, List<Sprite> spriteArray)
    {
        int tempLevel = levelnum;

        for (int i = levelNumImage.Length - 1; i >= 0; i--)
        {
            levelNumImage[i].sprite = spriteArray[tempLevel % spriteArray.Count];
            tempLevel /= spriteArray.Count;

            levelNumImage[i].rectTransform.localScale = Vector3.one;
            levelNumImage[i].SetNativeSize();
        }

        // Hides leading images that show spriteArray[0] (leading zeros) by deactivating their
        // parents, and stops at the first nonzero digit. In the example above, only image 0 is
        // hidden; for level 0 every image is hidden.
        for (int i = 0; i < levelNumImage.Length; i++)
        {
            if (levelNumImage[i].sprite == spriteArray[0])
            {
                levelNumImage[i].rectTransform.parent.gameObject.SetActive(false);
            }
            else
            {
                break;
            }
        }
   
    }
    public void setlevelroadbg(int levelnum)
    {

        // The sprite path is "levelselectbg/" followed by the level number, so each level needs
        // its own sprite under Resources.
        levelroadbg.sprite = Resources.Load<Sprite>("levelselectbg/" + levelnum);
        levelroadbg.SetNativeSize();
        levelroadbg.transform.localScale = new Vector3(0.625f, 0.625f, 1);
    }
    /// <summary>
    /// The locked look hides the stars and the number text, and shows the lock icon at half scale;
    /// lockFlag then blocks clickLevel and isselected.
    /// </summary>
    public void SetLock()
    {
      
        star1.enabled = false;
        star2.enabled = false;
        star3.enabled = false;
        lockLevel.rectTransform.localScale = new UnityEngine.Vector3(0.5f, 0.5f, 1);
        levelnumText.enabled = false;
        lockFlag = true;
    }
    public void SetUnlock()
    {
        lockFlag = false;
     
        levelnumText.enabled = true;
        star1.enabled = true;
        star2.enabled = true;
        star3.enabled = true;
        // A zero scale hides the lock icon without disabling its Image.
        lockLevel.rectTransform.localScale = Vector3.zero;
    }
    public void SetGrade(int grade)
    {        
        // Grades -1 and 0 both show three dark stars; grades 1 to 3 light that many stars from the
        // left. Other values leave the sprites unchanged.
        switch (grade)
        {
            case -1:
                star1.sprite = darkStarSprite;
                star2.sprite = darkStarSprite;
                star3.sprite = darkStarSprite;
                break;
            case 0:
                star1.sprite = darkStarSprite;
                star2.sprite = darkStarSprite;
                star3.sprite = darkStarSprite;
                break;
            case 1: //one
                star1.sprite = lightStartSprite;
                star2.sprite = darkStarSprite;
                star3.sprite = darkStarSprite;
         
                break;
            case 2: //two
                star1.sprite = lightStartSprite;
                star2.sprite = lightStartSprite;
                star3.sprite = darkStarSprite;
 
                break;
            case 3: //three
                star1.sprite = lightStartSprite;
                star2.sprite = lightStartSprite;
                star3.sprite = lightStartSprite;
       
                break;
        }

        // A star's parent is hidden only if its sprite is still null here, which can happen only
        // when the grade matched no case and no sprite was assigned beforehand.
        if (star1.sprite == null)
        {
            star1.rectTransform.parent.gameObject.SetActive(false);
        }

        if (star2.sprite == null)
        {
            star2.rectTransform.parent.gameObject.SetActive(false);
        }

        if (star3.sprite == null)
        {
            star3.rectTransform.parent.gameObject.SetActive(false);
        }
    }

    public void clickLevel()
    {
        if (!lockFlag)
        {

            // The level is written both to the persisted user data and to Main's runtime field
            // before the scene change, so the game scene can read it from either.
            Main.GetSingle().GetUserData().nowlevel = level;
            Main.GetSingle().nowlevel = level;
         

            // Goes through the "Loading" scene, which then loads "Ingame".
            Loading.LoadScene("Ingame", "Loading");
        }
    }

    [ContextMenu("SortNumberSprite")]
    public void SortNumberSprite()
    {
        numberSpritArray.Sort(delegate(Sprite a, Sprite b)
        {
            return string.Compare(a.name, b.name);
        });
    }

    /// <summary>
    /// Selects without loading: it turns on the highlight background and sets Main.nowlevel, and
    /// only for unlocked levels.
    /// </summary>
    public  void isselected()
    {
        if (!lockFlag)
         {
            levelbg.gameObject.SetActive(true);
            Main.GetSingle().nowlevel = level;

        }
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button whose Image swaps between a normal and a selected sprite.
/// </summary>
public class TwoStateButtonForSp : MonoBehaviour
{
    public Sprite normalSprite;
    public Sprite selectSprite;

    public void ChangeToSelect()
    {
        GetComponent<Image>().sprite = selectSprite;
    }

    public void ChangeToNormal()
    {
        GetComponent<Image>().sprite = normalSprite;
    }
}

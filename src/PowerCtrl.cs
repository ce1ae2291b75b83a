/*
 * Reads a throttle from a Slider as value over maxValue and tints the background while pressed.
 * OnDown and OnUp flip inPressFlag, and Start calls OnUp so it begins released.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PowerCtrl : MonoBehaviour
{
    public bool inPressFlag;
    public Slider powerSlider;
    public Image bgSprite;

    public float minInputOffset = 0.05f;
    public Color normalColor;
    public Color pressColor;

    [SerializeField]
    private float _Percent;
    public float PowerInputPercent
    {
        get
        {
            _Percent = powerSlider.value / powerSlider.maxValue;
            return _Percent;
        }
    }

	void Start ()
	{
	    OnUp();
	}

    void Update()
    {
        if (!inPressFlag)
        {
            // Only while released, a value within minInputOffset snaps to zero: with maxValue 1, a
            // value of 0.04 becomes 0.
            if (Mathf.Abs(PowerInputPercent) <= minInputOffset)
            {
                powerSlider.value = 0;
            }
        }
    }

    public void OnDown()
    {
        inPressFlag = true;
        bgSprite.color = pressColor;
    }

    public void OnUp()
    {
        inPressFlag = false;
        bgSprite.color = normalColor;
    }

    public void OnValueChange()
    {
        _Percent = PowerInputPercent;
    }
}

/*
 * Toggle for either music or sound effects, chosen by isMusic, showing openSprite when on and
 * closeSprite when off. Start copies the matching flag from Main. OnClick flips it, writes it back
 * to Main and saves.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundButton : MonoBehaviour
{
    public Image openSprite;
    public Image closeSprite;
    public bool isOn = true;
    public bool isMusic = true;
    private void Start()
    {
        initMusic();
    }
    public void initMusic()
    {
        if (isMusic)
        {
            SetState(Main.GetSingle().isMusicOn);
        }
        else
        {
            SetState(Main.GetSingle().isSoundOn);
        }
    }
    /// <summary>
    /// Changes only isOn and the images, never Main; null images are skipped.
    /// </summary>
    public void SetState(bool ison)
    {
        isOn = ison;
        if (openSprite != null)
        {
            openSprite.enabled = isOn;
        }
        if (closeSprite != null)
        {
            closeSprite.enabled = !ison;
        }
    }

    public void OnClick()
    {
        // Flipped first, so the branches below store the new state.
        SetState(!isOn);
        if (isMusic)
        {
            if (!isOn)
            {
                Main.GetSingle().isMusicOn = false;
            }
            else
            {
                Main.GetSingle().isMusicOn = true;
            }
        }
        else
        {
            if (!isOn)
            {
                Main.GetSingle().isSoundOn = false;
            }
            else
            {
                Main.GetSingle().isSoundOn = true;
            }
        }
        Main.GetSingle().SaveSetting();
    }
}

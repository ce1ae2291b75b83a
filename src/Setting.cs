/*
 * Shows or hides the settings panel through the Setting tween and records which in isInShow. Start
 * sets both sound buttons from Main's stored flags.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
    public SoundButton sound;
    public SoundButton music;
    public bool isInShow;

    private void Start()
    {
        music.SetState(Main.GetSingle().isMusicOn);
        sound.SetState(Main.GetSingle().isSoundOn);
    }

    public void Toggle()
    {
        if (!isInShow)
            Show();
        else
            Hide();
    }

    public void Hide()
    {
        UITween.HideTween("Setting");
        isInShow = false;
    }

    public void Show()
    {
        UITween.ShowTween("Setting");
        isInShow = true;
    }
}

using UnityEngine;

/// <summary>
/// The background music tracks, on the Main prefab.
/// </summary>
public class BgMusicControl : MonoBehaviour
{
    private static BgMusicControl instance;
    public static BgMusicControl GetInstance()
    {
        return instance;
    }

    public AudioSource[] bgMusics;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Starts the track SaveSetting plays, as the saved music setting says; Main is set by now.
    /// </summary>
    private void Start()
    {
        PlayBgMusic(1, !Main.GetSingle().isMusicOn);
    }

    /// <summary>
    /// Plays track index alone, or silences every track when mute.
    /// </summary>
    public void PlayBgMusic(int index, bool mute)
    {
        for (int i = 0; i < bgMusics.Length; i++)
        {
            if (i == index && !mute)
            {
                if (!bgMusics[i].isPlaying)
                {
                    bgMusics[i].Play();
                }
            }
            else
            {
                bgMusics[i].Stop();
            }
        }
    }
}

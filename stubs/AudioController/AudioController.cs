// Stand-in for the AudioController sound toolkit: there is no sound device, so playing a sound
// logs its id and volume.
using UnityEngine;

public static class AudioController
{
    public static void Play(string audioID, float volume, float delay, float startTime)
    {
        Debug.Log("AudioController.Play " + audioID + " volume " + volume);
    }
}

/*
 * Offers context-menu Play and Stop for an AudioSource, which Reset fills from this same object
 * when added.
 */
using UnityEngine;

public class PlayAudioSource : MonoBehaviour {

    public AudioSource targetAudio;

    public void Reset()
    {
        targetAudio = gameObject.GetComponent<AudioSource>();
    }

    [ContextMenu("Play")]
	public void Play()
    {
        targetAudio.Play();
    }

    [ContextMenu("Stop")]
    public void Stop()
    {
        targetAudio.Stop();
    }
}

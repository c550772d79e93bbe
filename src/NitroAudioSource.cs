/*
 * Plays clips from two arrays on one shared AudioSource. Each setter picks a clip by index,
 * replaces the current clip and plays it. An index outside its array plays nothing.
 */
using UnityEngine;

public class NitroAudioSource : MonoBehaviour
{
    public AudioClip[] startClips;
    public AudioClip[] endClips;
    public AudioSource audioSource;

    public void SetEndClipIndexAndPlay(int endClipIndex)
    {
        if (endClipIndex >= 0 && endClipIndex < endClips.Length)
        {
            audioSource.clip = endClips[endClipIndex];
            audioSource.Play();
        }
    }

    public void SetStartClipIndexAndPlay(int startClipIndex)
    {
        if (startClipIndex >= 0 && startClipIndex < startClips.Length)
        {
            audioSource.clip = startClips[startClipIndex];
            audioSource.Play();
        }
    }
}

/*
 * Plays a clip on a free source taken from the shared AudioSourcePool instance.
 */
using UnityEngine;

public static class SoundFxManager
{
	public static void PlaySound(AudioClip clip)
	{
		AudioSource source = AudioSourcePool.instance.GetFreeAudioSource();
		source.clip = clip;
		source.Play();
	}
}

/*
 * Hands out AudioSource instances for playback, creating them lazily from a prefab under this
 * object and capping their number at POOL_SIZE. Callers reach the pool through the static instance
 * set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioSourcePool : MonoBehaviour 
{
	public AudioSource audioSourcePrefab;

	public static AudioSourcePool instance { get; private set;}
	private Transform m_transformCache;
	private List<AudioSource> m_instantiatedAudioSources = new List<AudioSource>(POOL_SIZE);

	public const int POOL_SIZE = 5;

	void Awake()
	{
		instance = this;
		m_transformCache = transform;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public AudioSource GetFreeAudioSource()
	{
		// Reuses the first idle source in creation order before any new one is made.
		for (int i = 0; i < m_instantiatedAudioSources.Count; i++){
			AudioSource source = m_instantiatedAudioSources[i];
			if (source.isPlaying){
				continue;
			}
			return source;
		}
		// When full and all are playing, hands back a random source, cutting off its sound.
		if (m_instantiatedAudioSources.Count == POOL_SIZE){
			// The integer overload of Random.Range excludes its upper bound, so with POOL_SIZE 5
			// the index falls in 0 to 4.
			int rnd_index = Random.Range(0, POOL_SIZE);
			return m_instantiatedAudioSources[rnd_index];
		}

		AudioSource s =  Instantiate<AudioSource>(audioSourcePrefab);
		m_instantiatedAudioSources.Add(s);
		s.gameObject.name = "Audio Source Template";
		s.transform.SetParent(this.m_transformCache);
		return s;
	}
}

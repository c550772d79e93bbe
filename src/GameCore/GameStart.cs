using UnityEngine;

namespace GameCore
{
	/// <summary>
	/// The game's start: registers the services and creates the scene objects the game runs on.
	/// </summary>
	public class GameStart : MonoBehaviour
	{
		void Awake()
		{
			new GameObject("AudioSourcePool").AddComponent<AudioSourcePool>().audioSourcePrefab = new GameObject("AudioSource").AddComponent<AudioSource>();
		}
	}
}

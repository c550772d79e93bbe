using DI;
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
			States.Init();
			gameObject.AddComponent<TimeController>();
			var ui = new GameObject("UI", typeof(Canvas));
			DependencyInjector.Register(new NavigationHistoryManager { contextOwner = ui.AddComponent<ContextOwner>() });

			new GameObject("AudioSourcePool").AddComponent<AudioSourcePool>().audioSourcePrefab = new GameObject("AudioSource").AddComponent<AudioSource>();

			States.Change<WorldMapState>();
		}
	}
}

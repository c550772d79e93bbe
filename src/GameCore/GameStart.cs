using DI;
using UnityEngine;
using Utils.Timers;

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
			GlobalEventSystem.EventListeners.Clear();
			var owner = new GameObject("UI", typeof(Canvas)).AddComponent<ContextOwner>();
			owner.canvas = owner.gameObject.AddComponent<UnityEngine.UI.Image>();
			DependencyInjector.Register(new NavigationHistoryManager { contextOwner = owner });
			DependencyInjector.Register(new DB.BaseModel());
			DependencyInjector.Register(new SaveData.SaveDataProxy());

			new GameObject("AudioSourcePool").AddComponent<AudioSourcePool>().audioSourcePrefab = new GameObject("AudioSource").AddComponent<AudioSource>();

			// The map is entered on the first frame, once every scene component has started.
			TimeController.RunCoroutine(CoroutineUtilities.CallOnNextFrame(States.Change<WorldMapState>));
		}
	}
}

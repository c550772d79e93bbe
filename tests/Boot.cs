using System.IO;
using GameCore;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game through its start, as the engine would, on a fresh data folder.</summary>
public static class Boot
{
	public static GameStart Game(string dataPath = null)
	{
		EngineLoop.Reset();
		Application.persistentDataPath = dataPath ?? Directory.CreateTempSubdirectory("game").FullName;
		var start = new GameObject("Game").AddComponent<GameStart>();
		EngineLoop.RunFrame();
		return start;
	}

	public static void Frames(float seconds) { EngineLoop.RunFrames(seconds); }

	/// <summary>Takes the player past the tutorials, whose highlights hold the map's pop-ups back.</summary>
	public static void PastTutorials()
	{
		Tutors.BasicTutorsFSM.StartFSM<Tutors.BasicTutorsFSM>();
		Utils.TutorHighlightUtils.ForceCloseTutorFade(DI.DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner);
	}

	/// <summary>A scene object carrying T, with its serialized references filled as a prefab's.</summary>
	public static T Spawn<T>() where T : Component
	{
		return Object.Instantiate(Resources.Load<T>(typeof(T).Name));
	}
}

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

	/// <summary>Taps the screen's fuel start button and runs frames past the race's start countdown.</summary>
	public static void Race(Component screen)
	{
		screen.GetComponentInChildren<Assets.Scripts.UI.SmallComponents.StageFuelButton>().button.onClick.Invoke();
		Frames(3.5f);
	}

	/// <summary>Opens the campaign stage's preview, as its car selection does, and starts its race.</summary>
	public static void CampaignRace(int stageId)
	{
		var preview = DI.DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.Push<UIRacePreviewPanelContext>();
		preview.Link(DI.DependencyInjector.Resolve<DB.BaseModel>().GetById<DB.Meta.StageMetaGrom>(stageId));
		Race(preview);
	}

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

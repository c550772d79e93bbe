using System.Collections.Generic;
using Assets.Scripts.UI.SmallComponents;
using DI;
using SaveData;
using UnityEngine;
using Utils.CustomEvents;
using Utils.Timers;

/// <summary>
/// The race's start: the try is counted, the fuel spent, and the countdown runs before RacePlayState.
/// </summary>
public class RaceStartState : BaseState
{
	const float COUNTDOWN_SECONDS = 3f;

	public override void Enter()
	{
		int stageId = RaceContextData.lastStage.id;
		// Only campaign races are counted: a special stage copies a campaign stage's id.
		if (!RaceContextData.IsLastRaceSpecial())
		{
			var statistics = DependencyInjector.Resolve<SaveDataProxy>().Get<StageStatisticsSaveData>();
			statistics.SetNumberOfTries(stageId, statistics.GetNumberOfTries(stageId) + 1);
		}
		DependencyInjector.Resolve<FuelService>().TrySpendFuel(StageFuelButton.FUEL_PER_RACE);
		// The track stand-in places no race points on the stage.
		DependencyInjector.Register(new RacePointsManager(new List<Vector2>()));
		GlobalEventSystem.GlobalEventSystem<RaceStartedEvent>.Raise(new RaceStartedEvent());
		Tutors.TutorialHelper.GetFSM().ProcessRaceStarted(stageId);
		TimeController.RunCoroutine(CoroutineUtilities.CallAfterSeconds(COUNTDOWN_SECONDS, States.Change<RacePlayState>));
	}
}

using DI;
using DynamicModels.Data;
using SaveData;
using Utils.CustomEvents;

/// <summary>
/// The race being driven, in the race window, until the race manager ends it.
/// </summary>
public class RacePlayState : BaseState
{
	public override void Enter()
	{
		DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner.Push<UIRaceWindowContext>();
	}

	/// <summary>
	/// A campaign race's result is recorded; the current tutorial may handle the end of the race,
	/// otherwise the results show.
	/// </summary>
	public void EndRace(int finishRank, float raceTime)
	{
		RaceSummary.current = new RaceSummary { finishRank = finishRank, raceTime = raceTime };
		if (!RaceContextData.IsLastRaceSpecial())
		{
			DependencyInjector.Resolve<SaveDataProxy>().Get<StageStatisticsSaveData>().AddResult(RaceContextData.lastStage.id, finishRank);
		}
		GlobalEventSystem.GlobalEventSystem<RaceEndedEvent>.Raise(new RaceEndedEvent());
		if (!Tutors.TutorialHelper.GetFSM().ProcessEndRace(DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner, finishRank == 1))
		{
			States.Change<RaceResultState>();
		}
	}
}

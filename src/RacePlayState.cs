using DI;
using DynamicModels.Data;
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
	/// The current tutorial may handle the end of the race; otherwise the results show.
	/// </summary>
	public void EndRace(int finishRank, float raceTime)
	{
		RaceSummary.current = new RaceSummary { finishRank = finishRank, raceTime = raceTime };
		GlobalEventSystem.GlobalEventSystem<RaceEndedEvent>.Raise(new RaceEndedEvent());
		if (!Tutors.TutorialHelper.GetFSM().ProcessEndRace(DependencyInjector.Resolve<NavigationHistoryManager>().contextOwner, finishRank == 1))
		{
			States.Change<RaceResultState>();
		}
	}
}

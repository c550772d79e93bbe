using Utils.Timers;

/// <summary>
/// Loads the race scene again for the same stage.
/// </summary>
public class RaceReloadState : BaseState
{
	public override void Enter()
	{
		TimeController.RunCoroutine(CoroutineUtilities.CallOnNextFrame(States.State<LoadRaceState>().LoadRace));
	}
}

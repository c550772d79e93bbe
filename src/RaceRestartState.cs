using Utils.Timers;

/// <summary>
/// Runs the same stage again in the loaded race scene.
/// </summary>
public class RaceRestartState : BaseState
{
	public override void Enter()
	{
		TimeController.RunCoroutine(CoroutineUtilities.CallOnNextFrame(States.Change<RaceStartState>));
	}
}

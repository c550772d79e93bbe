using UnityEngine.SceneManagement;

/// <summary>
/// Loads the race scene for the stage remembered in RaceContextData.
/// </summary>
public class LoadRaceState : BaseState
{
	public const string RACE_SCENE = "Race";

	public void LoadRace()
	{
		States.Change<LoadRaceState>();
	}

	public override void Enter()
	{
		SceneManager.LoadScene(RACE_SCENE);
	}
}

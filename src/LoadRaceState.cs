using UnityEngine;
using UnityEngine.SceneManagement;
using Utils.Timers;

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
		// What the race scene holds: the race with its manager, the player's car and the camera
		// following it.
		var car = new GameObject("PlayerCar", typeof(PelvaLix.Car), typeof(CarNitro), typeof(BaseCar)).AddComponent<PlayerCar>();
		car.baseCar = car.GetComponent<BaseCar>();
		car.baseCar.pelvaLix = car.GetComponent<PelvaLix.Car>();
		var race = new GameObject("Race", typeof(RaceManager)).AddComponent<RaceGameCtx>();
		race.raceManager = race.GetComponent<RaceManager>();
		race.playerCar = car;
		new GameObject("CameraSwitch").AddComponent<CameraSwitch>().car = car.baseCar;
		// The race starts once the scene has loaded, on the next frame.
		TimeController.RunCoroutine(CoroutineUtilities.CallOnNextFrame(States.Change<RaceStartState>));
	}
}

// Stand-in for the race simulation, which would outgrow all its callers: the race manager.
// Values the physics would set are plain fields.
using UnityEngine;

public class RaceManager : MonoBehaviour
{
    /// <summary>
    /// The simulation's finish: the player's rank and race time, handed to the game.
    /// </summary>
    public void Finish(int playerRank, float raceTime)
    {
        States.State<RacePlayState>().EndRace(playerRank, raceTime);
    }

    /// <summary>
    /// Stops the race where it is, ends it for the game and moves the game to state T.
    /// </summary>
    public void ForceExitAndChangeState<T>() where T : BaseState, new()
    {
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.RaceEndedEvent>.Raise(new Utils.CustomEvents.RaceEndedEvent());
        States.Change<T>();
    }

    /// <summary>
    /// The race pauses and resumes with the application while it is played.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (States.IsCurrent<RacePlayState>())
        {
            GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GamePausedEvent>.Raise(new Utils.CustomEvents.GamePausedEvent { isPaused = pauseStatus });
        }
    }
}

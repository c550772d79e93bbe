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
    /// Stops the race where it is and moves the game to state T.
    /// </summary>
    public void ForceExitAndChangeState<T>() where T : BaseState, new()
    {
        States.Change<T>();
    }
}

// Stand-in for the race simulation, which would outgrow all its callers: the race manager.
// Values the physics would set are plain fields.
using UnityEngine;

public class RaceManager : MonoBehaviour
{
    /// <summary>
    /// Stops the race where it is and moves the game to state T.
    /// </summary>
    public void ForceExitAndChangeState<T>() where T : BaseState, new()
    {
        States.Change<T>();
    }
}

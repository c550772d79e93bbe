// Stand-in for the race simulation, which would outgrow all its callers: the race in progress.
// Values the physics would set are plain fields.
using UnityEngine;

public class RaceGameCtx : MonoBehaviour
{
    public static RaceGameCtx instance { get; private set; }
    public PlayerCar playerCar;
    public RaceManager raceManager;

    void Awake()
    {
        instance = this;
    }
}

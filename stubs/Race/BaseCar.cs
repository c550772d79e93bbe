// Stand-in for the race simulation, which would outgrow all its callers: the base car.
// Values the physics would set are plain fields.
using UnityEngine;

public class BaseCar : MonoBehaviour
{
    public float curSpeedKPH;
    public PelvaLix.Car pelvaLix;
    public PositionOnTrack positionOnTrack = new PositionOnTrack();
}

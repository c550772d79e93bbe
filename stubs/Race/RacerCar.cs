// Stand-in for the race simulation, which would outgrow all its callers: the racing car (driver side).
// Values the physics would set are plain fields.
using UnityEngine;

public class RacerCar : MonoBehaviour
{
}

// Stand-in for the race simulation, which would outgrow all its callers: the car in the race scene (the player's).
// Values the physics would set are plain fields.
using UnityEngine;

public class PlayerCar : MonoBehaviour
{
    public BaseCar baseCar;
}

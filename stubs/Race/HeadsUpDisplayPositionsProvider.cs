// Stand-in for the race simulation, which would outgrow all its callers: the HUD anchors in the car's cockpit.
// Values the physics would set are plain fields.
using UnityEngine;

public class HeadsUpDisplayPositionsProvider : MonoBehaviour
{
    public Transform healthDisplayPosition;
    public Transform speedometerDisplayPosition;
}

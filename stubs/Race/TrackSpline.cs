// Stand-in for the race simulation, which would outgrow all its callers: the track spline.
// Values the physics would set are plain fields.
using UnityEngine;

public class TrackSpline : MonoBehaviour
{
}

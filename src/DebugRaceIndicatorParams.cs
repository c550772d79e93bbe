/*
 * Component holding one inspector toggle, use3DSpeedometer, which is off by default.
 */
using UnityEngine;

public class DebugRaceIndicatorParams : MonoBehaviour
{
    public bool use3DSpeedometer = false;
}

// Stand-in for the race simulation, which would outgrow all its callers: the camera switch (the car the cameras follow).
// Values the physics would set are plain fields.
using UnityEngine;

public class CameraSwitch : MonoBehaviour
{
    public static CameraSwitch instance { get; private set; }
    public BaseCar car;

    void Awake()
    {
        instance = this;
    }
}

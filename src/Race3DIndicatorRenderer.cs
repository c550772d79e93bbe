/*
 * Makes the race indicators sit inside the player car's cockpit. SetCockpitPosition moves the
 * health and speed indicators onto anchor transforms found on the car, and EnableViews shows or
 * hides both indicators together.
 */
using PelvaLix;
using UnityEngine;
using Utils;

public class Race3DIndicatorRenderer : RaceIndicatorRenderer
{
    CockpitCamera m_CockpitCamera;
    HeadsUpDisplayPositionsProvider m_headsUpDisplay;

    [Space(10)]
    public Transform healthIndicator;
    public Transform speedIndicator;

    public void SetCockpitPosition(BaseCamera cockpitCamera)
    {
        if (cockpitCamera != null)
        {
            // A camera that is not a CockpitCamera sets the field to null, while a null argument
            // keeps the camera stored earlier.
            m_CockpitCamera = cockpitCamera as CockpitCamera;
        }
        RaceGameCtx race = RaceGameCtx.instance;

        if (race == null || m_CockpitCamera == null) return;

        m_headsUpDisplay = race.playerCar.GetComponentInChildren<HeadsUpDisplayPositionsProvider>();

        if (m_headsUpDisplay == null)
            return;

        // Zeroing local position and rotation after reparenting snaps the indicator exactly onto
        // its anchor.
        healthIndicator.SetParent(m_headsUpDisplay.healthDisplayPosition);
        healthIndicator.localPosition = Vector3.zero;
        healthIndicator.localRotation = Quaternion.identity;

        speedIndicator.SetParent(m_headsUpDisplay.speedometerDisplayPosition);
        speedIndicator.localPosition = Vector3.zero;
        speedIndicator.localRotation = Quaternion.identity;
    }

    public void EnableViews(bool isEnabled)
    {
        healthIndicator.gameObject.SetActive(isEnabled);
        speedIndicator.gameObject.SetActive(isEnabled);
    }
}

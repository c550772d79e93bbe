/*
 * Holds a nitro ratio that raises NitroValueChangedEvent on each real change and, while activated,
 * drains it every frame until empty.
 */
using System;
using UnityEngine;

/// <summary>
/// The car's nitro tank: the race fills nitroRatio (0..1), and it burns while activated.
/// </summary>
public class CarNitro : MonoBehaviour
{
    public float burnPerSecond = 0.25f;
    public bool activated;

    public event Action<CarNitro> NitroValueChangedEvent;

    float m_nitroRatio;

    public float nitroRatio
    {
        get { return m_nitroRatio; }
        set
        {
            // Equal values are skipped, so subscribers hear only actual changes.
            if (m_nitroRatio == value) return;
            m_nitroRatio = value;
            NitroValueChangedEvent.Call(this);
        }
    }

    public bool IsReadyToActivate()
    {
        return !activated && m_nitroRatio > 0f;
    }

    void Update()
    {
        if (activated)
        {
            // Example: with burnPerSecond 0.25 a full tank lasts 4 seconds; Max stops it below
            // zero.
            nitroRatio = Mathf.Max(0f, m_nitroRatio - burnPerSecond * Time.deltaTime);
            // Activation switches itself off once the tank is empty.
            activated = m_nitroRatio > 0f;
        }
    }
}

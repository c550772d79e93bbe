/*
 * Wraps an array of Toggles so callers can read or set which one is on by index and hear when any
 * toggle turns on. Listening starts with StartListenToToggles and must be undone with
 * StopListenToToggles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IndexedToggles : MonoBehaviour
{
    public Toggle[] toggles = new Toggle[]{};
    public event Action ToggeSwitchedOnEvent = null;

    public void StartListenToToggles()
    {
        for(int i = 0; i < toggles.Length; i++)
            toggles[i].onValueChanged.AddListener(OnToggleValueChanged);
    }

    public void StopListenToToggles()
    {
        for(int i = 0; i < toggles.Length; i++)
            toggles[i].onValueChanged.RemoveListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool on)
    {
        // Only a switch to on raises the event; a toggle turning off does not.
        if (on)
        {
            ToggeSwitchedOnEvent.Call();
        }
    }

    public int GetActiveToggleIndex()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].isOn)
                return i;
        }
        // With no toggle on, or an empty array, index 0 is returned, the same as when the first
        // toggle is on.
        return 0;
    }

    public bool GetActiveToggleOnOff()
    {
        if (toggles.Length > 0)
            return toggles[0].isOn;
        return false;
    }

    public void SetActiveToggleIndex(int index)
    {
        if (index >= 0 && index < toggles.Length)
            toggles[index].isOn = true;
    }
}

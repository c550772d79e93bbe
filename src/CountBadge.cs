/*
 * Shows a count badge: Set makes the container visible and writes the string, while SetActive only
 * changes visibility.
 */
using TMPro;
using UnityEngine;

public class CountBadge : MonoBehaviour
{
    public GameObject container;
    public TextMeshProUGUI countText;

    public void Set(string stringValue)
    {
        SetActive(true);
        UIUtils.SetText(countText, stringValue, false);
    }
    
    public void SetActive(bool value)
    {
        UIUtils.SetActive(container, value);
    }
}

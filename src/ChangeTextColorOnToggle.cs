/*
 * Keeps the color of a TextMeshPro label in step with a Toggle on the same object, using onColor
 * while on and offColor while off.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TextMeshProUGUI))]
[RequireComponent(typeof(Toggle))]
public class ChangeTextColorOnToggle : MonoBehaviour
{
    public Color onColor;
    public Color offColor;

    private TextMeshProUGUI m_text;
    private Toggle m_toggle;
    
    void Awake()
    {
        m_text = GetComponent<TextMeshProUGUI>();
        m_toggle = GetComponent<Toggle>();
        // The color only changes on a value change, so the label keeps its starting color until
        // the first switch.
        m_toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool isOn)
    {
        m_text.color = isOn ? onColor : offColor;
    }
}

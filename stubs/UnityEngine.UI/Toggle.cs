// Stand-in for Unity's UnityEngine.UI.Toggle: setting isOn raises onValueChanged and, in a group,
// switches the others off.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        ToggleGroup m_group;
        bool m_isOn;

        public ToggleGroup group
        {
            get { return m_group; }
            set
            {
                if (m_group != null) m_group.UnregisterToggle(this);
                m_group = value;
                // Registers even while the toggle is inactive, unlike Unity, which registers and
                // notifies only an active toggle.
                if (m_group != null) { m_group.RegisterToggle(this); if (m_isOn) m_group.NotifyToggleOn(this); }
            }
        }

        public bool isOn
        {
            get { return m_isOn; }
            set
            {
                if (m_isOn == value) return;
                if (!value && m_group != null && !m_group.allowSwitchOff && !m_group.IsSwitchingOff) return;
                m_isOn = value;
                if (value && m_group != null) m_group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }
    }
}

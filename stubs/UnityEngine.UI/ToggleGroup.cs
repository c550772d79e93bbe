// Stand-in for Unity's UnityEngine.UI.ToggleGroup: one toggle on at a time.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;
        readonly List<Toggle> m_toggles = new List<Toggle>();
        internal bool IsSwitchingOff;

        public void RegisterToggle(Toggle toggle) { if (!m_toggles.Contains(toggle)) m_toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) { m_toggles.Remove(toggle); }

        /// <summary>
        /// A toggle that is not registered with the group is not checked in this stub; Unity throws
        /// an ArgumentException for it.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle)
        {
            IsSwitchingOff = true;
            foreach (var t in m_toggles.ToArray()) if (t != toggle) t.isOn = false;
            IsSwitchingOff = false;
        }

        public void SetAllTogglesOff()
        {
            IsSwitchingOff = true;
            foreach (var t in m_toggles.ToArray()) t.isOn = false;
            IsSwitchingOff = false;
        }
    }
}

// Stand-in for Unity's UnityEngine.Behaviour: the enabled flag, with Awake, OnEnable and OnDisable
// sent when the component or its object turns on or off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_enabled = true;
        internal bool m_awoken;
        internal bool m_started;
        internal bool m_onEnableSent;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (!gameObject.activeInHierarchy) return;
                if (value) OnBecameActive(); else OnBecameInactive();
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && gameObject.activeInHierarchy && !m_destroyed; } }

        internal void OnBecameActive()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                EngineLoop.Register(this);
                Send("Awake");
            }
            if (m_enabled && !m_onEnableSent && gameObject.activeInHierarchy && !m_destroyed)
            {
                m_onEnableSent = true;
                Send("OnEnable");
            }
        }

        internal void OnBecameInactive()
        {
            if (!m_onEnableSent) return;
            m_onEnableSent = false;
            Send("OnDisable");
        }

        internal virtual void Send(string message) { }
    }
}

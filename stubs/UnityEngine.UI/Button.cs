// Stand-in for Unity's UnityEngine.UI.Button: its onClick runs when a tap is simulated through Press.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void Press() { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }
}

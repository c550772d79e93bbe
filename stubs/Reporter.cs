// Stand-in for the Reporter log viewer: a component that shows and hides its log window and sends
// OnShowReporter / OnHideReporter to its object when it does.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public bool show { get; private set; }

    public void ShowReporter()
    {
        show = true;
        gameObject.SendMessage("OnShowReporter", SendMessageOptions.DontRequireReceiver);
    }

    public void HideReporter()
    {
        show = false;
        gameObject.SendMessage("OnHideReporter", SendMessageOptions.DontRequireReceiver);
    }
}

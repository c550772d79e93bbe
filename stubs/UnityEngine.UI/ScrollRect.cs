// Stand-in for Unity's UnityEngine.UI.ScrollRect: keeps its scroll position.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
    }
}

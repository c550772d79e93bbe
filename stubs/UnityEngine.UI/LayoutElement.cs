// Stand-in for Unity's UnityEngine.UI.LayoutElement.
namespace UnityEngine.UI
{
    public class LayoutElement : MonoBehaviour
    {
        public float minWidth = -1;
        public float minHeight = -1;
    }
}

// Stand-in for Unity's UnityEngine.UI.LayoutElement.
namespace UnityEngine.UI
{
    public class LayoutElement : MonoBehaviour
    {
        public bool ignoreLayout;
        public float minWidth = -1;
        public float minHeight = -1;
        public float preferredWidth = -1;
        public float preferredHeight = -1;
        public float flexibleWidth = -1;
        public float flexibleHeight = -1;
    }
}

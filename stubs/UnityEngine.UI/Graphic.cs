// Stand-in for Unity's UnityEngine.UI.Graphic: a colour that the screen keeps.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
    }
}

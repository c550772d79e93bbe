// Stand-in for Unity's UnityEngine.UI.Image: keeps the sprite and fill shown.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}

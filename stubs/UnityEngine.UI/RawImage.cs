// Stand-in for Unity's UnityEngine.UI.RawImage: keeps the texture shown.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture2D texture;
    }
}

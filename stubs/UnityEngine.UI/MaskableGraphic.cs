// Stand-in for Unity's UnityEngine.UI.MaskableGraphic.
namespace UnityEngine.UI
{
    public class MaskableGraphic : Graphic { }
}

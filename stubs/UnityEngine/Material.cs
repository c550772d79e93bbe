// Stand-in for Unity's UnityEngine.Material.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }
}

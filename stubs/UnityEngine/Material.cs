// Stand-in for Unity's UnityEngine.Material.
namespace UnityEngine
{
    public class Material : Object
    {
    }
}

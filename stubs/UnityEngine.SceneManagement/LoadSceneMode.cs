// Stand-in for Unity's UnityEngine.SceneManagement.LoadSceneMode.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }
}

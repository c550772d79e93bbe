// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: keeps the name of the scene asked for.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string lastLoadedScene { get; private set; }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { lastLoadedScene = sceneName; }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
    }
}

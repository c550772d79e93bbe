// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: keeps the name of the scene asked for;
// a single-mode load destroys the root objects not kept by DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string lastLoadedScene { get; private set; }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            lastLoadedScene = sceneName;
            if (mode != LoadSceneMode.Single) return;
            foreach (var go in GameObject.s_live.ToArray())
                if (go.transform.parent == null && !go.m_keepOnLoad) Object.Destroy(go);
        }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
    }
}

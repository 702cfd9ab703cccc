// Stand-in for the Unity engine's UnityEngine.SceneManagement: a load requested here happens at
// the end of the frame, through the loader that the host registered for that build index or name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Host.RequestScene(Host.SceneName(sceneBuildIndex)); }

        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
    }
}

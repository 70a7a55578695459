// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager, running the scene builders the host registered (the real engine is not available here).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.LoadScene(sceneName);
        }
    }
}

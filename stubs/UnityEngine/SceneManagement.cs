// Stands in for Unity's scene loading (UnityEngine.SceneManagement): it records the scene asked
// for, and the host loads it after the frame, as Unity does on the next frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Not in Unity: the scene last asked for, until the host loads it.
        public static string RequestedScene;

        public static void LoadScene(string sceneName)
        {
            RequestedScene = sceneName;
        }
    }
}

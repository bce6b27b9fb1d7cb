// Stand-in for Unity's scene manager. No scene is written here, so a load only logs the name
// and records it; the objects stay.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Reader: the last scene asked for, null since FrameLoop.Clear.</summary>
        public static string lastAsked;

        public static void LoadScene(string sceneName)
        {
            Debug.Log("Scene asked: " + sceneName);
            lastAsked = sceneName;
        }
    }
}

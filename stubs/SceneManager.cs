// Stand-in for Unity's UnityEngine.SceneManagement: scenes are names; the example builds each scene's objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static string loading;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Any name loads here; Unity refuses scenes missing from the build.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            loading = sceneName;
        }

        // The host's part, at the end of a frame: the scene asked for, if any, replaces the active one and its
        // coroutines end; true tells the host to build the new scene's objects.
        public static bool FinishLoad()
        {
            if (loading == null)
                return false;
            active = new Scene { name = loading };
            loading = null;
            MonoBehaviour.StopAll();
            return true;
        }
    }
}

// Stand-in for the Unity engine (not Unity's code): scene loading. A load takes effect at the end of the
// frame: the scene's objects go, the active scene's name changes and sceneLoaded lets the host build it.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void EndOfFrame()
        {
            if (pending == null)
            {
                return;
            }
            active = new Scene { name = pending };
            pending = null;
            EngineHost.ClearScene();
            sceneLoaded?.Invoke(active);
        }

        internal static void Reset()
        {
            active = new Scene { name = string.Empty };
            pending = null;
            sceneLoaded = null;
        }
    }
}

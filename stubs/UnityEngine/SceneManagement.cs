// Stand-in for the Unity engine, not Unity: scene loading. The host builds each scene's objects in sceneLoaded.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "" };

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Takes effect at the end of the frame: every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        internal static void Loaded(string name)
        {
            active = new Scene { name = name };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

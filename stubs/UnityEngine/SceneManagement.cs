// Stand-in for the Unity engine (UnityEngine.SceneManagement): a load takes effect at the start of the
// next frame; it destroys every object not kept by DontDestroyOnLoad, makes the scene active and raises
// sceneLoaded, where the host builds the scene's objects. Engine.BuildScenes gives the build order.
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active = new Scene { buildIndex = -1 };
        static string pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => pending = sceneName;
        public static void LoadScene(int sceneBuildIndex) => pending = Engine.BuildScenes[sceneBuildIndex];
        public static Scene GetActiveScene() => active;

        internal static void LoadPending()
        {
            if (pending == null) return;
            var sceneName = pending;
            pending = null;
            foreach (var go in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToArray())
                Object.Destroy(go);
            active = new Scene { name = sceneName, buildIndex = Array.IndexOf(Engine.BuildScenes, sceneName) };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            pending = null;
            active = new Scene { buildIndex = -1 };
        }
    }
}

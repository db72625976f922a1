// Stand-in for the Unity engine's player loop: the host (the example, the tests) calls Frame or Run to
// let game time pass, and Reset for a fresh start of the player with an empty world.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object target, float due)> doomed = new List<(Object, float)>();
        internal static int frameCount;

        // The scene names in build order, as the host's build settings give them.
        public static string[] BuildScenes = new string[0];

        // One frame: pending scene load, Start, FixedUpdate, Update, due invokes and coroutines, timed
        // destroys. Exceptions from the scripts are not caught.
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            SceneManager.LoadPending();
            foreach (var b in behaviours.ToArray())
                if (b.live && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var b in behaviours.ToArray())
                    if (b.live && b.started) b.Call(message);
            foreach (var b in behaviours.ToArray()) b.RunTimers();
            foreach (var d in doomed.Where(d => d.due <= Time.time).ToArray())
            {
                doomed.Remove(d);
                Object.Destroy(d.target);
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)System.Math.Ceiling(seconds / FrameTime - 0.001f);
            for (int i = 0; i < frames; i++) Frame(FrameTime);
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Object.Destroy(go);
            doomed.Clear();
            SceneManager.Reset();
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            PlayerPrefs.Forget();
        }

        internal static void DestroyLater(Object target, float due) => doomed.Add((target, due));
    }
}

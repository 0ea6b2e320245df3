// Stand-in for the Unity engine's player loop and its static services (UnityEngine, UnityEngine.SceneManagement):
// the frame, scenes, time, input, PlayerPrefs and Application. Engine is the part that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName;
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static AsyncOperation pending;
        internal static int frameCount;
        static KeyCode? pressed, down;

        public static void Reset()
        {
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            pending = null;
            pressed = null;
            Social.localUser = new SocialPlatforms.LocalUser();
            Social.achievements.Clear();
            Social.scores.Clear();
            Social.shown.Clear();
            Application.openedUrls.Clear();
            Application.quit = false;
            MeldeniaSdk.instance = new MeldeniaSdk();
        }

        public static void Load(string name)
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            sceneName = name;
            scenes[name]();
        }

        public static void PressKey(KeyCode key)
        {
            pressed = key;
        }

        public static void Frame()
        {
            down = pressed;
            pressed = null;
            while (Pass("Awake", s => !s.awoken, s => s.awoken = true) | Pass("Start", s => s.awoken && s.enabled && !s.started, s => s.started = true))
            {
            }
            if (Time.timeScale > 0)
            {
                Pass("FixedUpdate", Running, s => { });
                foreach (Rigidbody2D body in Components<Rigidbody2D>())
                {
                    body.Step();
                }
            }
            Pass("Update", Running, s => { });
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < frameCount && Time.time >= coroutine.resumeAt && !coroutine.Resume())
                {
                    coroutines.Remove(coroutine);
                }
            }
            Pass("LateUpdate", Running, s => { });
            Time.time += Time.deltaTime;
            frameCount++;
            if (pending != null && pending.allowSceneActivation)
            {
                pending.isDone = true;
                Load(pending.sceneName);
                pending = null;
            }
        }

        internal static bool KeyDown(KeyCode key)
        {
            return down == key;
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        static bool Running(MonoBehaviour script)
        {
            return script.started && script.enabled;
        }

        static IEnumerable<T> Components<T>()
        {
            return objects.ToArray().SelectMany(go => go.GetComponents<T>());
        }

        static bool Pass(string message, Func<MonoBehaviour, bool> due, Action<MonoBehaviour> mark)
        {
            bool called = false;
            foreach (MonoBehaviour script in Components<MonoBehaviour>())
            {
                if (script.gameObject.activeInHierarchy && due(script))
                {
                    mark(script);
                    script.Call(message);
                    called = true;
                }
            }
            return called;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
        /// <summary>
        /// Every frame lasts exactly 0.02 s times timeScale here, unlike Unity, where deltaTime is
        /// the measured frame time.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.KeyDown(key);
        }

        public static float GetAxisRaw(string axisName)
        {
            // Every axis reads 0 in this stub, unlike Unity, which returns the current input for a
            // configured axis.
            return 0;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static List<string> openedUrls = new List<string>();
        public static bool quit;

        public static void OpenURL(string url)
        {
            // This only prints and records the URL, whereas Unity opens it.
            Console.WriteLine("open URL " + url);
            openedUrls.Add(url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            // This only sets a flag and the loop keeps running, unlike a built Unity player, which
            // closes.
            quit = true;
        }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool allowSceneActivation = true;
        public bool isDone;
        public float progress = 0.9f;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Engine.pending = new AsyncOperation { sceneName = sceneName };
        }
    }
}

// The scripts only name these two namespaces in their usings; a namespace with no type is not seen across assemblies.
namespace UnityEngine.EventSystems
{
    class EventSystem
    {
    }
}

namespace UnityEngine.Advertisements
{
    class Advertisement
    {
    }
}

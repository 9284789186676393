// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): Unity is not rebuilt.
// It holds the members the game's scripts call, and Engine, what the host runs in Unity's place:
// frames that run Start once, then Update, then the Invoke calls that have come due, and scene
// loads that the host answers by creating the scene's objects (no scene files exist).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// In this stub, removal happens within the call; Unity delays actual destruction until
        /// after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            else
                Engine.objects.Remove((GameObject)obj);
        }

        /// <summary>
        /// This stub accepts only a GameObject and throws an invalid cast for a Component, whereas
        /// Unity keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal bool alive => !destroyed && !gameObject.destroyed && gameObject.activeSelf;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        // Unity calls its messages by name, private methods too.
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;
        internal bool keptOnLoad;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                    script.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour script)
                script.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// When no script defines the method, this stub does nothing, whereas Unity's default
        /// RequireReceiver option logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }
    }

    public class Transform
    {
        Vector3 facing = Vector3.forward;

        public Vector3 position { get; set; }
        /// <summary>
        /// Here this is the same value as position, since transforms have no parent; in Unity it is
        /// relative to the parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public void LookAt(Vector3 worldPosition)
        {
            float distance = Vector3.Distance(position, worldPosition);
            if (distance > 0)
                facing = (worldPosition - position) * (1 / distance);
        }

        // Moves in the object's own axes; objects here turn about the vertical axis only.
        public void Translate(Vector3 translation)
        {
            position = position + new Vector3(facing.z, 0, -facing.x) * translation.x + new Vector3(0, translation.y, 0) + facing * translation.z;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for the process only, whereas Unity writes player prefs to disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        /// <summary>
        /// Every Frame sets this to FrameTime (1/60 s), and it is 0 before the first frame, whereas
        /// Unity measures each frame's real length.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        // The phone's browser is not rebuilt: the address is printed and kept.
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("browser: " + url);
        }
    }

    public enum KeyCode { R }

    public static class Input
    {
        internal static KeyCode? released;

        public static bool GetKeyUp(KeyCode key) => released == key;
    }

    // The host's side: what Unity itself does between the scripts' calls.
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double time;

        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            time = 0;
            Input.released = null;
            PlayerPrefs.DeleteAll();
            SceneManager.Reset();
        }

        // The key counts as released during the next frame only.
        public static void ReleaseKey(KeyCode key) => Input.released = key;

        public static void Run(float seconds)
        {
            for (double end = time + seconds - 1e-6; time < end;)
                Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            time += FrameTime;
            foreach (MonoBehaviour script in Scripts())
                if (script.alive && !script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            foreach (MonoBehaviour script in Scripts())
                if (script.alive && script.started)
                    script.Call("Update");
            while (true)
            {
                var call = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).FirstOrDefault();
                if (call.script == null) break;
                invokes.Remove(call);
                if (!call.script.destroyed && !call.script.gameObject.destroyed)
                    call.script.Call(call.method);
            }
            Input.released = null;
            SceneManager.Apply();
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<string> buildOrder = new List<string>();
        static Scene active;
        static string pending;

        // Called once a scene has loaded, so that the host creates its objects.
        public static Action<Scene> sceneLoaded;

        // As in Unity, the load happens at the end of the frame.
        public static void LoadScene(string sceneName) => pending = sceneName;
        /// <summary>
        /// Here an index counts scenes in the order they first loaded, not Unity's build settings
        /// list, and an index for a scene not yet loaded throws.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => pending = buildOrder[sceneBuildIndex];
        public static Scene GetActiveScene() => active;

        internal static void Reset()
        {
            buildOrder.Clear();
            active = default;
            pending = null;
            sceneLoaded = null;
        }

        internal static void Apply()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            foreach (GameObject gameObject in Engine.objects.Where(o => !o.keptOnLoad).ToList())
                Object.Destroy(gameObject);
            if (!buildOrder.Contains(sceneName))
                buildOrder.Add(sceneName);
            active = new Scene { name = sceneName, buildIndex = buildOrder.IndexOf(sceneName) };
            sceneLoaded?.Invoke(active);
        }
    }
}

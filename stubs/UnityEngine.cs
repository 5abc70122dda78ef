// Stand-in for the Unity engine (UnityEngine, UnityEngine.Events, UnityEngine.UI), which is not on this
// machine: only the members that src/ and the example call, plus Engine, which plays the engine's part
// (scenes, frames, Start and Update, coroutines, Destroy). Sound, links and logs are printed lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public float sqrMagnitude => x * x + y * y;
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        Vector3 angles;
        // Reads back in 0..360, as Unity's does.
        public Vector3 eulerAngles
        {
            get => new Vector3(Degrees(angles.x), Degrees(angles.y), Degrees(angles.z));
            set => angles = value;
        }
        static float Degrees(float angle) => (angle % 360 + 360) % 360;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        /// <summary>
        /// This returns nothing, while Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public static void Destroy(GameObject obj) => Engine.destroying.Add(obj);
        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;
    }

    public class GameObject
    {
        public string name, tag;
        public bool active = true;
        public readonly Transform transform;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        public void SendMessage(string methodName, object value = null)
        {
            // A method no component has is skipped without a word here. Unity's SendMessage by
            // default logs an error when no receiver is found.
            foreach (var component in components.ToList()) Engine.Call(component, methodName, value);
        }
    }

    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static (string name, Action build)[] scenes;
        internal static int? loading;

        // Launches the game: reads PlayerPrefs back, loads scene 0 and runs its first frame.
        public static void Start(params (string name, Action build)[] levels)
        {
            scenes = levels;
            objects.Clear();
            coroutines.Clear();
            Application.quitting = false;
            Time.timeScale = 1;
            PlayerPrefs.Load();
            loading = 0;
            Flush();
            Frame();
        }

        internal static int IndexOf(string scene) => Array.FindIndex(scenes, s => s.name == scene);

        // One frame: new components start, then the frame's input events (a click, a trigger) come, then
        // Update on active objects, then the coroutines that are due.
        public static void Frame(Action events = null, params Touch[] touches)
        {
            if (Application.quitting) return;
            Input.touches = touches;
            // deltaTime here is a fixed 0.02 s times timeScale. In Unity it is the measured time
            // of the last frame.
            Time.deltaTime = frameTime * Time.timeScale;
            var resuming = coroutines.ToList(); // those started in this frame go on next frame
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Call(b, "Start");
            }
            events?.Invoke();
            foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy)) Call(b, "Update");
            foreach (var c in resuming)
            {
                if (c.routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0) continue;
                coroutines.Remove(c);
                Step(c.owner, c.routine);
            }
            Flush();
        }

        // End of frame: destroyed objects go, their coroutines stop, and a requested scene replaces the
        // current one but for DontDestroyOnLoad objects.
        static void Flush()
        {
            objects.RemoveAll(o => destroying.Contains(o) || loading != null && !o.kept);
            destroying.Clear();
            coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
            if (loading is int level)
            {
                loading = null;
                Application.loadedLevel = level;
                scenes[level].build();
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((owner, routine));
        }

        internal static void Call(Component component, string methodName, object value = null)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); } // logged, and the game goes on
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; }
    }

    // A screen rectangle in pixels, given by its centre and size.
    public class GUIElement : Component
    {
        public Vector2 center, size;
        public bool HitTest(Vector2 point) => Math.Abs(point.x - center.x) * 2 <= size.x && Math.Abs(point.y - center.y) * 2 <= size.y;
    }

    public class GUITexture : GUIElement { }

    public class GUIText : GUIElement
    {
        public string text;
    }

    // Kept in PlayerPrefs.txt, one key=value a line, read back when the game starts.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        internal static readonly SortedDictionary<string, float> values = new SortedDictionary<string, float>();
        public static float GetFloat(string key) => values.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) => values[key] = value;
        public static int GetInt(string key) => (int)GetFloat(key);
        public static void SetInt(string key, int value) => SetFloat(key, value);
        public static void Save() =>
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (var pair in File.ReadAllLines(file).Select(l => l.Split('=')))
                values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        internal static bool quitting;
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitting = true;
        }
        public static void LoadLevel(int index) => Engine.loading = index;
        public static void LoadLevel(string name) => LoadLevel(Engine.IndexOf(name));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    // Posts the form at once and waits for the reply; text stays empty when the request fails.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        public readonly string text = "";
        public WWW(string url, WWWForm form)
        {
            // The constructor blocks until the reply has been read. Unity's WWW returns at once,
            // and its text is ready only once the request is done.
            try { text = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result.Content.ReadAsStringAsync().Result; }
            catch (AggregateException) { }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("AudioSource plays " + clip.name);
    }

    public class Collider : Component { }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Here Button derives from Component, so Engine never calls Start or Update on it. In Unity
    /// UI, Button is a MonoBehaviour.
    /// </summary>
    public class Button : Component
    {
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

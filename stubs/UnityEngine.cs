// Stand-in for the Unity engine: the members the game calls, and the player loop that drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Hands back the original itself and ignores position and rotation; Unity's Instantiate
        /// makes a new copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return original;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (value && Engine.loaded) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Unlike Unity, adding a component here calls no Awake, even on an active object; only
        /// Engine.Load and a later SetActive(true) awaken behaviours.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        /// <summary>
        /// A plain field here, so localPosition.y can be assigned in place. In Unity localPosition
        /// is a property that returns a copy, and that assignment does not compile.
        /// </summary>
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine. The routine runs to its first yield at
        /// once, as in Unity.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public enum FontStyle { Normal }

    public class Font : Object
    {
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            Console.WriteLine("[font] " + characters + " at " + size);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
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
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class Screen
    {
        public static int width = 720, height = 1280;

        /// <summary>
        /// Takes effect at once here; Unity applies a resolution change only after the current
        /// frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum RuntimePlatform { IPhonePlayer, Android }

    public class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] " + url);
        }

        public static void Quit()
        {
            Engine.Send("OnApplicationQuit", null);
            Engine.quit = true;
        }
    }

    public class PlayerPrefs
    {
        const string FILE = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs()
        {
            if (prefs == null)
            {
                prefs = new Dictionary<string, string>();
                if (File.Exists(FILE))
                {
                    foreach (string line in File.ReadAllLines(FILE))
                    {
                        string[] pair = line.Split('\t');
                        prefs[pair[0]] = pair[1];
                    }
                }
            }
            return prefs;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return HasKey(key) ? int.Parse(prefs[key]) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? prefs[key] : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        /// <summary>
        /// Each Set and DeleteKey rewrites the whole file at once here, while Unity keeps changes
        /// in memory until Save or quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Prefs()[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Prefs().ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Prefs().Remove(key);
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(FILE, Prefs().Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }
    }

    public class Social
    {
        static Dictionary<string, long> boards = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board) || boards[board] < score) boards[board] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var board in boards) Console.WriteLine("[leaderboard] " + board.Key + ": " + board.Value);
        }
    }

    /// <summary>
    /// The player loop: Awake, Start, Update, coroutines and tweens, frame by frame in game time.
    /// </summary>
    public class Engine
    {
        /// <summary>
        /// Every frame advances game time by exactly FRAME, 1/16 s, unlike Unity's measured frame
        /// time.
        /// </summary>
        public const float FRAME = 1 / 16f;
        public static List<GameObject> objects = new List<GameObject>();
        public static float time;
        internal static bool loaded, quit;
        static List<MonoBehaviour> live = new List<MonoBehaviour>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

        /// <summary>Awakes every active object of the scene, parents before children.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject obj in objects.Where(o => o.transform.parent == null).ToList())
                if (obj.activeSelf) Awaken(obj);
        }

        /// <summary>
        /// Calls only Awake; Unity would also call OnEnable on each enabled behaviour.
        /// </summary>
        internal static void Awaken(GameObject obj)
        {
            if (!obj.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                if (live.Contains(behaviour)) continue;
                live.Add(behaviour);
                Call(behaviour, "Awake");
            }
            foreach (Transform child in obj.transform) Awaken(child.gameObject);
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null) info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : args);
        }

        /// <summary>Sends a message such as OnApplicationPause to every live behaviour.</summary>
        public static void Send(string method, params object[] args)
        {
            foreach (MonoBehaviour behaviour in live.ToList())
                if (behaviour.gameObject.activeInHierarchy) Call(behaviour, method, args);
        }

        public static void Pause(bool paused)
        {
            Send("OnApplicationPause", paused);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(new KeyValuePair<IEnumerator, float>(routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Runs frames for the given span of game time.</summary>
        public static void Run(float seconds)
        {
            for (float end = time + seconds; time < end && !quit;)
            {
                time += FRAME;
                for (int i = 0; i < live.Count; i++)
                    if (live[i].gameObject.activeInHierarchy && started.Add(live[i])) Call(live[i], "Start");
                foreach (MonoBehaviour behaviour in live.ToList())
                    if (started.Contains(behaviour) && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
                foreach (var routine in routines.Where(r => r.Value <= time).ToList())
                {
                    routines.Remove(routine);
                    Resume(routine.Key);
                }
                LeanTween.update(time);
            }
        }
    }
}

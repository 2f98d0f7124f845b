// Stand-in for the Unity engine: only the API that src/ calls, plus the few members marked
// "stand-in only" that the host (example/, tests/) needs to lay out scenes and drive frames.
// Unity itself is not here; this is no renderer and no physics, only objects, scripts and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public record struct Ray(Vector3 origin, Vector3 direction);

    public record struct Color(float r, float g, float b, float a);

    public static class Mathf {
        public const float Infinity = float.PositiveInfinity;
    }

    public class ExecuteInEditModeAttribute : Attribute {
    }

    public class Object {
        /// <summary>
        /// Removal takes effect at once here, whereas Unity destroys the object only after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object thing) {
            if (thing is Component c) c.gameObject.components.Remove(c);
            else GameObject.live.Remove((GameObject) thing);
        }
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();

        public GameObject(string name) {
            this.name = name;
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// A message that no script handles is ignored here; Unity by default logs an error when
        /// nothing receives it.
        /// </summary>
        public void SendMessage(string method) {
            foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Call(method);
        }

        /// <summary>
        /// Inactive objects are found here too; Unity's Find returns only active ones.
        /// </summary>
        public static GameObject Find(string name) => live.Find(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => live.Where(g => g.tag == tag).ToArray();
    }

    /// <summary>No rotation or scale: position is the parent's position plus localPosition.</summary>
    public class Transform {
        public Transform parent;
        public Vector3 localPosition;

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class WaitForSeconds {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Awake, Start, Update and the mouse messages are found by name, as Unity does.</summary>
    public class MonoBehaviour : Component {
        static readonly List<(MonoBehaviour by, IEnumerator routine, float due)> routines = new();
        bool started;

        internal bool alive => GameObject.live.Contains(gameObject) && gameObject.components.Contains(this);

        internal void Call(string method) => GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(this, null);

        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext())
                routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Frame() {
            var all = GameObject.live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            var waiting = routines.ToList();
            var fresh = all.Where(m => !m.started).ToList();
            foreach (var m in fresh) m.Call("Awake");
            foreach (var m in fresh) {
                m.started = true;
                m.Call("Start");
            }
            foreach (var m in all) if (m.alive) m.Call("Update");
            foreach (var r in waiting) {
                if (!r.by.alive) routines.Remove(r);
                else if (Time.time >= r.due) {
                    routines.Remove(r);
                    r.by.StartCoroutine(r.routine);
                }
            }
        }
    }

    public static class Time {
        public static float time;

        /// <summary>Stand-in only: Unity runs its own frames; here the host runs each one.</summary>
        public static void Frame(float seconds) {
            time += seconds;
            MonoBehaviour.Frame();
            Input.mouseDown = false;
        }
    }

    public static class Input {
        public static Vector3 mousePosition;
        /// <summary>Stand-in only: the host sets whether the left button went down this frame.</summary>
        public static bool mouseDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    /// <summary>Plainly orthographic: one screen pixel is one world unit, looking along +z.</summary>
    public class Camera : Component {
        /// <summary>
        /// With no MainCamera-tagged object this throws, where Unity returns null.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 point) =>
            new Ray(transform.position + new Vector3(point.x, point.y, 0), new Vector3(0, 0, 1));
    }

    /// <summary>No scene files: loading records the scene and clears the old one's objects.</summary>
    public static class Application {
        static readonly List<string> scenes = new List<string>();
        public static int loadedLevel;
        public static string loadedLevelName;
        /// <summary>Stand-in only: the host lays out the objects of the scene just loaded.</summary>
        public static Action<string> onLoad;

        public static void LoadLevel(int index) => LoadLevel(scenes[index]);

        /// <summary>
        /// Any name is accepted and takes the next index in order of first load; Unity loads only
        /// scenes in its build settings, indexed as listed there.
        /// </summary>
        public static void LoadLevel(string name) {
            if (!scenes.Contains(name)) scenes.Add(name);
            loadedLevel = scenes.IndexOf(name);
            loadedLevelName = name;
            GameObject.live.Clear();
            onLoad?.Invoke(name);
        }
    }

    /// <summary>Keys live in memory; Save writes them to a file beside the program for the next run.</summary>
    public static class PlayerPrefs {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        static readonly Dictionary<string, object> keys = File.Exists(file)
            ? File.ReadLines(file).Select(l => l.Split('\t', 3))
                .ToDictionary(p => p[0], p => p[1] == "int" ? int.Parse(p[2]) : (object) p[2])
            : new Dictionary<string, object>();

        public static bool HasKey(string key) => keys.ContainsKey(key);
        public static int GetInt(string key) => keys.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => keys[key] = value;
        public static void SetString(string key, string value) => keys[key] = value;
        public static void DeleteAll() => keys.Clear();

        public static void Save() =>
            File.WriteAllLines(file, keys.Select(k => $"{k.Key}\t{(k.Value is int ? "int" : "string")}\t{k.Value}"));
    }

    public class LineRenderer : Component {
        public Color startColor;
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Collider2D : Component {
    }

    public class EdgeCollider2D : Collider2D {
        public Vector2[] points;
    }

    public class Collision2D {
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}

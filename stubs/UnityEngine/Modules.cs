// Stand-in for the Unity engine's modules the game calls: math types, time, input, box physics,
// renderers and orthographic cameras, text, audio, particles, the application, PlayerPrefs kept in
// a text file, the log and Random. What a device would do is printed as one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        /// <summary>
        /// Compares exactly, field by field, in this stub, unlike Unity, whose == also counts
        /// vectors that differ by a tiny amount as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Quaternion { public static Quaternion identity => new Quaternion(); }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green => new Color(0, 1, 0);
    }

    public static class Mathf { public static int Max(int a, int b) => Math.Max(a, b); }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second in this stub, unlike Unity, where it is the measured
        /// length of the last frame and changes from frame to frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { None, Escape }

    // The host touches the screen or presses a key for one frame.
    public static class Input
    {
        static bool touch;
        static KeyCode key;
        public static void Touch() => touch = true;
        public static void Press(KeyCode k) => key = k;
        internal static void Clear() { touch = false; key = KeyCode.None; }
        public static bool GetMouseButtonDown(int button) => button == 0 && touch;
        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && key == k;
    }

    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal (Vector3 lo, Vector3 hi) Box()
        {
            var s = Vector3.Scale(transform.lossyScale, size);
            var half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            var c = transform.position + Vector3.Scale(transform.lossyScale, center);
            return (c - half, c + half);
        }

        internal bool Overlaps(Collider o)
        {
            var (a, b) = Box();
            var (c, d) = o.Box();
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest collider the ray enters within maxDistance, passing over one that holds the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var dir = direction / direction.magnitude;
            float[] o = { origin.x, origin.y, origin.z }, v = { dir.x, dir.y, dir.z };
            foreach (var c in Engine.Parts<Collider>())
            {
                var (lo, hi) = c.Box();
                float[] a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
                float enter = 0, exit = float.MaxValue;
                bool inside = true;
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    inside &= o[i] >= a[i] && o[i] <= b[i];
                    if (v[i] == 0) { if (o[i] < a[i] || o[i] > b[i]) enter = float.MaxValue; continue; }
                    float t1 = (a[i] - o[i]) / v[i], t2 = (b[i] - o[i]) / v[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (inside || enter > exit || enter > maxDistance || (hitInfo.collider is object && enter >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, distance = enter };
            }
            return hitInfo.collider is object;
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { public Texture2D(string name = "") => this.name = name; }
    public class Material : Object { public Texture mainTexture; }

    // Its box is its object's lossy scale around its position.
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public bool isVisible { get; internal set; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 0.5625f;
        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        internal bool Sees(Vector3 p, Vector3 s)
        {
            var c = transform.position;
            float w = orthographicSize * aspect;
            return Math.Abs(p.x - c.x) < w + Math.Abs(s.x) / 2 && Math.Abs(p.y - c.y) < orthographicSize + Math.Abs(s.y) / 2;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets a flag in this stub: isPlaying stays true until Stop, whereas in Unity it
        /// turns false once the clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleEmitter : Component { public bool emit; }

    public static class Application
    {
        public static int loadedLevel => Engine.level;
        public static string loadedLevelName => Engine.levelName;
        /// <summary>
        /// Always false in this stub, unlike Unity, which gives true while the game runs inside the
        /// editor.
        /// </summary>
        public static bool isEditor => false;
        /// <summary>
        /// Stored but without effect in this stub, where deltaTime is fixed; in Unity it sets the
        /// frame rate the player aims at.
        /// </summary>
        public static int targetFrameRate { get; set; }
        public static void LoadLevel(string name) => Engine.Load(name);
        public static void LoadLevel(int index) => Engine.Load(index);
        public static void OpenURL(string url) => Debug.Log("Device: opens " + url);
        public static void Quit() { Debug.Log("Device: the game quits"); Engine.quitRequested = true; }
    }

    public static class Handheld { public static void Vibrate() => Debug.Log("Device: vibrates"); }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing in this stub; in Unity it draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int seed { set => rng = new System.Random(value); }
        public static int Range(int min, int max) => rng.Next(min, max);
        /// <summary>
        /// NextDouble stays below 1, so max is never returned here, while Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static float value => (float)rng.NextDouble();
    }

    // Kept in memory, and in a key=value text file when the host names one; Save writes it, as on quit.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        public static void Save() { if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    // The Android bridge: each call prints what the device would do; an object keeps what was put in it.
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> state = new List<string>();

        /// <summary>
        /// The arguments are dropped in this stub; Unity passes them to the Java constructor of the
        /// named class.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args) => Call<AndroidJavaObject>(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            var call = methodName + "(" + string.Join(", ", args) + ")";
            state.Add(call);
            Debug.Log("Android: " + className + "." + call);
            // Gives this same object or a default value instead of the Java method's result, which
            // Unity returns.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)this : default;
        }

        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(string) ? (T)(object)(className + "." + fieldName) : (T)(object)new AndroidJavaObject(fieldName);

        public override string ToString() => className + " [" + string.Join("; ", state) + "]";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

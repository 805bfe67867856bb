// Stand-in for the Unity engine's player loop: scenes, the life cycle called by name, Instantiate,
// Invoke and coroutines on a fixed 1/60 s clock, triggers, camera visibility and Destroy. The host
// (example/, tests/) registers the scenes and drives the frames through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; }

        const double Eps = 1e-6;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(GameObject g, double due)> destroys = new List<(GameObject, double)>();
        internal static List<MonoBehaviour> toWake;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static object pendingLevel;

        public static double time { get; private set; }
        public static int level { get; private set; }
        public static string levelName => scenes[level].name;
        public static bool quitRequested { get; internal set; }

        /// <summary>Clears the world, the clock, the scenes and the prefs kept in memory.</summary>
        public static void Reset()
        {
            foreach (var g in objects.Where(g => g.transform.parent is null).ToList()) Kill(g);
            invokes.Clear(); routines.Clear(); destroys.Clear(); scenes.Clear(); touching.Clear();
            pendingLevel = null; time = 0; quitRequested = false;
            Input.Clear();
            PlayerPrefs.UseFile(null);
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static void Load(object level) => pendingLevel = level;

        /// <summary>Runs the build, then wakes what it made in creation order, as on a scene load.</summary>
        public static void Build(Action build)
        {
            var outer = toWake;
            toWake = new List<MonoBehaviour>();
            try { build(); }
            finally
            {
                var made = toWake;
                toWake = outer;
                foreach (var m in made) if (outer != null) outer.Add(m); else Refresh(m);
            }
        }

        internal static List<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        internal static IEnumerable<Object> Tree(GameObject g) =>
            new Object[] { g }.Concat(g.components).Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        /// <summary>Awake, OnEnable and OnDisable as the behaviour's object and flag allow.</summary>
        internal static void Refresh(MonoBehaviour m)
        {
            bool Alive() => !m.destroyed && !m.doomed && m.gameObject.activeInHierarchy;
            if (Alive() && !m.awoken) { m.awoken = true; Send(m, "Awake"); }
            bool on = Alive() && m.enabled;
            if (on == m.live) return;
            m.live = on;
            Send(m, on ? "OnEnable" : "OnDisable");
        }

        internal static GameObject Clone(GameObject original, Vector3 position)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Build(() =>
            {
                copy = Copy(original, null, map);
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                copy.name = original.name + "(Clone)";
                copy.activeSelf = true;
                copy.transform.position = position;
            });
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            map[g] = c;
            map[g.transform] = c.transform;
            c.transform.SetParent(parent);
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localScale = g.transform.localScale;
            foreach (var k in g.components.Where(k => !(k is Transform))) map[k] = c.AddComponent(k.GetType());
            foreach (var child in g.transform.children) Copy(child.gameObject, c.transform, map);
            return c;
        }

        /// <summary>
        /// Every instance field is copied, private and unserialized ones too, unlike Unity's
        /// Instantiate, which copies only serialized fields. References into the copied tree are
        /// redirected to the copy.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o && map.TryGetValue(o, out var r)) return r;
            if (!(v is Object[] a)) return v;
            var n = (Object[])a.Clone();
            for (int i = 0; i < n.Length; i++) n[i] = (Object)Remap(a[i], map);
            return n;
        }

        /// <summary>Calls a method by name on one script, private ones included; strings are converted to the parameters' types.</summary>
        public static bool Send(Component target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return false;
            var ps = m.GetParameters();
            for (int i = 0; i < args.Length; i++)
                if (args[i] is string s && ps[i].ParameterType != typeof(string))
                    args[i] = Convert.ChangeType(s, ps[i].ParameterType, CultureInfo.InvariantCulture);
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        /// <summary>Sends a message to every script on the object, as SendMessage does.</summary>
        public static bool SendMessage(GameObject g, string method, params object[] args)
        {
            bool found = false;
            foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) found |= !m.destroyed && Send(m, method, args);
            return found;
        }

        /// <summary>One frame: Start, Update, Invoke, coroutines, triggers, visibility, then Destroy and a level load.</summary>
        public static void Step()
        {
            // The clock advances a fixed 1/60 s each frame, unlike Unity, where frame time varies.
            time += 1.0 / 60;
            var all = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var m in all)
                if (m.live && !m.started && !m.destroyed) { m.started = true; Send(m, "Start"); }
            foreach (var m in all)
                if (m.live && m.started && !m.destroyed) Send(m, "Update");
            for (Invocation i; (i = invokes.Where(x => x.due <= time + Eps).OrderBy(x => x.due).FirstOrDefault()) != null;)
            {
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                if (i.target) Send(i.target, i.method);
                else invokes.Remove(i);
            }
            foreach (var r in routines.Where(r => r.due <= time + Eps).ToList()) if (routines.Contains(r)) Resume(r);
            Triggers();
            Visibility();
            Input.Clear();
            foreach (var d in destroys.Where(d => d.due <= time + Eps).ToList()) { destroys.Remove(d); if (d.g) Kill(d.g); }
            if (pendingLevel != null) LoadNow();
        }

        internal static void Resume(Routine r)
        {
            if (!r.owner || !r.body.MoveNext()) { routines.Remove(r); return; }
            // Only WaitForSeconds delays a routine by its time. Any other yielded value waits just
            // one frame here, even a nested coroutine, which Unity runs to its end first.
            r.due = time + (r.body.Current is WaitForSeconds w ? w.seconds : 1.0 / 60);
        }

        static void LoadNow()
        {
            int index = pendingLevel is string s ? scenes.FindIndex(x => x.name == s) : (int)pendingLevel;
            pendingLevel = null;
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.keep).ToList()) Kill(g);
            level = index;
            Build(scenes[index].build);
        }

        static void Kill(GameObject g)
        {
            var tree = Tree(g).ToList();
            foreach (var m in tree.OfType<MonoBehaviour>().Where(m => m.live)) { m.live = false; Send(m, "OnDisable"); }
            foreach (var o in tree) o.destroyed = true;
            g.transform.SetParent(null);
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        internal static List<T> Parts<T>() => Live().SelectMany(g => g.components.OfType<T>()).ToList();

        // Each frame, two active box colliders that begin to overlap each get OnTriggerEnter.
        static void Triggers()
        {
            // Unlike Unity, neither collider needs a trigger flag or a Rigidbody, and only
            // OnTriggerEnter is sent, never Stay or Exit.
            var cs = Parts<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                    if (cs[i].Overlaps(cs[j])) now.Add((cs[i], cs[j]));
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                if (a) SendMessage(a.gameObject, "OnTriggerEnter", b);
                if (b) SendMessage(b.gameObject, "OnTriggerEnter", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Visibility()
        {
            var cameras = Parts<Camera>().Where(c => c.enabled).ToList();
            foreach (var r in Parts<Renderer>())
            {
                bool seen = r.enabled && cameras.Any(c => c.Sees(r.transform.position, r.transform.lossyScale));
                if (seen == r.isVisible || !r) continue;
                r.isVisible = seen;
                SendMessage(r.gameObject, seen ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }
}

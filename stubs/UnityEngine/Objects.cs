// Stand-in for the Unity engine (UnityEngine.dll): objects, game objects, components, transforms and
// MonoBehaviour, as the game's scripts use them. The frame loop that runs them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed, doomed;

        // As in Unity, a destroyed object counts as null and as false.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? (object)a == (object)b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0f)
        {
            // Anything but a game object is left alone in this stub, whereas Unity's Destroy also
            // removes a single component or any other object.
            if (!(obj is GameObject g)) return;
            if (t <= 0f) foreach (var c in Engine.Tree(g)) c.doomed = true;
            Engine.destroys.Add((g, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).transform.root.gameObject.keep = true;

        /// <summary>
        /// Only a game object can be cloned here, because the cast fails for anything else, and the
        /// rotation is dropped; Unity also accepts a component and applies the rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position);

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Renderer renderer => GetComponent<Renderer>();
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m)
            {
                if (Engine.toWake != null) Engine.toWake.Add(m);
                else Engine.Refresh(m);
            }
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var m in Engine.Tree(this).OfType<MonoBehaviour>().ToList()) Engine.Refresh(m);
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.tag == t;
    }

    public enum Space { World, Self }

    // Without rotation: world position = parent's position + parent's lossy scale x local position.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => _parent;
            set { var p = position; SetParent(value); position = p; }
        }

        internal void SetParent(Transform value)
        {
            _parent?.children.Remove(this);
            _parent = value;
            value?.children.Add(this);
        }

        public Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set
            {
                if (_parent is null) { localPosition = value; return; }
                Vector3 d = value - _parent.position, s = _parent.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public Transform root => _parent is null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string n) => children.FirstOrDefault(c => c.name == n);
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Resume(r);
        }

        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == (object)this);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

// Stand-in for the Unity engine, which no registry serves: the object tree, components, maths and
// the frame loop's clock, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        public string name { get; set; } = "";
        public int GetInstanceID() => id;
        /// <summary>
        /// Only a null reference tests false in this stub; in Unity an object that has been
        /// destroyed also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>A deep copy of a GameObject tree, with a copy of each of its components.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            // Anything but a GameObject comes back here as the very same object, where Unity
            // clones it; a copied GameObject also keeps its name, where Unity appends "(Clone)".
            return go == null ? original : go.Copy(null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; internal set; }

        public GameObject(string name = "New Game Object") : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            Attach(new Transform());
            if (!asset) Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
        /// behaviours when this changes whether they are active.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                if (transform != null)
                {
                    // A RectTransform takes the place of the plain Transform, keeping its place in the tree.
                    t.CopyTree(transform);
                    components.Remove(transform);
                }
                transform = t;
            }
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component and runs its Awake, as the engine does.</summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (c is MonoBehaviour && !isAsset) Engine.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            // A Graphic's RequireComponent: its CanvasRenderer is there when first asked for.
            if (type == typeof(CanvasRenderer) && !components.Any(c => c is CanvasRenderer)) Attach(new CanvasRenderer());
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            foreach (Transform t in transform.Walk(includeInactive))
                list.AddRange(t.gameObject.components.OfType<T>());
            return list.ToArray();
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject go = new GameObject(name) { layer = layer, activeSelf = activeSelf };
            go.components.Clear();
            go.transform = null;
            foreach (Component c in components) go.Attach(c.Clone());
            go.transform.SetParent(parent);
            foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        internal Component Clone()
        {
            Component c = (Component)MemberwiseClone();
            c.OnClone();
            return c;
        }

        /// <summary>Gives a copy its own state where a shared reference would be wrong.</summary>
        internal protected virtual void OnClone() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<IEnumerator> routines = new List<IEnumerator>();

        internal protected override void OnClone() { routines = new List<IEnumerator>(); started = false; }

        /// <summary>Runs the routine up to its first yield now; the frame loop resumes it on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
            return new Coroutine();
        }
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        internal protected override void OnClone() { children = new List<Transform>(); parent = null; }

        internal void CopyTree(Transform old)
        {
            parent = old.parent;
            children = old.children;
            localPosition = old.localPosition;
            localScale = old.localScale;
            if (parent != null) parent.children[parent.children.IndexOf(old)] = this;
            foreach (Transform c in children) c.parent = this;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The local position and scale stay as they were, whereas Unity's one-argument SetParent
        /// keeps the world position by adjusting them.
        /// </summary>
        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetSiblingIndex(int index)
        {
            if (parent == null) return;
            parent.children.Remove(this);
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 d = value - parent.position, s = parent.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);

        internal IEnumerable<Transform> Walk(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeSelf) yield break;
            yield return this;
            foreach (Transform c in children.ToList())
                foreach (Transform t in c.Walk(includeInactive)) yield return t;
        }
    }

    public class RectTransform : Transform
    {
        public enum Edge { Left, Right, Top, Bottom }
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get => localPosition;
            // Here anchoredPosition is simply localPosition; in Unity it is the pivot's position
            // relative to the anchors, not the local position.
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            bool horizontal = edge == Edge.Left || edge == Edge.Right;
            // Unlike Unity, this leaves anchorMin and anchorMax as they are and ignores the pivot;
            // Unity's method also moves the anchors along that axis to the chosen edge.
            float place = edge == Edge.Left ? inset : edge == Edge.Top ? -inset : edge == Edge.Right ? -inset : inset;
            sizeDelta = horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
            anchoredPosition = horizontal ? new Vector2(place, anchoredPosition.y) : new Vector2(anchoredPosition.x, place);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static string dataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string persistentDataPath = System.IO.Path.GetTempPath();
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only Default and UI are known here; any other name gives -1, including Unity's other
        /// built-in layers.
        /// </summary>
        public static int NameToLayer(string name) => name == "Default" ? 0 : name == "UI" ? 5 : -1;
    }

    [AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The types are ignored, so adding a component never adds the ones it requires, as Unity
        /// does.
        /// </summary>
        public RequireComponent(Type a, Type b = null) { }
    }
}

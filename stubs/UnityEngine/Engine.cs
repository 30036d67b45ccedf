// Stand-in for the Unity engine: the host's side of it. One call runs one frame; another prints the
// active tree under a transform with each Text's and InputField's text, in place of a renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        internal static void Call(object target, string method)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { m?.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        /// <summary>As in the engine, a routine that throws is logged and stopped.</summary>
        static bool Step(IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); return false; }
        }

        /// <summary>Forgets every scene object and restarts the clock.</summary>
        public static void Reset()
        {
            objects.Clear();
            Time.time = 0;
            Time.frameCount = 0;
        }

        /// <summary>One frame of dt seconds: Start where due, Update, coroutines, then dirty graphics rebuild.</summary>
        public static void RunFrame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live) Call(b, "Update");
            foreach (MonoBehaviour b in live)
                foreach (IEnumerator r in b.routines.ToList())
                    if (!Step(r)) b.routines.Remove(r);
            foreach (Graphic g in live.OfType<Graphic>().Where(g => g.materialDirty)) g.Rebuild(CanvasUpdate.PreRender);
        }

        /// <summary>The topmost active object whose 2D box holds the point: later in tree order is drawn above.</summary>
        internal static BoxCollider2D HitAt(Vector2 p)
        {
            BoxCollider2D hit = null;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null))
                foreach (Transform t in root.transform.Walk(false))
                {
                    BoxCollider2D box = t.gameObject.GetComponent<BoxCollider2D>();
                    if (box != null && box.enabled && box.Contains(p)) hit = box;
                }
            return hit;
        }

        /// <summary>A click at a screen point, handed to the hit object's IPointerClickHandlers.</summary>
        public static void Click(Vector3 screen)
        {
            BoxCollider2D hit = HitAt(Camera.main.ScreenToWorldPoint(screen));
            if (hit == null) return;
            foreach (IPointerClickHandler h in hit.gameObject.components.OfType<IPointerClickHandler>().ToList())
                h.OnPointerClick(new PointerEventData());
        }

        /// <summary>The active tree under root, one object a line, indented, with its texts.</summary>
        public static string Render(Transform root)
        {
            StringBuilder sb = new StringBuilder();
            Render(root, 0, sb);
            return sb.ToString();
        }

        static void Render(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeSelf) return;
            sb.Append(new string(' ', depth * 2)).Append(t.gameObject.name);
            Text text = t.gameObject.GetComponent<Text>();
            InputField input = t.gameObject.GetComponent<InputField>();
            if (text != null) sb.Append(": ").Append(text.text);
            if (input != null) sb.Append(" [").Append(input.text).Append(']');
            sb.AppendLine();
            foreach (Transform c in t.children) Render(c, depth + 1, sb);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();

        /// <summary>Screen pixels (bottom-left origin, y up) onto the UI's world, laid out in screen units with the screen's top-left at the origin.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, p.y - Screen.height, p.z);
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static Texture2D current { get; private set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) => current = texture;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; }
        public Vector2 offset { get; set; }

        internal bool Contains(Vector2 p)
        {
            Vector3 c = transform.TransformPoint(offset);
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D { collider = Engine.HitAt(origin) };
    }
}

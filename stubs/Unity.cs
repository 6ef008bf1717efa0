// Stand-in for the Unity engine and Cinemachine, which can't be had here: it holds only the
// members that src/ and example/ call, doing their work plainly so that the game's scripts run.
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public record struct Vector2(float x, float y)
    {
        public static Vector2 down => new(0, -1);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }
    public record struct Vector3(float x, float y, float z = 0);
    public record struct Rect(float width, float height);
    public record struct Color(float r, float g, float b);
    public struct Quaternion { public static Quaternion identity; }
    public struct RaycastHit2D { public Collider2D collider; }

    public class Object
    {
        internal const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Copies the original's game object with its components and children, references among
        // them pointing to the copies, and puts the copy at the scene's root.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var root = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<object, Object>();
            foreach (var g in GameObject.scene.Where(g => g.isUnder(root.transform)).ToList())
            {
                copies[g] = g.copy();
                g.components.ForEach(c => copies[c] = c.copy());
            }
            foreach (var copy in copies.Values)
            {
                for (var t = copy.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(members))
                        if (f.GetValue(copy) is object v && copies.TryGetValue(v, out var c))
                            f.SetValue(copy, c);
                if (copy is GameObject g)
                {
                    g.components = g.components.Select(c => (Component)copies[c]).ToList();
                    GameObject.scene.Add(g);
                }
            }
            var made = ((GameObject)copies[root]).transform;
            made.parent = null;
            // The rotation argument is ignored here, unlike in Unity.
            made.position = position;
            return (T)copies[original];
        }

        /// <summary>
        /// Gives at most one component per active object, the first one of type T, in the order the
        /// objects were made. Unity gives every matching component on each active object.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : class
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
        }

        Object copy() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        // The scene: every game object made so far.
        public static List<GameObject> scene = new();
        public string name, tag;
        public bool activeSelf = true;
        internal List<Component> components = new();

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            scene.Add(this);
            foreach (var t in types.Contains(typeof(RectTransform)) ? types : types.Prepend(typeof(Transform)))
            {
                var c = (Component)Activator.CreateInstance(t);
                c.gameObject = this;
                components.Add(c);
            }
        }

        public Transform transform => GetComponent<Transform>();
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool isUnder(Transform t) => transform == t || transform.parent != null && transform.parent.gameObject.isUnder(t);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class
        {
            // Searches inactive children too, unlike Unity's GetComponentInChildren, which skips
            // inactive objects by default.
            return GetComponent<T>() ?? scene.Where(g => g.transform.parent == transform).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        // Calls the named method on every component, private ones and ones declared in a base class included.
        public void SendMessage(string message)
        {
            // A component with no such method is passed over silently. By default, Unity's
            // SendMessage logs an error when no component receives the message.
            foreach (var c in components.ToList())
                for (var t = c.GetType(); t != null; t = t.BaseType)
                    if (t.GetMethod(message, members) is MethodInfo m)
                    {
                        m.Invoke(c, null);
                        break;
                    }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component { }
    public class SpriteRenderer : Component { public Color color; }
    public class Collider2D : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        /// <summary>
        /// Positions stay world positions with no link to the parent, so moving a parent leaves its
        /// children where they are, unlike in Unity.
        /// </summary>
        public void SetParent(Transform p) => parent = p;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect => new(sizeDelta.x, sizeDelta.y);
        public Vector2 anchoredPosition { get => position; set => position = new(value.x, value.y, position.z); }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class Camera : Component
    {
        /// <summary>
        /// Takes the first active camera whatever its tag; Unity's Camera.main takes the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();
        public float nearClipPlane = .3f;

        // Orthographic over a 1920x1080 screen, five world units from centre to top edge.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new(c.x + (p.x - 960) / 108, c.y + (p.y - 540) / 108, c.z + p.z);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static int releasedButton = -1;
        public static bool GetMouseButtonUp(int button) => button == releasedButton;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Physics2D
    {
        // The nearest active collider along the ray, each a unit box around its object; a zero
        // step divides to infinities that keep or rule out that axis.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hits = from c in Object.FindObjectsOfType<Collider2D>() let d = distance(origin, direction, c.transform.position) where d >= 0 orderby d select c;
            return new RaycastHit2D { collider = hits.FirstOrDefault() };
        }

        static float distance(Vector2 o, Vector2 d, Vector3 c)
        {
            float near = 0, far = float.MaxValue;
            foreach (var (from, step, centre) in new[] { (o.x, d.x, c.x), (o.y, d.y, c.y) })
            {
                float a = (centre - .5f - from) / step, b = (centre + .5f - from) / step;
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public GameObject pointerDrag; }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            Action listeners;
            public void AddListener(Action listener) => listeners += listener;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace Cinemachine
{
    using UnityEngine;

    public class CinemachineBrain : MonoBehaviour
    {
        public MonoBehaviour ActiveVirtualCamera => FindObjectsOfType<CinemachineVirtualCamera>().FirstOrDefault();
    }

    public class CinemachineVirtualCamera : MonoBehaviour { public Transform Follow; }

    public class CinemachineTargetGroup : MonoBehaviour
    {
        public List<Transform> members = new();
        /// <summary>
        /// Weight and radius are dropped here; Cinemachine keeps both with each target.
        /// </summary>
        public void AddMember(Transform t, float weight, float radius) => members.Add(t);
    }
}

// Stand-in for the Unity engine's renderers, colliders, physics queries and contacts, and Camera (no Unity here): boxes only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public abstract class Renderer : Component
    {
        public Vector3 size = Vector3.one;
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, Physics.Abs(Vector3.Scale(size, transform.lossyScale))); } }
    }

    public class MeshRenderer : Renderer { }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center = Vector3.zero;
        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                // Rotation is ignored, so the box stays aligned to the axes, while Unity's bounds
                // enclose the rotated box.
                return new Bounds(transform.position + Vector3.Scale(center, s), Physics.Abs(Vector3.Scale(size, s)));
            }
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        internal abstract Bounds box { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Bounds box
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds(transform.position, Physics.Abs(new Vector3(size.x * s.x, size.y * s.y, 0)));
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

        internal static List<T> Live<T>(Func<T, bool> enabled) where T : Component
        {
            var list = new List<T>();
            foreach (var go in Engine.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T t && enabled(t)) list.Add(t);
            return list;
        }

        static List<Collider> Colliders3D() { return Live<Collider>(c => c.enabled); }
        static List<Collider2D> Colliders2D() { return Live<Collider2D>(c => c.enabled); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default(RaycastHit);
            Collider best = null;
            float bestDist = float.PositiveInfinity;
            foreach (var c in Colliders3D())
            {
                var b = c.bounds;
                // ray.direction is never read: every ray runs along +z from its origin and hits
                // the nearest box whose x and y range holds the origin, with d at 0 when the
                // origin is inside; Unity casts along the given direction against each collider's
                // shape.
                if (ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y || b.max.z < ray.origin.z) continue;
                float d = Math.Max(0, b.min.z - ray.origin.z);
                if (d <= maxDistance && d < bestDist) { best = c; bestDist = d; }
            }
            if (best == null) return false;
            // Only collider and transform are set, so point, normal and distance keep their
            // defaults, unlike a hit in Unity.
            hitInfo = new RaycastHit { collider = best, transform = best.transform };
            return true;
        }

        // The collider (2D or 3D) under a screen point, through each camera from the highest depth down.
        internal static GameObject Pick(Vector2 screen)
        {
            foreach (var cam in Camera.allCameras.OrderByDescending(c => c.depth))
            {
                var p = cam.ScreenToWorldPoint(screen);
                GameObject best = null;
                float bestZ = float.PositiveInfinity;
                void Consider(Bounds b, GameObject go)
                {
                    if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y && b.min.z < bestZ) { best = go; bestZ = b.min.z; }
                }
                foreach (var c in Colliders3D()) Consider(c.bounds, c.gameObject);
                foreach (var c in Colliders2D()) Consider(c.box, c.gameObject);
                if (best != null) return best;
            }
            return null;
        }

        // ---- contacts ----
        internal static readonly Dictionary<(Component, Component), bool> contacts = new Dictionary<(Component, Component), bool>();
        static readonly Dictionary<(Type, bool), bool> listens = new Dictionary<(Type, bool), bool>();
        static readonly string[] phases = { "Enter", "Stay", "Exit" };

        static bool Listens(GameObject go, bool is2D)
        {
            foreach (var c in go.components)
            {
                if (!(c is MonoBehaviour)) continue;
                var key = (c.GetType(), is2D);
                if (!listens.TryGetValue(key, out var yes))
                {
                    foreach (var ph in phases)
                        foreach (var kind in new[] { "OnTrigger", "OnCollision" })
                            yes |= Engine.HasMethod(c.GetType(), kind + ph + (is2D ? "2D" : ""));
                    listens[key] = yes;
                }
                if (yes) return true;
            }
            return false;
        }

        static bool Overlap(Bounds a, Bounds b, bool is2D)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y
                && (is2D || (a.min.z <= b.max.z && b.min.z <= a.max.z));
        }

        internal static void Contacts()
        {
            var now = new Dictionary<(Component, Component), bool>();
            void Scan<T>(List<T> list, Func<T, Bounds> box, Func<T, bool> trigger, bool is2D) where T : Component
            {
                for (int i = 0; i < list.Count; i++)
                    for (int j = i + 1; j < list.Count; j++)
                    {
                        T a = list[i], b = list[j];
                        if (ReferenceEquals(a.go, b.go) || !Overlap(box(a), box(b), is2D)) continue;
                        // Contacts here come from box overlap alone, with no Rigidbody needed on
                        // either side and nothing pushed apart; Unity sends these messages only
                        // when one of the pair has a Rigidbody and also resolves solid collisions.
                        if (!Listens(a.go, is2D) && !Listens(b.go, is2D)) continue;
                        now[(a, b)] = trigger(a) || trigger(b);
                    }
            }
            Scan(Colliders3D(), c => c.bounds, c => c.isTrigger, false);
            Scan(Colliders2D(), c => c.box, c => c.isTrigger, true);
            foreach (var kv in now) Send(kv.Key.Item1, kv.Key.Item2, kv.Value, contacts.ContainsKey(kv.Key) ? "Stay" : "Enter");
            foreach (var kv in contacts) if (!now.ContainsKey(kv.Key)) Send(kv.Key.Item1, kv.Key.Item2, kv.Value, "Exit");
            contacts.Clear();
            foreach (var kv in now) contacts[kv.Key] = kv.Value;
        }

        static void Send(Component a, Component b, bool trigger, string phase)
        {
            Deliver(a, b, trigger, phase);
            Deliver(b, a, trigger, phase);
        }

        static void Deliver(Component self, Component other, bool trigger, string phase)
        {
            if (!Object.Alive(self)) return;
            bool is2D = self is Collider2D;
            string name = (trigger ? "OnTrigger" : "OnCollision") + phase + (is2D ? "2D" : "");
            object arg = trigger ? other
                : is2D ? new Collision2D { collider = (Collider2D)other }
                : (object)new Collision { collider = (Collider)other };
            self.gameObject.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float depth;

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var go in Engine.SceneObjects())
                    if (go.activeInHierarchy)
                        foreach (var c in go.components)
                            if (c is Camera cam && cam.enabled)
                            {
                                if (go.tag == "MainCamera") return cam;
                                // When no enabled camera is tagged MainCamera, the first enabled
                                // one found is returned, while Unity gives null then.
                                first ??= cam;
                            }
                return first;
            }
        }

        public static Camera[] allCameras { get { return Physics.Live<Camera>(c => c.enabled).ToArray(); } }

        // tk2dCamera (a plugin) on the same object scales the view by its ZoomFactor.
        float Zoom()
        {
            var t = GetComponent<tk2dCamera>();
            return t != null && t.ZoomFactor != 0 ? t.ZoomFactor : 1f;
        }

        Vector2 Half()
        {
            float h = orthographicSize / Zoom();
            return new Vector2(h * Screen.width / Screen.height, h);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            var half = Half();
            return new Vector3((p.x - c.x) / (2 * half.x) * Screen.width + Screen.width / 2f,
                (p.y - c.y) / (2 * half.y) * Screen.height + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var c = transform.position;
            var half = Half();
            return new Vector3(c.x + (s.x - Screen.width / 2f) / Screen.width * 2 * half.x,
                c.y + (s.y - Screen.height / 2f) / Screen.height * 2 * half.y, c.z + s.z);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            var p = ScreenToWorldPoint(new Vector3(s.x, s.y, 0));
            // Camera rotation is ignored: the ray always points along +z and, as in the
            // conversions above, the view is treated as orthographic.
            return new Ray(p, Vector3.forward);
        }
    }
}

// Stand-in for the Unity engine's Object (no Unity here): names, ids, the engine's null test, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        string objName = "";
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }
        /// <summary>
        /// Ids here count up from 1 for every object, clones included, while Unity gives objects
        /// created at runtime negative ids.
        /// </summary>
        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = !Alive(a), bn = !Alive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        internal Object CloneRaw()
        {
            // MemberwiseClone copies every field, private and unserialized ones too, and
            // RemapFields later copies only arrays and Lists, so other collections such as
            // dictionaries stay shared with the original; Unity's Instantiate copies only
            // serialized fields.
            var c = (Object)MemberwiseClone();
            c.id = ++nextId;
            c.destroyed = false;
            return c;
        }

        // Only GameObjects (prefabs, stages) are instantiated here.
        public static Object Instantiate(Object original)
        {
            var go = (GameObject)original;
            return CloneHierarchy(go, go.transform.position, go.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return CloneHierarchy((GameObject)original, position, rotation);
        }

        static GameObject CloneHierarchy(GameObject root, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(GameObject from, GameObject to)>();
            void Copy(GameObject src)
            {
                var dst = new GameObject(src.name, false) { activeSelf = src.activeSelf, tag = src.tag };
                map[src] = dst;
                pairs.Add((src, dst));
                foreach (var comp in src.components)
                {
                    var cc = (Component)comp.CloneRaw();
                    cc.ResetEngineState();
                    cc.go = dst;
                    dst.components.Add(cc);
                    map[comp] = cc;
                }
                foreach (var child in src.transform.children) Copy(child.gameObject);
            }
            Copy(root);
            foreach (var (src, dst) in pairs)
            {
                var t = dst.transform;
                t.parentT = src == root ? null : (Transform)map[src.transform.parentT];
                t.children = new List<Transform>();
                foreach (var ch in src.transform.children) t.children.Add((Transform)map[ch]);
                foreach (var comp in dst.components) RemapFields(comp, map);
            }
            var top = (GameObject)map[root];
            top.name = root.name + "(Clone)";
            top.transform.localPosition = position;
            top.transform.localRotation = rotation;
            Engine.ActivateTree(top);
            return top;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        static void RemapFields(object target, Dictionary<Object, Object> map)
        {
            for (var t = target.GetType(); t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(target);
                    if (v == null) continue;
                    var nv = CopyValue(v, map, 0);
                    if (!ReferenceEquals(nv, v)) f.SetValue(target, nv);
                }
        }

        // Object references inside the copied hierarchy point to their copies; arrays and lists are copied.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 10) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (v is Array a)
            {
                var na = (Array)a.Clone();
                if (!t.GetElementType().IsPrimitive)
                    for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(na.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, depth + 1));
                return nl;
            }
            return v;
        }

        public static void Destroy(Object obj)
        {
            if (!Alive(obj)) return;
            // Outside a frame the object goes straight to Engine.DestroyNow instead of the queue,
            // whereas Unity always delays destruction until after the current Update loop.
            if (Engine.inFrame) Engine.QueueDestroy(obj);
            else Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is Component c) target = c.gameObject;
            if (target is GameObject go) go.transform.root.gameObject.dontDestroy = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

    }
}

// Stand-in for the Unity engine's player loop (no Unity here): the host and tests drive it a frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingLoad;
        internal static int assetDepth, buildDepth;
        internal static bool inFrame;
        internal static string activeScene = "";

        internal static void Register(GameObject go) { if (!go.isAsset) scene.Add(go); }
        internal static List<GameObject> SceneObjects() { return scene; }

        // ---- the loop ----
        public static void Frame()
        {
            Time.Advance();
            inFrame = true;
            try
            {
                if (pendingLoad != null) ApplyLoad(pendingLoad);
                Physics.Contacts();
                foreach (var mb in Behaviours())
                    if (!mb.started && mb.awoken && mb.enabled && mb.go.activeInHierarchy && Object.Alive(mb))
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                // This loop never runs a FixedUpdate pass, whereas Unity calls FixedUpdate zero or
                // more times in each frame before Update.
                Pass("Update");
                foreach (var co in coroutines.ToArray())
                    if (!co.done && !co.running && Ready(co)) Step(co);
                Pass("LateUpdate");
                GUI.Labels.Clear();
                // OnGUI runs once per frame here, while Unity calls it at least twice per frame,
                // once for layout and once for repaint, plus once for each input event.
                Pass("OnGUI");
                EndOfFrame();
            }
            finally { inFrame = false; }
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Seconds(float s) { Frames((int)Math.Round(s / Time.Step)); }

        public static bool RunUntil(Func<bool> condition, int maxFrames = 600)
        {
            for (int i = 0; ; i++)
            {
                if (condition()) return true;
                if (i >= maxFrames) return false;
                Frame();
            }
        }

        public static void Reset()
        {
            foreach (var go in scene)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            scene.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            pendingLoad = null;
            Physics.contacts.Clear();
            Input.Clear();
            GUI.Labels.Clear();
            Time.Reset();
            activeScene = "";
            assetDepth = buildDepth = 0;
            inFrame = false;
        }

        // Runs code the way the engine runs a script's message: destroys and scene loads wait for its end.
        public static void InFrame(Action action)
        {
            if (inFrame) { action(); return; }
            inFrame = true;
            try
            {
                action();
                EndOfFrame();
            }
            finally { inFrame = false; }
        }

        public static GameObject MouseDown(Vector2 screen)
        {
            GameObject hit = null;
            InFrame(() =>
            {
                hit = Physics.Pick(screen);
                if (hit != null) hit.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            });
            return hit;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in scene)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static void Pass(string message)
        {
            foreach (var mb in Behaviours())
                if (mb.started && mb.enabled && Object.Alive(mb) && mb.go.activeInHierarchy) Call(mb, message);
        }

        // ---- build and asset modes, scenes ----
        public static void Build(Action build)
        {
            buildDepth++;
            try { build(); }
            finally { buildDepth--; }
            if (buildDepth > 0) return;
            foreach (var go in scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToArray()) Wake(c);
        }

        internal static Object MakeAsset(Func<Object> factory)
        {
            assetDepth++;
            try { return factory(); }
            finally { assetDepth--; }
        }

        internal static void LoadScene(string name)
        {
            // Inside a frame, the load is applied at the end of that same frame, and outside one
            // it is applied at once; Unity's LoadScene finishes loading in the next frame instead.
            if (inFrame) pendingLoad = name;
            else ApplyLoad(name);
        }

        static void ApplyLoad(string name)
        {
            pendingLoad = null;
            foreach (var go in scene.ToArray())
                if (go.transform.parentT == null && !go.dontDestroy && !go.destroyed) DestroyNow(go);
            activeScene = name;
            Time.levelD = 0;
            Build(() => Application.SceneLoader?.Invoke(name));
        }

        // ---- activation ----
        internal static void Wake(Component c)
        {
            if (buildDepth > 0 || !Object.Alive(c) || !c.go.activeInHierarchy) return;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour mb) Call(mb, "Awake");
            }
            if (c is Behaviour b && b.enabled && !b.enabledState && Object.Alive(c) && c.go.activeInHierarchy)
            {
                b.enabledState = true;
                if (c is MonoBehaviour mb) Call(mb, "OnEnable");
            }
        }

        internal static void ActivateTree(GameObject go)
        {
            if (buildDepth > 0 || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) Wake(c);
            foreach (var child in go.transform.children.ToArray()) ActivateTree(child.go);
        }

        internal static void DeactivateTree(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is Behaviour b && b.enabledState)
                {
                    b.enabledState = false;
                    if (c is MonoBehaviour mb) Call(mb, "OnDisable");
                }
                if (c is MonoBehaviour m) StopCoroutines(m, x => true);
            }
            foreach (var child in go.transform.children.ToArray()) DeactivateTree(child.go);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj) { if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj); }

        // Destroys wait for the end of the frame, then a pending scene load.
        static void EndOfFrame()
        {
            FlushDestroys();
            if (pendingLoad != null) { ApplyLoad(pendingLoad); FlushDestroys(); }
        }

        static void FlushDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) if (Object.Alive(o)) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                void Collect(GameObject g) { all.Add(g); foreach (var ch in g.transform.children) Collect(ch.go); }
                Collect(go);
                if (go.activeInHierarchy) DeactivateTree(go);
                foreach (var g in all)
                    foreach (var c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                var p = go.transform.parentT;
                if (!ReferenceEquals(p, null)) p.children.Remove(go.transform);
                go.transform.parentT = null;
                foreach (var g in all)
                {
                    g.destroyed = true;
                    foreach (var c in g.components)
                    {
                        c.destroyed = true;
                        if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                    }
                    scene.Remove(g);
                }
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enabledState)
                {
                    b.enabledState = false;
                    if (c is MonoBehaviour mb) Call(mb, "OnDisable");
                }
                if (c is MonoBehaviour m)
                {
                    if (m.awoken) Call(m, "OnDestroy");
                    StopCoroutines(m, x => true);
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            MethodInfo zero = null, one = null;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0) zero ??= m;
                    else if (ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) one ??= m;
                }
            return value != null ? one ?? zero : zero ?? one;
        }

        internal static object[] Args(MethodInfo m, object value)
        {
            var ps = m.GetParameters();
            if (ps.Length == 0) return null;
            var t = ps[0].ParameterType;
            return new[] { value ?? (t.IsValueType ? Activator.CreateInstance(t) : null) };
        }

        internal static bool HasMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = FindMethod(type, name, null);
            return m != null;
        }

        internal static bool Call(MonoBehaviour mb, string name)
        {
            if (!HasMethod(mb.GetType(), name)) return false;
            var m = methods[(mb.GetType(), name)];
            Invoke(mb, m, Args(m, null));
            return true;
        }

        internal static bool Deliver(MonoBehaviour mb, string name, object value)
        {
            var m = FindMethod(mb.GetType(), name, value);
            if (m == null) return false;
            Invoke(mb, m, Args(m, value));
            return true;
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            object r;
            try { r = m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
            if (r is IEnumerator routine) StartCoroutine(mb, routine, null);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("Coroutine couldn't be started: routine is null"); return null; }
            if (!mb.go.activeInHierarchy || !Object.Alive(mb))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.go.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
        {
            foreach (var co in coroutines.ToArray())
                if (ReferenceEquals(co.owner, mb) && match(co)) { co.done = true; coroutines.Remove(co); }
        }

        static bool Ready(Coroutine co)
        {
            if (co.wait is Coroutine c) return c.done;
            if (Time.frameCount <= co.yieldFrame) return false;
            if (co.wait is WaitForSeconds) return Time.timeD >= co.resumeTime - 1e-6;
            if (co.wait is AsyncOperation op) return op.isDone;
            if (co.wait is WWW www) { www.Wait(); return www.isDone; }
            return true;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                object current;
                co.running = true;
                try
                {
                    if (!co.routine.MoveNext()) { co.running = false; Finish(co); return; }
                    current = co.routine.Current;
                }
                catch (Exception e)
                {
                    co.running = false;
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                co.running = false;
                if (co.done) return;
                co.yieldFrame = Time.frameCount;
                co.wait = current is IEnumerator nested ? StartCoroutine(co.owner, nested, null) : current;
                if (co.wait is WaitForSeconds w) co.resumeTime = Time.timeD + w.seconds;
                if (!(co.wait is Coroutine c) || !c.done) return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (var w in coroutines.ToArray())
                if (ReferenceEquals(w.wait, co) && !w.done && !w.running) Step(w);
        }
    }
}

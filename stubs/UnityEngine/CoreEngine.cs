// Stand-in for Unity's player loop: the Engine runner (frames, messages, Invoke, Destroy, Instantiate, scene loading) used by the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Only these eight messages are ever looked up and called. OnDestroy is never sent when an
        /// object is destroyed or unloaded, while Unity calls it.
        /// </summary>
        internal sealed class Msgs { public MethodInfo Awake, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnEnable, OnDisable; }
        internal sealed class Inv { public MonoBehaviour target; public string method; public double at; public float rep; public long seq; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int activeScene, pendingScene = -1;
        static long invokeSeq;
        static bool dirty;

        public static List<Exception> Exceptions { get; } = new List<Exception>();
        public static IEnumerable<GameObject> RootObjects => objects.Where(g => !g.destroyed && !g.isPrefab && g.transform.parentT is null).ToList();

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        // Unloads every root object not kept by DontDestroyOnLoad (prefabs stay), then builds scene buildIndex.
        public static void LoadSceneNow(int buildIndex)
        {
            if (!scenes.TryGetValue(buildIndex, out var build)) { Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded: not registered"); return; }
            foreach (var g in objects.ToArray())
                if (!g.destroyed && !g.isPrefab && !g.keepOnLoad && g.transform.parentT is null) Kill(g);
            Compact();
            activeScene = buildIndex;
            build();
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Frame()
        {
            Time.frameCount++;
            RunPendingStarts();
            // FixedUpdate and the physics step run exactly once per Frame, whatever time has
            // passed. Unity runs them zero or more times per frame to keep pace with
            // fixedDeltaTime.
            Phase(m => m.FixedUpdate);
            try { Physics.Simulate(Time.fixedDeltaTime); } catch (Exception e) { Report(e); }
            Phase(m => m.Update);
            RunInvokes();
            Phase(m => m.LateUpdate);
            // OnGUI is called once per frame here. Unity calls it for each GUI event, so it is at
            // least once for layout and once for repaint.
            Phase(m => m.OnGUI);
            Input.EndFrame();
            for (int i = 0; i < destroyQueue.Count; i++) DestroyNow(destroyQueue[i]);
            destroyQueue.Clear();
            Compact();
            if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; LoadSceneNow(s); }
        }

        // For tests: destroys every object (scene, DontDestroyOnLoad, prefabs) and resets time, input, invokes, exceptions, PlayerPrefs (in memory, no file), Random.
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) if (!g.destroyed && g.transform.parentT is null) Kill(g);
            objects.Clear(); behaviours.Clear(); pendingStarts.Clear(); invokes.Clear(); destroyQueue.Clear();
            pendingScene = -1; activeScene = 0; dirty = false;
            Time.frameCount = 0;
            Input.Reset();
            PlayerPrefs.ResetInMemory();
            Resources.ClearCache();
            Random.Reset();
            Exceptions.Clear();
        }

        // Takes root and its children out of the running scene: never found, updated or unloaded; Instantiate clones it active.
        public static GameObject MakePrefab(GameObject root)
        {
            if (root.transform.parentT is not null) { root.transform.parentT.children.Remove(root.transform); root.transform.parentT = null; }
            MarkPrefab(root);
            root.activeSelfField = true;
            behaviours.RemoveAll(b => b.go.isPrefab);
            pendingStarts.RemoveAll(b => b.go.isPrefab);
            invokes.RemoveAll(i => i.target.go.isPrefab);
            return root;
        }
        static void MarkPrefab(GameObject g) { g.isPrefab = true; foreach (var c in g.transform.children) MarkPrefab(c.go); }

        // ---- messages ----
        static readonly Dictionary<Type, Msgs> msgCache = new Dictionary<Type, Msgs>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static Msgs MsgsFor(Type t)
        {
            if (msgCache.TryGetValue(t, out var m)) return m;
            return msgCache[t] = new Msgs
            {
                Awake = Method(t, "Awake", 0), Start = Method(t, "Start", 0), FixedUpdate = Method(t, "FixedUpdate", 0),
                Update = Method(t, "Update", 0), LateUpdate = Method(t, "LateUpdate", 0), OnGUI = Method(t, "OnGUI", 0),
                OnEnable = Method(t, "OnEnable", 0), OnDisable = Method(t, "OnDisable", 0),
            };
        }

        // Instance method by name and parameter count, private ones and base classes included (scripts' own classes only).
        internal static MethodInfo Method(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methodCache.TryGetValue(key, out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == args) { found = m; break; }
            return methodCache[key] = found;
        }

        internal static void Call(Object target, MethodInfo m, object[] args = null)
        {
            if (m == null) return;
            try { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e); }
        }
        internal static void Report(Exception e) { Exceptions.Add(e); Debug.LogException(e); }

        static bool Live(MonoBehaviour b)
        {
            if (b.destroyed || b.pendingDestroy || !b.awoken || !b.enabled) return false;
            for (var t = b.go.transform; t is not null; t = t.parentT)
                if (!t.go.activeSelfField || t.go.pendingDestroy || t.go.isPrefab) return false;
            return true;
        }

        static void Phase(Func<Msgs, MethodInfo> pick)
        {
            int n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                var b = behaviours[i];
                var m = pick(b.msgs);
                if (m == null || !Live(b)) continue;
                if (!b.started) { b.started = true; Call(b, b.msgs.Start); if (!Live(b)) continue; }
                Call(b, m);
            }
        }

        static void RunPendingStarts()
        {
            var list = pendingStarts.ToArray();
            pendingStarts.Clear();
            foreach (var b in list)
            {
                if (b.destroyed || b.started) continue;
                if (Live(b)) { b.started = true; Call(b, b.msgs.Start); }
                else pendingStarts.Add(b);
            }
        }

        internal static void AddBehaviour(MonoBehaviour mb)
        {
            if (mb.go.isPrefab) return;
            behaviours.Add(mb);
            if (mb.go.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, mb.msgs.Awake);
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, mb.msgs.OnEnable);
            pendingStarts.Add(mb);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.awoken && !mb.go.isPrefab && mb.go.activeInHierarchy) Call(mb, mb.enabled ? mb.msgs.OnEnable : mb.msgs.OnDisable);
        }

        internal static void ActiveChanged(GameObject g, bool was)
        {
            bool now = g.activeInHierarchy;
            if (now != was && !g.isPrefab) Propagate(g, now);
        }
        static void Propagate(GameObject g, bool now)
        {
            foreach (var c in g.components.ToArray())
            {
                if (c is not MonoBehaviour mb || mb.destroyed) continue;
                if (now) { if (!mb.awoken) Wake(mb); else if (mb.enabled) Call(mb, mb.msgs.OnEnable); }
                else if (mb.awoken && mb.enabled) Call(mb, mb.msgs.OnDisable);
            }
            foreach (var ch in g.transform.children.ToArray()) if (ch.go.activeSelfField) Propagate(ch.go, now);
        }

        // SendMessage: every MonoBehaviour of an active object (disabled ones too), method with 1 or 0 parameters, private included.
        internal static void Send(GameObject g, string name, object value, SendMessageOptions options)
        {
            if (g.isPrefab || !g.activeInHierarchy) return;
            bool found = false;
            foreach (var c in g.components.ToArray())
            {
                if (c is not MonoBehaviour mb || mb.destroyed) continue;
                var m1 = Method(mb.GetType(), name, 1);
                var m0 = Method(mb.GetType(), name, 0);
                if (m1 != null && (value != null || m0 == null)) Call(mb, m1, new[] { value });
                else if (m0 != null) Call(mb, m0);
                else continue;
                found = true;
            }
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour b, string method, float delay, float rep)
            => invokes.Add(new Inv { target = b, method = method, at = Time.timeExact + delay, rep = rep, seq = invokeSeq++ });

        static void RunInvokes()
        {
            double now = Time.timeExact + 1e-6;
            long firstNew = invokeSeq; // invokes added while running wait for the next frame
            while (true)
            {
                Inv next = null;
                foreach (var i in invokes)
                    if (i.at <= now && i.seq < firstNew && (next == null || i.at < next.at || (i.at == next.at && i.seq < next.seq))) next = i;
                if (next == null) break;
                var b = next.target;
                if (next.rep > 0) next.at += next.rep; else invokes.Remove(next);
                if (b.destroyed || Dying(b)) { invokes.Remove(next); continue; }
                var m = Method(b.GetType(), next.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + next.method + " couldn't be called.");
                else Call(b, m);
            }
        }
        static bool Dying(Component c)
        {
            if (c.pendingDestroy) return true;
            for (var t = c.go.transform; t is not null; t = t.parentT) if (t.go.pendingDestroy || t.go.isPrefab) return true;
            return false;
        }

        // ---- Destroy ----
        internal static void Destroy(Object o)
        {
            if (o is null || o.destroyed || o.pendingDestroy) return;
            if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            o.pendingDestroy = true;
            destroyQueue.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            dirty = true;
            if (o is GameObject g) { g.transform.parentT?.children.Remove(g.transform); Kill(g); }
            else if (o is Component c) { Disable(c); c.go.components.Remove(c); c.destroyed = true; }
            else o.destroyed = true;
        }
        static void Kill(GameObject g)
        {
            dirty = true;
            foreach (var ch in g.transform.children.ToArray()) Kill(ch.go);
            foreach (var c in g.components) { Disable(c); c.destroyed = true; }
            g.destroyed = true;
        }
        static void Disable(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.go.isPrefab && mb.go.activeInHierarchy) Call(mb, mb.msgs.OnDisable);
        }
        static void Compact()
        {
            if (!dirty) return;
            dirty = false;
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // ---- Find ----
        // Depth-first over active objects: roots in creation order, children in order.
        internal static GameObject Search(Func<GameObject, bool> match)
        {
            foreach (var g in objects)
            {
                if (g.destroyed || g.isPrefab || g.transform.parentT is not null) continue;
                var r = Walk(g, match);
                if (r is not null) return r;
            }
            return null;
        }
        static GameObject Walk(GameObject g, Func<GameObject, bool> match)
        {
            if (!g.activeSelfField) return null;
            if (match(g)) return g;
            foreach (var ch in g.transform.children)
            {
                var r = Walk(ch.go, match);
                if (r is not null) return r;
            }
            return null;
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool pose, Vector3 position, Quaternion rotation)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.go;
            // Objects other than GameObjects and components, such as meshes or clips, get a
            // shallow member copy. Their arrays and lists stay shared with the original, whereas
            // Unity copies their data.
            if (src is null) { var o = original.RawCopy(); o.name = original.name + "(Clone)"; return o; }

            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component copy, Component orig)>();
            var gos = new List<GameObject>();
            var root = Copy(src, null, map, pairs, gos);
            foreach (var (c, _) in pairs)
                foreach (var f in RefFields(c.GetType()))
                {
                    var v = f.GetValue(c);
                    var nv = v == null ? null : Remap(v, map);
                    if (!ReferenceEquals(nv, v)) f.SetValue(c, nv);
                }
            root.name = src.name + "(Clone)";
            var t = root.transform;
            if (!pose && parent is null) { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            if (parent is not null && !parent.destroyed) { t.parentT = parent; parent.children.Add(t); }
            if (pose) { t.position = position; t.rotation = rotation; }
            foreach (var (c, o) in pairs)
                try { c.OnCloned(o); } catch (Exception e) { Report(e); }
            foreach (var g in gos)
            {
                objects.Add(g);
                foreach (var c in g.components) if (c is MonoBehaviour mb) behaviours.Add(mb);
            }
            foreach (var g in gos)
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed && !mb.awoken) Wake(mb);
            return map[original];
        }

        static GameObject Copy(GameObject src, Transform parentCopy, Dictionary<Object, Object> map, List<(Component, Component)> pairs, List<GameObject> gos)
        {
            var g = GameObject.Bare();
            g.name = src.name; g.tag = src.tag; g.layer = src.layer; g.activeSelfField = src.activeSelfField;
            map[src] = g;
            gos.Add(g);
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                // MemberwiseClone copies every field, private and non-serialized ones included.
                // Unity's Instantiate carries over only serialized fields and leaves the others at
                // their initial values.
                var cc = (Component)c.RawCopy();
                cc.go = g;
                if (cc is MonoBehaviour mb) { mb.awoken = mb.started = false; }
                if (cc is Transform tt)
                {
                    tt.parentT = parentCopy;
                    tt.children = new List<Transform>();
                    parentCopy?.children.Add(tt);
                    g.transform = tt;
                }
                g.components.Add(cc);
                map[c] = cc;
                pairs.Add((cc, c));
            }
            foreach (var ch in src.transform.children) Copy(ch.go, g.transform, map, pairs, gos);
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        // Reference-typed instance fields of the component's own classes (the engine base classes' fields are reset by Copy).
        static FieldInfo[] RefFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.FieldType.IsValueType && f.FieldType != typeof(string) && !typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        // Objects inside the copied hierarchy are replaced by their copies; arrays and List<> are copied (as the engine serializes them).
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o:
                    return map.TryGetValue(o, out var n) ? n : o;
                case Array a:
                    var copy = (Array)a.Clone();
                    if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) copy.SetValue(ne, i);
                    return copy;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) nl.Add(e is Object eo && map.TryGetValue(eo, out var ne2) ? ne2 : e);
                    return nl;
                // Any other reference, such as an instance of a plain class, stays shared between
                // the original and the copy. Unity gives the copy its own instance of a
                // serializable class field.
                default:
                    return v;
            }
        }
    }
}

// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour (the scene objects; the frame loop is in CoreEngine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        string objName = "";
        internal bool destroyed, pendingDestroy;

        public virtual string name { get => objName; set => objName = value; }
        public int GetInstanceID() => id;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null || o.destroyed);

        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            // Only a flag is set, and a child object is accepted with no message. Unity logs a
            // warning when the target is not a root object or a component on one.
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g is not null) g.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Engine.Clone(original, parent, true, position, rotation);

        // Components (or GameObjects) on active objects of the running scene, DontDestroyOnLoad ones included, prefabs never.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var g in Engine.objects)
            {
                if (g.destroyed || g.isPrefab || !g.activeInHierarchy) continue;
                if (g is T tg) list.Add(tg);
                foreach (var c in g.components) if (c is T t) list.Add(t);
            }
            return list.ToArray();
        }

        internal Object RawCopy()
        {
            var o = (Object)MemberwiseClone();
            o.id = ++nextId;
            o.destroyed = o.pendingDestroy = false;
            return o;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, keepOnLoad, isPrefab;

        public Transform transform { get; internal set; }
        /// <summary>
        /// Any string is accepted as a tag here. Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        GameObject(bool bare) { } // used by Instantiate: no transform, not registered yet
        internal static GameObject Bare() => new GameObject(true);

        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; t is not null; t = t.parentT) if (!t.go.activeSelfField) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform)) return transform as RectTransform ?? transform.ToRect();
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) is null) AddComponent(req);
            // There is no DisallowMultipleComponent check, so a second copy of any type is always
            // added. Unity refuses that case and logs an error.
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.AddBehaviour(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        // Only components on active objects, self included, depth first.
        public T GetComponentInChildren<T>() => activeInHierarchy ? InChildren<T>(this) : default;
        static T InChildren<T>(GameObject g)
        {
            foreach (var c in g.components) if (c is T t) return t;
            foreach (var ch in g.transform.children)
            {
                if (!ch.go.activeSelfField) continue;
                var r = InChildren<T>(ch.go);
                if (r != null) return r;
            }
            return default;
        }
        public T GetComponentInParent<T>()
        {
            if (!activeInHierarchy) return default;
            for (var t = transform; t is not null; t = t.parentT)
            {
                var c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => Engine.Send(this, methodName, value, options);

        // Active objects of the whole scene (DontDestroyOnLoad included), first in creation and hierarchy order; "a/b" paths, "/a/b" from a root.
        public static GameObject Find(string name)
        {
            if (!name.Contains('/')) return Engine.Search(g => g.name == name);
            bool rooted = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/', 2);
            Transform found = null;
            var hit = Engine.Search(g => g.name == parts[0] && (!rooted || g.transform.parentT is null)
                && (found = parts.Length < 2 ? g.transform : g.transform.Find(parts[1])) is not null && found.go.activeInHierarchy);
            return hit is null ? null : found.go;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array in this stub. Unity throws for a tag that is
            // not defined.
            var list = new List<GameObject>();
            Engine.Search(g => { if (g.tag == tag) list.Add(g); return false; });
            return list.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            var mf = g.AddComponent<MeshFilter>();
            // Only Cube gets a mesh and a BoxCollider. The other primitives get a MeshFilter with
            // no mesh assigned and no collider, where Unity gives each its own mesh and matching
            // collider. A plain Renderer is added where Unity adds a MeshRenderer.
            if (type == PrimitiveType.Cube)
            {
                var m = new Mesh { name = "Cube" };
                // This cube shares 8 corner vertices among its faces. Unity's built-in cube has 24
                // vertices, so that each face has its own normals.
                var v = new Vector3[8];
                for (int i = 0; i < 8; i++) v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
                m.vertices = v;
                m.triangles = new[] { 0, 2, 3, 0, 3, 1, 4, 5, 7, 4, 7, 6, 0, 4, 6, 0, 6, 2, 1, 3, 7, 1, 7, 5, 0, 1, 5, 0, 5, 4, 2, 6, 7, 2, 7, 3 };
                m.RecalculateNormals();
                mf.mesh = m;
                g.AddComponent<BoxCollider>();
            }
            g.AddComponent<Renderer>();
            return g;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => Engine.Send(go, methodName, value, options);

        // Called on each copy after Instantiate (fields already copied and remapped); override to un-share per-instance state.
        internal virtual void OnCloned(Component original) { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; if (this is MonoBehaviour mb) Engine.EnabledChanged(mb); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        Engine.Msgs msgCache;
        internal Engine.Msgs msgs => msgCache ??= Engine.MsgsFor(GetType());

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
        public bool IsInvoking() => Engine.invokes.Exists(i => ReferenceEquals(i.target, this));
        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => ReferenceEquals(i.target, this) && i.method == methodName);
    }
}

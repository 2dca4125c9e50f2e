// Stand-in for Unity's physics scene: raycasts, a plain body step, box trigger/collision messages and locked joints (see README).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 d;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; d = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get => d; set => d = value.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        // As in Unity: the hit collider's Rigidbody transform if it has one, else the collider's transform.
        public Transform transform => collider == null ? null : (Physics.BodyOf(collider)?.transform ?? collider.transform);
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider != null ? collider.gameObject : null;
    }

    // A BoxCollider's world-space oriented box: centre, unit axes and half extents, plus a bounding-sphere radius.
    internal struct Box
    {
        public Vector3 c, x, y, z; public float hx, hy, hz, r;

        public Box(BoxCollider b)
        {
            Transform t = b.transform; Quaternion q = t.rotation; Vector3 s = t.lossyScale, e = b.size;
            c = t.TransformPoint(b.center); x = q * Vector3.right; y = q * Vector3.up; z = q * Vector3.forward;
            hx = Math.Abs(e.x * s.x) / 2; hy = Math.Abs(e.y * s.y) / 2; hz = Math.Abs(e.z * s.z) / 2;
            r = MathF.Sqrt(hx * hx + hy * hy + hz * hz);
        }

        public Vector3 Axis(int i) => i == 0 ? x : i == 1 ? y : z;
        public float Half(int i) => i == 0 ? hx : i == 1 ? hy : hz;
        public float Proj(Vector3 l) => hx * Math.Abs(Vector3.Dot(l, x)) + hy * Math.Abs(Vector3.Dot(l, y)) + hz * Math.Abs(Vector3.Dot(l, z));

        // Entry distance along the unit direction d; a ray starting inside the box does not hit it.
        public bool Ray(Vector3 o, Vector3 d, float max, out float t)
        {
            t = 0; Vector3 p = o - c; float along = -Vector3.Dot(p, d);
            if (along < -r || along > max + r || (p + d * along).sqrMagnitude > r * r) return false;
            float lo = float.NegativeInfinity, hi = float.PositiveInfinity; bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                Vector3 a = Axis(i); float h = Half(i), po = Vector3.Dot(p, a), dd = Vector3.Dot(d, a);
                if (Math.Abs(po) > h) inside = false;
                if (Math.Abs(dd) < 1e-9f) { if (Math.Abs(po) > h) return false; continue; }
                float t1 = (-h - po) / dd, t2 = (h - po) / dd;
                if (t1 > t2) (t1, t2) = (t2, t1);
                lo = Math.Max(lo, t1); hi = Math.Min(hi, t2);
            }
            t = lo;
            return !inside && lo <= hi && lo >= 0 && lo <= max;
        }

        // Separating-axis test of two oriented boxes (3 + 3 face axes, 9 edge cross axes), after a bounding-sphere reject.
        public static bool Overlap(in Box a, in Box b)
        {
            Vector3 d = b.c - a.c; float rr = a.r + b.r;
            if (d.sqrMagnitude > rr * rr) return false;
            for (int i = 0; i < 3; i++)
            {
                if (Separates(a, b, d, a.Axis(i)) || Separates(a, b, d, b.Axis(i))) return false;
                for (int j = 0; j < 3; j++) if (Separates(a, b, d, Vector3.Cross(a.Axis(i), b.Axis(j)))) return false;
            }
            return true;
        }

        static bool Separates(in Box a, in Box b, Vector3 d, Vector3 l) => l.sqrMagnitude > 1e-10f && Math.Abs(Vector3.Dot(d, l)) > a.Proj(l) + b.Proj(l);
    }

    public static class Physics
    {
        sealed class Entry { public Collider c; public Box box; public bool isBox; public int layer; public Rigidbody rb; }
        sealed class Contact { public Entry a, b; public bool trigger; }

        // Colliders on active objects with their world boxes, taken once per frame (like the engine, queries see the
        // poses of the last sync) and again after the bodies moved in Simulate.
        static List<Entry> entries; static int entriesFrame;
        static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

        internal static Rigidbody BodyOf(Collider c) => c.GetComponentInParent<Rigidbody>();

        static List<Entry> Entries()
        {
            // Kept for the frame unless the objects were all destroyed meanwhile (Engine.Reset) or none were there.
            if (entries != null && entriesFrame == Time.frameCount && entries.Count > 0 && entries[0].c != null) return entries;
            entries = new List<Entry>(); entriesFrame = Time.frameCount;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c == null || !c.enabled || c is WheelCollider) continue;
                var e = new Entry { c = c, layer = c.gameObject.layer };
                if (c is BoxCollider b) { e.box = new Box(b); e.isBox = true; e.rb = BodyOf(c); }
                entries.Add(e);
            }
            return entries;
        }

        static bool Live(Collider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        // The engine's explicit sync: queries see the poses taken at the first query of a frame until this is called.
        public static void SyncTransforms() { entries = null; }

        /// <summary>
        /// Overloads without a layer mask pass -1, so they test every layer. Unity's default is
        /// Physics.DefaultRaycastLayers, which leaves out the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Cast(origin, direction, out hitInfo, maxDistance, -1);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Cast(ray.origin, ray.direction, out hitInfo, maxDistance, -1);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Cast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        // Nearest hit among BoxColliders and MeshColliders (triggers included, as the engine's default) in the layer mask.
        static bool Cast(Vector3 o, Vector3 d, out RaycastHit hit, float max, int mask)
        {
            hit = default;
            float len = d.magnitude;
            if (len < 1e-9f || !(max >= 0)) return false;
            d /= len;
            float best = max; Collider found = null;
            foreach (Entry e in Entries())
            {
                if ((mask & (1 << e.layer)) == 0) continue;
                float t;
                if (e.isBox) { if (!e.box.Ray(o, d, best, out t)) continue; }
                else if (e.c is MeshCollider m) { if (!Live(m) || !m.Ray(o, d, best, out t)) continue; }
                else continue;
                if (t <= best && Live(e.c)) { best = t; found = e.c; }
            }
            if (found == null) return false;
            hit = new RaycastHit { distance = best, point = o + d * best, collider = found };
            return true;
        }

        internal static bool HitsBounds(Vector3 o, Vector3 d, float max, Vector3 mn, Vector3 mx)
        {
            float lo = 0, hi = max;
            for (int i = 0; i < 3; i++)
            {
                float oi = o[i], di = d[i];
                if (Math.Abs(di) < 1e-9f) { if (oi < mn[i] || oi > mx[i]) return false; continue; }
                float t1 = (mn[i] - oi) / di, t2 = (mx[i] - oi) / di;
                if (t1 > t2) (t1, t2) = (t2, t1);
                lo = Math.Max(lo, t1); hi = Math.Min(hi, t2);
                if (lo > hi) return false;
            }
            return true;
        }

        static long Key(Object a, Object b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) (x, y) = (y, x);
            return ((long)x << 32) | (uint)y;
        }

        /// <summary>
        /// Unlike Unity's Simulate, this step applies no gravity. It does not push overlapping
        /// bodies apart or turn bodies: non-kinematic ones only slide by their horizontal velocity.
        /// </summary>
        public static void Simulate(float step)
        {
            // Bodies: forces (torques ignored) change the velocity, drag slows it, the position follows its level part.
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                if (rb == null) continue;
                Vector3 f = rb.force; rb.force = Vector3.zero;
                if (rb.isKinematic) continue;
                Vector3 v = rb.velocity;
                // Only the x and z parts of the summed force change the velocity. Unity applies
                // the force in all three axes.
                if (rb.mass > 0) v += new Vector3(f.x, 0, f.z) * (step / rb.mass);
                if (rb.drag > 0) v *= 1f / (1f + rb.drag * step);
                rb.velocity = v;
                if (v.x != 0 || v.z != 0) rb.transform.position += new Vector3(v.x, 0, v.z) * step;
            }

            // Joints: bodies joined never touch each other; a fully locked joint carries its connected body.
            var joined = new HashSet<long>();
            // Only a ConfigurableJoint with all three linear motions Locked moves its connected
            // body, and only in position. Other joints here merely stop the two bodies from
            // raising contacts, while Unity also constrains their motion and rotation.
            foreach (Joint j in Object.FindObjectsOfType<Joint>())
            {
                Rigidbody cb = j != null ? j.connectedBody : null;
                if (cb == null) continue;
                Rigidbody jb = j.GetComponent<Rigidbody>();
                if (jb != null) joined.Add(Key(jb, cb));
                if (!(j is ConfigurableJoint cj) || cj.xMotion != ConfigurableJointMotion.Locked || cj.yMotion != ConfigurableJointMotion.Locked || cj.zMotion != ConfigurableJointMotion.Locked) continue;
                Transform ct = cb.transform;
                ct.position += j.transform.TransformPoint(j.anchor) - ct.TransformPoint(j.connectedAnchor);
                cb.velocity = jb != null ? jb.velocity : Vector3.zero;
            }

            // Overlaps of boxes where at least one side has a body.
            entries = null;
            List<Entry> all = Entries();
            var now = new Dictionary<long, Contact>();
            for (int i = 0; i < all.Count; i++)
            {
                Entry a = all[i];
                if (!a.isBox || a.rb == null) continue;
                for (int k = 0; k < all.Count; k++)
                {
                    Entry b = all[k];
                    if (k == i || !b.isBox || (b.rb != null && (k < i || ReferenceEquals(a.rb, b.rb) || joined.Contains(Key(a.rb, b.rb))))) continue;
                    if (!Box.Overlap(a.box, b.box)) continue;
                    bool trigger = a.c.isTrigger || b.c.isTrigger;
                    if (!trigger && a.rb.isKinematic && (b.rb == null || b.rb.isKinematic)) continue;
                    now[Key(a.c, b.c)] = new Contact { a = a, b = b, trigger = trigger };
                }
            }

            Dictionary<long, Contact> before = contacts;
            contacts = now;
            // Collision pairs raise OnCollisionEnter only. OnCollisionStay and OnCollisionExit are
            // never sent, unlike Unity, which sends both for non-trigger contacts.
            foreach (var kv in now)
            {
                Contact ct = kv.Value;
                bool had = before.ContainsKey(kv.Key);
                if (ct.trigger) Both(ct, had ? "OnTriggerStay" : "OnTriggerEnter");
                else if (!had)
                {
                    Vector3 va = ct.a.rb != null ? ct.a.rb.velocity : Vector3.zero, vb = ct.b.rb != null ? ct.b.rb.velocity : Vector3.zero;
                    var toA = new Collision { collider = ct.b.c, rigidbody = ct.b.rb, relativeVelocity = va - vb };
                    var toB = new Collision { collider = ct.a.c, rigidbody = ct.a.rb, relativeVelocity = vb - va };
                    Send(ct.a, "OnCollisionEnter", toA);
                    Send(ct.b, "OnCollisionEnter", toB);
                }
            }
            foreach (var kv in before)
                if (kv.Value.trigger && !now.ContainsKey(kv.Key)) Both(kv.Value, "OnTriggerExit");
            entries = null;
        }

        static void Both(Contact ct, string message)
        {
            if (ct.a.c == null || ct.b.c == null) return;
            Send(ct.a, message, ct.b.c);
            Send(ct.b, message, ct.a.c);
        }

        // To the collider's object and, if different, its Rigidbody's object.
        static void Send(Entry to, string message, object arg)
        {
            if (to.c == null) return;
            GameObject own = to.c.gameObject;
            Deliver(own, message, arg);
            if (to.rb != null && to.rb.gameObject != own) Deliver(to.rb.gameObject, message, arg);
        }

        static void Deliver(GameObject go, string message, object arg)
        {
            if (go != null) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}

// Stand-in for Unity's physics components (colliders, Rigidbody, joints) and their value types; Physics.Simulate moves them.
using System;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16 }
    public enum RigidbodyInterpolation { None, Interpolate }
    public enum CollisionDetectionMode { Discrete = 0, ContinuousSpeculative = 3 }
    public enum ConfigurableJointMotion { Locked, Limited, Free }

    public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }
    public struct JointSpring { public float spring, damper, targetPosition; }
    public struct SoftJointLimit { public float limit; }

    public class Collider : Component
    {
        [field: SerializeField] public bool enabled { get; set; } = true;
        [field: SerializeField] public bool isTrigger { get; set; }
    }

    // Local-space box; its world pose comes from the transform (TransformPoint, rotation, lossyScale).
    public class BoxCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; }
        [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;
    }

    // The triangles of the MeshFilter mesh on the same object. The local arrays are taken when the mesh (or its
    // vertex/triangle arrays) change; world-space vertices and bounds are rebuilt when the transform pose changes.
    public class MeshCollider : Collider
    {
        Vector3[] local, world; int[] tris; Vector3 kp, ks, min, max; Quaternion kr;

        static bool Same(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;

        /// <summary>
        /// The triangles come from the MeshFilter on the same object. Unity's MeshCollider uses its
        /// own sharedMesh property instead.
        /// </summary>
        internal bool Prepare()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh m = mf != null ? mf.mesh : null;
            if (m == null || m.vertices == null || m.triangles == null || m.vertices.Length == 0) return false;
            if (!ReferenceEquals(m.vertices, local) || !ReferenceEquals(m.triangles, tris)) { local = m.vertices; tris = m.triangles; world = null; }
            Transform t = transform; Vector3 p = t.position, s = t.lossyScale; Quaternion r = t.rotation;
            if (world != null && Same(p, kp) && Same(s, ks) && r.x == kr.x && r.y == kr.y && r.z == kr.z && r.w == kr.w) return true;
            kp = p; ks = s; kr = r;
            world = new Vector3[local.Length];
            for (int i = 0; i < local.Length; i++) world[i] = t.TransformPoint(local[i]);
            min = max = world[0];
            foreach (Vector3 v in world) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
            return true;
        }

        // Nearest triangle hit (both faces) within max along the unit direction d.
        internal bool Ray(Vector3 o, Vector3 d, float max, out float best)
        {
            best = max;
            if (!Prepare() || !Physics.HitsBounds(o, d, max, min - Vector3.one * 1e-3f, this.max + Vector3.one * 1e-3f)) return false;
            bool hit = false; int n = world.Length;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                if ((uint)a >= n || (uint)b >= n || (uint)c >= n) continue;
                Vector3 v0 = world[a], e1 = world[b] - v0, e2 = world[c] - v0, pv = Vector3.Cross(d, e2);
                float det = Vector3.Dot(e1, pv);
                if (Math.Abs(det) < 1e-12f) continue;
                float inv = 1f / det; Vector3 tv = o - v0;
                float u = Vector3.Dot(tv, pv) * inv;
                if (u < 0 || u > 1) continue;
                Vector3 qv = Vector3.Cross(tv, e1);
                float v = Vector3.Dot(d, qv) * inv;
                if (v < 0 || u + v > 1) continue;
                float dist = Vector3.Dot(e2, qv) * inv;
                if (dist >= 0 && dist <= best) { best = dist; hit = true; }
            }
            return hit;
        }
    }

    // Holds its values only: it is not part of raycasts or overlaps.
    public class WheelCollider : Collider
    {
        [field: SerializeField] public float mass { get; set; } = 20f;
        [field: SerializeField] public float radius { get; set; } = 0.5f;
        [field: SerializeField] public float wheelDampingRate { get; set; } = 0.25f;
        [field: SerializeField] public float suspensionDistance { get; set; } = 0.3f;
        [field: SerializeField] public JointSpring suspensionSpring { get; set; }
        [field: SerializeField] public WheelFrictionCurve forwardFriction { get; set; }
        [field: SerializeField] public WheelFrictionCurve sidewaysFriction { get; set; }
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
    }

    public class Rigidbody : Component
    {
        [field: SerializeField] public float mass { get; set; } = 1f;
        [field: SerializeField] public float drag { get; set; }
        [field: SerializeField] public float angularDrag { get; set; } = 0.05f;
        /// <summary>
        /// useGravity, angularDrag, constraints, interpolation and collisionDetectionMode are only
        /// stored: Physics.Simulate never reads them. In Unity they shape how the body moves.
        /// </summary>
        [field: SerializeField] public bool useGravity { get; set; } = true;
        [field: SerializeField] public bool isKinematic { get; set; }
        [field: SerializeField] public RigidbodyConstraints constraints { get; set; }
        [field: SerializeField] public RigidbodyInterpolation interpolation { get; set; }
        [field: SerializeField] public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 centerOfMass { get; set; }
        public Vector3 velocity { get; set; }
        internal Vector3 force;

        public void AddForce(Vector3 force) { this.force += force; }
        /// <summary>
        /// The position is ignored, so an off-centre force adds no torque. In Unity it does.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { this.force += force; }
        /// <summary>
        /// Torque is dropped entirely, where Unity would change the body's angular velocity.
        /// </summary>
        public void AddTorque(Vector3 torque) { }
    }

    public class Joint : Component
    {
        [SerializeField] Rigidbody m_ConnectedBody;
        [field: SerializeField] public Vector3 anchor { get; set; }
        [field: SerializeField] public Vector3 connectedAnchor { get; set; }
        [field: SerializeField] public bool autoConfigureConnectedAnchor { get; set; } = true;

        // With autoConfigureConnectedAnchor the connected anchor is taken where the body is when it is connected.
        public Rigidbody connectedBody
        {
            get => m_ConnectedBody;
            set
            {
                m_ConnectedBody = value;
                if (autoConfigureConnectedAnchor && value != null) connectedAnchor = value.transform.InverseTransformPoint(transform.TransformPoint(anchor));
            }
        }
    }

    public class ConfigurableJoint : Joint
    {
        [field: SerializeField] public ConfigurableJointMotion xMotion { get; set; } = ConfigurableJointMotion.Free;
        [field: SerializeField] public ConfigurableJointMotion yMotion { get; set; } = ConfigurableJointMotion.Free;
        [field: SerializeField] public ConfigurableJointMotion zMotion { get; set; } = ConfigurableJointMotion.Free;
        [field: SerializeField] public ConfigurableJointMotion angularXMotion { get; set; } = ConfigurableJointMotion.Free;
        [field: SerializeField] public ConfigurableJointMotion angularYMotion { get; set; } = ConfigurableJointMotion.Free;
        [field: SerializeField] public ConfigurableJointMotion angularZMotion { get; set; } = ConfigurableJointMotion.Free;
        [field: SerializeField] public SoftJointLimit lowAngularXLimit { get; set; }
        [field: SerializeField] public SoftJointLimit highAngularXLimit { get; set; }
        [field: SerializeField] public SoftJointLimit angularYLimit { get; set; }
    }
}

// Stand-in for Unity's physics queries (Physics.Raycast/RaycastAll/OverlapSphere, Ray, RaycastHit,
// Bounds, Collider, SphereCollider, BoxCollider, Collision): rays and spheres are tested against the real
// geometry of the enabled colliders on active objects in the layer mask. No rigid-body simulation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial struct Ray
    {
        private Vector3 dir;
        public Vector3 origin { get; set; }
        public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
        public Ray(Vector3 origin, Vector3 direction) : this() { this.origin = origin; this.direction = direction; }
    }

    public partial struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public partial struct Bounds
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public Bounds(Vector3 center, Vector3 size) : this() { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
    }

    public static partial class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        public const int AllLayers = ~0;

        private static IEnumerable<Collider> Live(int layerMask)
        {
            return GameObject.all.Where(g => !g.destroyed && g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => !c.destroyed && c.enabled).ToList();
        }

        /// <summary>Every collider the ray enters within maxDistance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Live(layerMask))
            {
                float t; Vector3 n;
                if (c.Hit(ray, out t, out n) && t <= maxDistance)
                    hits.Add(new RaycastHit { point = ray.origin + ray.direction * t, normal = n, distance = t, collider = c });
            }
            // Unity returns RaycastAll hits in no set order; the sort by distance is this stub's
            // own, and Raycast relies on it to report the nearest hit.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            return Live(layerMask).Where(c => (c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }
    }

    public abstract partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>Distance along the ray to where it enters the collider; a ray starting inside hits nothing.</summary>
        internal abstract bool Hit(Ray ray, out float distance, out Vector3 normal);
        internal abstract Vector3 ClosestPoint(Vector3 p);
    }

    public partial class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        private Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        private float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); }
        }
        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 c = WorldCenter, oc = ray.origin - c;
            float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r;
            distance = -b - Mathf.Sqrt(Mathf.Max(0f, b * b - q));
            normal = (ray.origin + ray.direction * distance - c).normalized;
            return q > 0 && b < 0 && b * b >= q;
        }
        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = WorldCenter, d = p - c;
            float r = WorldRadius;
            return d.sqrMagnitude <= r * r ? p : c + d.normalized * r;
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        // The box in world space: its centre, its three (rotated) axes and the half size along each.
        private Vector3 Box(Vector3[] axes, float[] half)
        {
            Quaternion r = transform.rotation;
            Vector3 s = Vector3.Scale(size, transform.lossyScale);
            axes[0] = r * Vector3.right; axes[1] = r * Vector3.up; axes[2] = r * Vector3.forward;
            for (int i = 0; i < 3; i++) half[i] = Mathf.Abs(s[i]) * 0.5f;
            return transform.TransformPoint(center);
        }
        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3[] axes = new Vector3[3]; float[] half = new float[3];
            Vector3 toCenter = Box(axes, half) - ray.origin;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float e = Vector3.Dot(axes[i], toCenter), f = Vector3.Dot(axes[i], ray.direction);
                if (Mathf.Abs(f) < 1e-7f)
                {
                    if (Mathf.Abs(e) > half[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (e - half[i]) / f, t2 = (e + half[i]) / f;
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                if (t1 > enter) { enter = t1; normal = f > 0 ? -axes[i] : axes[i]; }
                exit = Mathf.Min(exit, t2);
            }
            distance = enter;
            return enter >= 0 && enter <= exit;
        }
        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3[] axes = new Vector3[3]; float[] half = new float[3];
            Vector3 c = Box(axes, half), q = c;
            for (int i = 0; i < 3; i++) q += axes[i] * Mathf.Clamp(Vector3.Dot(p - c, axes[i]), -half[i], half[i]);
            return q;
        }
    }

    public partial class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
    }
}

// Stand-in for the game engine (not the engine's code): plain physics with axis-aligned boxes, no
// solver and no gravity, as far as the game's scripts and the example use it.
using System;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector3 Size { get { return new Vector3(1, 1, 1); } }
        internal virtual Vector3 Center { get { return Vector3.zero; } }
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            // Boxes stay aligned to the world axes and ignore rotation and scale; Unity's
            // colliders turn and scale with the transform.
            Vector3 c = transform.position + Center, h = Size / 2;
            min = c - h;
            max = c + h;
        }
        [NonSerialized] Vector3 lo, hi;
        internal void Measure() { Bounds(out lo, out hi); }
        /// <summary>Whether the boxes measured this frame overlap.</summary>
        internal bool Overlaps(Collider o)
        {
            Vector3 a = lo, b = hi, c = o.lo, d = o.hi;
            return a.x < d.x && b.x > c.x && a.y < d.y && b.y > c.y && a.z < d.z && b.z > c.z;
        }
        /// <summary>Distance along the ray to the box, or -1; a ray starting inside does not hit.</summary>
        internal float Cast(Ray ray)
        {
            Bounds(out Vector3 lo, out Vector3 hi);
            float near = 0, far = float.MaxValue;
            bool inside = Axis(ray.origin.x, ray.direction.x, lo.x, hi.x, ref near, ref far)
                & Axis(ray.origin.y, ray.direction.y, lo.y, hi.y, ref near, ref far)
                & Axis(ray.origin.z, ray.direction.z, lo.z, hi.z, ref near, ref far);
            return inside || near > far ? -1 : near;
        }
        /// <summary>Narrows the ray's span inside the slab of one axis; tells whether the origin lies strictly inside it.</summary>
        static bool Axis(float o, float d, float lo, float hi, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-9f)
            {
                if (o < lo || o > hi) near = float.MaxValue;
            }
            else
            {
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return o > lo && o < hi;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Size { get { return size; } }
        internal override Vector3 Center { get { return center; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        /// <summary>
        /// A capsule is treated as its bounding box, always upright along y; Unity collides against
        /// the capsule's rounded shape.
        /// </summary>
        internal override Vector3 Size { get { return new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius); } }
        internal override Vector3 Center { get { return center; } }
    }

    public class MeshCollider : Collider
    {
        /// <summary>
        /// Keeps the base unit box whatever mesh the object has; Unity collides against the mesh.
        /// </summary>
        public bool convex;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        internal Collision(Collider c) { collider = c; }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationY = 32
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        internal void Move(float dt)
        {
            Vector3 v = velocity * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            transform.position = transform.position + v;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The default mask here covers every layer; Unity's default leaves out the Ignore Raycast
        /// layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue, ~0); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, ~0); }
        /// <summary>The nearest enabled collider of an active object on a layer in the mask, triggers included.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (var col in Engine.colliders)
            {
                var g = col.gameObject;
                if ((layerMask & (1 << g.layer)) == 0 || !col.enabled || !g.live || !g.activeInHierarchy) continue;
                float t = col.Cast(ray);
                if (t >= 0 && t <= maxDistance && t < best)
                {
                    best = t;
                    hit.collider = col;
                    hit.point = ray.origin + ray.direction * t;
                }
            }
            return hit.collider != null;
        }
    }
}

// A plain stand-in for the Unity engine, written for this game: trigger contacts, ray casts and
// rigidbodies, done plainly: gravity, and bodies that land on the solid boxes under them, but no
// other collision response. Every collider is a box in world units around its object's position,
// axis-aligned: rotation and scale are not applied.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Min { get { return transform.position; } }
        internal virtual Vector3 Max { get { return transform.position; } }
    }

    public class BoxCollider : Collider
    {
        /// <summary>Offset of the box's centre from the object's position, in world units.</summary>
        public Vector3 center;
        /// <summary>Edge lengths in world units.</summary>
        public Vector3 size = Vector3.one;

        internal override Vector3 Min { get { return transform.position + center - size / 2; } }
        internal override Vector3 Max { get { return transform.position + center + size / 2; } }
    }

    public class Rigidbody : Component
    {
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 velocity;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void MovePosition(Vector3 position) { this.position = position; }
        public void MoveRotation(Quaternion rotation) { this.rotation = rotation; }
        /// <summary>A force over one fixed step on a body of mass 1: velocity grows by force × step.</summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();

        internal static void Clear() { s_Contacts.Clear(); }

        static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (var go in Engine.Objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is Collider collider && collider.enabled) list.Add(collider);
            return list;
        }

        /// <summary>
        /// Moves bodies by their velocity under gravity, down to no lower than their floor, then sends
        /// OnTriggerEnter / Stay / Exit for pairs where one is a trigger.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var colliders = Colliders();
            foreach (var go in Engine.Objects)
                if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody body)
                {
                    float floor = Floor(body, colliders, out float bottom);
                    if (bottom <= floor + 0.001f && body.velocity.y <= 0) body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
                    else body.velocity += new Vector3(0, -9.81f, 0) * dt;
                    Vector3 step = body.velocity * dt;
                    if (bottom + step.y < floor)
                    {
                        step.y = floor - bottom;
                        body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
                    }
                    body.position += step;
                    body.velocity *= Math.Max(0f, 1f - body.drag * dt);
                }

            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.transform.root != b.transform.root && Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in now)
                Send(pair, s_Contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in s_Contacts)
                if (!now.Contains(pair)) Send(pair, "OnTriggerExit");
            s_Contacts = now;
        }

        /// <summary>
        /// The top of the highest solid box of another object under the body's solid boxes (at most
        /// at their bottom), or -infinity; bottom is the lowest of their bottoms.
        /// </summary>
        static float Floor(Rigidbody body, List<Collider> colliders, out float bottom)
        {
            float floor = float.NegativeInfinity;
            bottom = float.PositiveInfinity;
            foreach (var c in colliders)
                if (!c.isTrigger && c.transform.root == body.transform.root)
                {
                    Vector3 cMin = c.Min, cMax = c.Max;
                    bottom = Math.Min(bottom, cMin.y);
                    foreach (var o in colliders)
                    {
                        Vector3 oMin = o.Min, oMax = o.Max;
                        if (!o.isTrigger && o.transform.root != body.transform.root && oMax.y <= cMin.y + 0.001f
                            && cMin.x < oMax.x && cMax.x > oMin.x && cMin.z < oMax.z && cMax.z > oMin.z) floor = Math.Max(floor, oMax.y);
                    }
                }
            return floor;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
            return aMin.x < bMax.x && aMax.x > bMin.x && aMin.y < bMax.y && aMax.y > bMin.y && aMin.z < bMax.z && aMax.z > bMin.z;
        }

        static void Send((Collider a, Collider b) pair, string message)
        {
            if (!pair.a.gameObject.destroyed) Engine.Notify(pair.a.gameObject, message, pair.b);
            if (!pair.b.gameObject.destroyed) Engine.Notify(pair.b.gameObject, message, pair.a);
        }

        /// <summary>
        /// The nearest collider the ray enters within maxDistance, triggers included; colliders the
        /// ray starts inside are left out.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            direction = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Colliders())
            {
                if (Entry(origin, direction, c.Min, c.Max, out float t, out Vector3 normal) && t <= best)
                {
                    best = t;
                    found = true;
                    hitInfo = new RaycastHit { collider = c, normal = normal };
                }
            }
            return found;
        }

        /// <summary>Where a ray from outside the box enters it (slab method), and the normal of that face.</summary>
        static bool Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter, out Vector3 normal)
        {
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            tEnter = float.NegativeInfinity;
            float tExit = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-8f)
                {
                    if (oo[i] <= lo[i] || oo[i] >= hi[i]) { normal = Vector3.zero; return false; }
                    continue;
                }
                float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > tEnter) { tEnter = t1; axis = i; }
                tExit = Math.Min(tExit, t2);
            }
            normal = Vector3.zero;
            if (axis < 0 || tEnter < 0 || tEnter > tExit) return false;
            float[] n = new float[3];
            n[axis] = dd[axis] > 0 ? -1 : 1;
            normal = new Vector3(n[0], n[1], n[2]);
            return true;
        }
    }
}

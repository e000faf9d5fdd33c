// Stand-in for Unity's physics, not Unity itself: each Collider is an axis-aligned box around its
// transform; overlaps send the trigger and collision messages, and Raycast finds the nearest box.
// Rigidbody holds its values and moves nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;
        public bool isTrigger;

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;


        // Slab test: the distance along the ray to where it enters the box.
        internal bool Hit(Ray ray, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = Math.Max(near, 0);
            return near <= far && far >= 0;
        }
    }

    /// <summary>
    /// Tested as the same axis-aligned box as any other Collider; Unity tests an actual capsule
    /// shape.
    /// </summary>
    public class CapsuleCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() => Host.colliders.FindAll(c => !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            bool found = false;
            foreach (Collider c in Live())
                if (c.Hit(ray, out float distance) && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = c };
                    found = true;
                }
            return found;
        }

        internal static void Simulate()
        {
            List<Collider> live = Live();
            var bodies = live.ConvertAll(c => c.GetComponent<Rigidbody>() != null);
            var low = live.ConvertAll(c => c.min);
            var high = live.ConvertAll(c => c.max);
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    Vector3 p = low[i], q = high[i], r = low[j], t = high[j];
                    bool overlap = p.x < t.x && r.x < q.x && p.y < t.y && r.y < q.y && p.z < t.z && r.z < q.z;
                    if (!overlap || !(bodies[i] || bodies[j]) || ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger, was = touching.Contains((a, b));
                    if (trigger) Both(a, b, was ? "OnTriggerStay" : "OnTriggerEnter");
                    else if (!was)
                    {
                        // Only OnCollisionEnter is sent for solid contacts. Unity also sends
                        // OnCollisionStay and OnCollisionExit.
                        Host.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                        Host.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
                    }
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && live.Contains(a) && live.Contains(b)) Both(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Both(Collider a, Collider b, string message)
        {
            Host.SendToObject(a.gameObject, message, b);
            Host.SendToObject(b.gameObject, message, a);
        }
    }
}

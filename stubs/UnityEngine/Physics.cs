// Stand-in for the Unity engine, not the engine: a plain physics step (velocity, impulses, drag),
// axis-aligned box colliders with trigger messages, raycasts, and the camera's view ray.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        /// <summary>Slows the body by 1 / (1 + drag × deltaTime) each step.</summary>
        public float drag;
        internal Vector3 impulse;

        /// <summary>An impulse changes velocity by force / mass at the next physics step.</summary>
        public void AddForce(Vector3 force, ForceMode mode) => impulse += force / mass;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box of the given size around its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position - size / 2f;
        internal Vector3 max => transform.position + size / 2f;
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static void Reset() => touching.Clear();

        /// <summary>Moves the bodies, then sends OnTriggerEnter, OnTriggerStay and OnTriggerExit to each trigger's object.</summary>
        internal static void Step()
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
            {
                body.velocity = (body.velocity + body.impulse) / (1f + body.drag * Time.deltaTime);
                body.impulse = Vector3.zero;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            var colliders = Object.FindObjectsOfType<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders)
                    if (other.gameObject != trigger.gameObject && Overlap(trigger, other)) now.Add((trigger, other));
            foreach (var (trigger, other) in now)
            {
                if (!touching.Contains((trigger, other)) && trigger.live) Host.SendAll(trigger.gameObject, "OnTriggerEnter", other);
                if (trigger.live) Host.SendAll(trigger.gameObject, "OnTriggerStay", other);
            }
            foreach (var (trigger, other) in touching.Except(now))
                if (trigger.live && other.live) Host.SendAll(trigger.gameObject, "OnTriggerExit", other);
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            for (var i = 0; i < 3; i++)
                if (a.min[i] >= b.max[i] || b.min[i] >= a.max[i]) return false;
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        /// <summary>The nearest collider along the ray, triggers included, skipping any that holds the ray's start.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var best = maxDistance;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                float near = 0f, far = float.PositiveInfinity;
                var inside = true;
                for (var i = 0; i < 3; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], lo = box.min[i], hi = box.max[i];
                    inside &= o >= lo && o <= hi;
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < lo || o > hi) far = -1f;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (inside || near > far || near > best) continue;
                best = near;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = box };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect = 16f / 9f;

        /// <summary>From the camera through the viewport point; (0.5, 0.5) is straight along forward.</summary>
        public Ray ViewportPointToRay(Vector3 pos)
        {
            var spread = (float)Math.Tan(fieldOfView * Math.PI / 360.0) * 2f;
            var local = new Vector3((pos.x - 0.5f) * spread * aspect, (pos.y - 0.5f) * spread, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}

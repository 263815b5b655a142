// Stand-in for the Unity engine, not the engine: vectors, rotations and the math that src/ calls,
// with real results in Unity's conventions (left-handed, y up, z forward, angles in degrees).
using System;
using System.Globalization;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        /// <summary>
        /// Any axis but 0 or 1 gives z here, where Unity throws outside 0 to 2 and also allows
        /// setting.
        /// </summary>
        public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public void Normalize() => this = normalized;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        /// <summary>Moves at most maxDistanceDelta, landing exactly on target when it is within reach.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var gap = target - current;
            var distance = gap.magnitude;
            return distance <= maxDistanceDelta || distance == 0f ? target : current + gap / distance * maxDistanceDelta;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion AngleAxis(float degrees, Vector3 axis)
        {
            var half = degrees * Math.PI / 360.0;
            var s = (float)Math.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        /// <summary>Turns z degrees about z, then x about x, then y about y, as Unity's does.</summary>
        public static Quaternion Euler(float x, float y, float z)
            => AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));

        /// <summary>The rotation whose forward is the given direction, with no roll about it.</summary>
        internal static Quaternion LookRotation(Vector3 forward)
        {
            var f = forward.normalized;
            var yaw = Math.Atan2(f.x, f.z) * 180.0 / Math.PI;
            var pitch = -Math.Asin(Math.Clamp(f.y, -1f, 1f)) * 180.0 / Math.PI;
            return Euler((float)pitch, (float)yaw, 0f);
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(axis, v) * 2f;
            return v + t * q.w + Vector3.Cross(axis, t);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        /// <summary>
        /// A critically damped spring toward target over about smoothTime seconds, stepped exactly by
        /// Time.deltaTime; a smoothTime of 0 or less lands on target at once.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            if (smoothTime <= 0f)
            {
                currentVelocity = 0f;
                return target;
            }
            float omega = 2f / smoothTime, dt = Time.deltaTime, gap = current - target;
            // Exact exponential decay here; Unity uses a cubic approximation, then clamps to a
            // maximum speed and stops overshoot, so results differ slightly.
            var decay = (float)Math.Exp(-omega * dt);
            var lead = (currentVelocity + omega * gap) * dt;
            currentVelocity = (currentVelocity - omega * lead) * decay;
            return target + (gap + lead) * decay;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        /// <summary>
        /// Components print as plain numbers, for example RGBA(1, 0, 0, 1), where Unity prints
        /// three decimals.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        /// <summary>
        /// Throws when collider is null, where Unity gives null; Unity also gives the attached
        /// Rigidbody's transform when there is one.
        /// </summary>
        public Transform transform => collider.transform;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        /// <summary>
        /// A seed gives System.Random's sequence, not the one Unity gives for the same seed.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);
        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}

// Stand-in for the Unity engine's value types, not the engine: only what the game's scripts use.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        // Equal when closer than 1e-5, as the engine compares positions.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";

        /// <summary>Moves current toward target by at most maxDistanceDelta, never past it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 offset = target - current;
            float distance = offset.magnitude;
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            return current + offset * (maxDistanceDelta / distance);
        }

        internal Numerics.Vector3 numeric => new Numerics.Vector3(x, y, z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>The rotation that turns the forward axis (0, 0, 1) toward forward, keeping up upward.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            // A zero forward gives identity here with no message, while Unity also logs that the
            // look rotation viewing vector is zero.
            if (length == 0)
                return identity;
            return from(Numerics.Quaternion.CreateFromYawPitchRoll(
                MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.y / length), 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            from(Numerics.Quaternion.Slerp(a.numeric, b.numeric, Math.Clamp(t, 0f, 1f)));

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Numerics.Vector3 v = Numerics.Vector3.Transform(point.numeric, rotation.numeric);
            return new Vector3(v.X, v.Y, v.Z);
        }

        Numerics.Quaternion numeric => new Numerics.Quaternion(x, y, z, w);
        static Quaternion from(Numerics.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
    }
}

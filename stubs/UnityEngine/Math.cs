// Stand-in for the Unity engine, not Unity: the vectors, rotations and maths the scripts use.
using System;

namespace UnityEngine
{
    public enum Space { World, Self }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 right => new Vector3(1, 0, 0);

        public float magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);
        /// <summary>
        /// Only an exactly zero vector is returned unchanged; Unity returns zero for any vector
        /// shorter than a tiny threshold.
        /// </summary>
        public Vector3 normalized => magnitude == 0 ? this : this / magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator /(Vector3 v, float f) => new Vector3(v.x / f, v.y / f, v.z / f);
        /// <summary>
        /// Equality is exact here; Unity's == also counts vectors within a tiny distance of each
        /// other as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        /// <summary>Steps at most maxDistanceDelta toward target and lands exactly on it when within reach.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 gap = target - current;
            float distance = gap.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + gap / distance * maxDistanceDelta;
        }
    }

    /// <summary>A rotation kept as its Euler angles in 0..360, applied z, then x, then y, as Unity does.</summary>
    public struct Quaternion
    {
        Vector3 euler;

        public static Quaternion Euler(Vector3 angles) =>
            new Quaternion { euler = new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)) };

        public Vector3 eulerAngles => euler;

        static float Wrap(float degrees) => ((degrees % 360) + 360) % 360;

        internal Vector3 Rotate(Vector3 v)
        {
            (double cz, double sz) = CosSin(euler.z);
            (double cx, double sx) = CosSin(euler.x);
            (double cy, double sy) = CosSin(euler.y);
            double x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz, z = v.z;
            (y, z) = (y * cx - z * sx, y * sx + z * cx);
            (x, z) = (x * cy + z * sy, -x * sy + z * cy);
            return new Vector3((float)x, (float)y, (float)z);
        }

        // Rounded so that quarter turns give exact 0 and ±1.
        static (double, double) CosSin(float degrees)
        {
            double radians = degrees * Math.PI / 180;
            return (Math.Round(Math.Cos(radians), 12), Math.Round(Math.Sin(radians), 12));
        }
    }
}

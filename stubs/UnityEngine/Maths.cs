// A stand-in for the Unity engine: its maths, handed on to System.Numerics where that does the work.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
    }

    public struct Quaternion
    {
        System.Numerics.Quaternion q;

        // Degrees; the rotation turns about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion
        {
            q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad)
        };

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.q);
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        // Goes the shortest way round from a to b.
        public static float LerpAngle(float a, float b, float t)
        {
            // For b - a = 180 this turns by -180; Unity's LerpAngle turns by +180.
            float delta = ((b - a) % 360 + 540) % 360 - 180;
            return a + delta * Math.Clamp(t, 0, 1);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }
}

// Stand-in for the Unity engine's Vector3, Quaternion and Mathf; the rotation maths hands on to System.Numerics.
// Euler angles follow Unity's order (z, then x, then y) and read back in 0..360.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a, b); }

        public static Vector3 Normalize(Vector3 value)
        {
            float length = ((N.Vector3)value).Length();
            return length > 1e-5f ? value / length : new Vector3(0, 0, 0);
        }

        public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
        public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        const float Deg2Rad = MathF.PI / 180;
        N.Quaternion q;

        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        /// <summary>
        /// Internal here, while Unity's Quaternion.Euler is public to scripts.
        /// </summary>
        internal static Quaternion Euler(Vector3 e)
        {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * Deg2Rad, e.x * Deg2Rad, e.z * Deg2Rad));
        }

        public Vector3 eulerAngles
        {
            get
            {
                float x = 2 * (q.W * q.X - q.Y * q.Z);
                Vector3 e = new Vector3(
                    MathF.Asin(Math.Clamp(x, -1, 1)),
                    MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y)),
                    MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))) / Deg2Rad;
                return new Vector3((e.x + 360) % 360, (e.y + 360) % 360, (e.z + 360) % 360);
            }
        }

        /// <summary>
        /// A zero forward gives NaN components here, whereas Unity logs that the viewing vector is
        /// zero and returns identity.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            N.Vector3 z = N.Vector3.Normalize(forward);
            N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(upwards, z));
            N.Vector3 y = N.Vector3.Cross(z, x);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
        public static Vector3 operator *(Quaternion rotation, Vector3 point) { return N.Vector3.Transform(point, rotation.q); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }
}

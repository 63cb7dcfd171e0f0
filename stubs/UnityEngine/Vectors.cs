// Stands in for the Unity engine: Vector2, Vector3 and Vector4.
using System;

namespace UnityEngine
{
    /// <summary>A 2D vector or point.</summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float a_x, float a_y)
        {
            x = a_x;
            y = a_y;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public static Vector2 one { get { return new Vector2(1f, 1f); } }

        /// <summary>Sets both components.</summary>
        public void Set(float a_x, float a_y)
        {
            x = a_x;
            y = a_y;
        }

        public float sqrMagnitude { get { return x * x + y * y; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        /// <summary>This vector with length 1 (zero when too short).</summary>
        public Vector2 normalized
        {
            get
            {
                float l_length = magnitude;
                return l_length > 1E-05f ? this / l_length : zero;
            }
        }

        public static float Dot(Vector2 a_a, Vector2 a_b) { return a_a.x * a_b.x + a_a.y * a_b.y; }

        /// <summary>Unsigned angle in degrees between the two vectors.</summary>
        public static float Angle(Vector2 a_from, Vector2 a_to)
        {
            return (float)Math.Acos(Mathf.Clamp(Dot(a_from.normalized, a_to.normalized), -1f, 1f)) * Mathf.Rad2Deg;
        }

        public static Vector2 operator -(Vector2 a_a, Vector2 a_b) { return new Vector2(a_a.x - a_b.x, a_a.y - a_b.y); }
        public static Vector2 operator /(Vector2 a_a, float a_d) { return new Vector2(a_a.x / a_d, a_a.y / a_d); }
        public static bool operator ==(Vector2 a_a, Vector2 a_b) { return (a_a - a_b).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector2 a_a, Vector2 a_b) { return !(a_a == a_b); }

        public override bool Equals(object a_other) { return a_other is Vector2 && x.Equals(((Vector2)a_other).x) && y.Equals(((Vector2)a_other).y); }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
    }

    /// <summary>A 3D vector or point.</summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float a_x, float a_y, float a_z)
        {
            x = a_x;
            y = a_y;
            z = a_z;
        }

        public Vector3(float a_x, float a_y)
        {
            x = a_x;
            y = a_y;
            z = 0f;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        /// <summary>This vector with length 1 (zero when too short).</summary>
        public Vector3 normalized
        {
            get
            {
                float l_length = magnitude;
                return l_length > 1E-05f ? this / l_length : zero;
            }
        }

        public static Vector3 Cross(Vector3 a_a, Vector3 a_b)
        {
            return new Vector3(a_a.y * a_b.z - a_a.z * a_b.y, a_a.z * a_b.x - a_a.x * a_b.z, a_a.x * a_b.y - a_a.y * a_b.x);
        }

        public static float Distance(Vector3 a_a, Vector3 a_b) { return (a_a - a_b).magnitude; }
        public static Vector3 Scale(Vector3 a_a, Vector3 a_b) { return new Vector3(a_a.x * a_b.x, a_a.y * a_b.y, a_a.z * a_b.z); }

        public static Vector3 Lerp(Vector3 a_a, Vector3 a_b, float a_t)
        {
            a_t = Mathf.Clamp01(a_t);
            return new Vector3(a_a.x + (a_b.x - a_a.x) * a_t, a_a.y + (a_b.y - a_a.y) * a_t, a_a.z + (a_b.z - a_a.z) * a_t);
        }

        public static Vector3 operator +(Vector3 a_a, Vector3 a_b) { return new Vector3(a_a.x + a_b.x, a_a.y + a_b.y, a_a.z + a_b.z); }
        public static Vector3 operator -(Vector3 a_a, Vector3 a_b) { return new Vector3(a_a.x - a_b.x, a_a.y - a_b.y, a_a.z - a_b.z); }
        public static Vector3 operator *(Vector3 a_a, float a_d) { return new Vector3(a_a.x * a_d, a_a.y * a_d, a_a.z * a_d); }
        public static Vector3 operator *(float a_d, Vector3 a_a) { return new Vector3(a_a.x * a_d, a_a.y * a_d, a_a.z * a_d); }
        public static Vector3 operator /(Vector3 a_a, float a_d) { return new Vector3(a_a.x / a_d, a_a.y / a_d, a_a.z / a_d); }
        public static bool operator ==(Vector3 a_a, Vector3 a_b) { return (a_a - a_b).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a_a, Vector3 a_b) { return !(a_a == a_b); }

        public override bool Equals(object a_other)
        {
            if (!(a_other is Vector3)) return false;
            Vector3 l_o = (Vector3)a_other;
            return x.Equals(l_o.x) && y.Equals(l_o.y) && z.Equals(l_o.z);
        }

        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
    }

    /// <summary>A 4D vector (shader parameters).</summary>
    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float a_x, float a_y, float a_z, float a_w)
        {
            x = a_x;
            y = a_y;
            z = a_z;
            w = a_w;
        }

        public static Vector4 zero { get { return new Vector4(0f, 0f, 0f, 0f); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z + w * w; } }

        public static Vector4 operator -(Vector4 a_a, Vector4 a_b) { return new Vector4(a_a.x - a_b.x, a_a.y - a_b.y, a_a.z - a_b.z, a_a.w - a_b.w); }
        public static bool operator ==(Vector4 a_a, Vector4 a_b) { return (a_a - a_b).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector4 a_a, Vector4 a_b) { return !(a_a == a_b); }
        public static implicit operator Vector4(Vector2 a_v) { return new Vector4(a_v.x, a_v.y, 0f, 0f); }

        /// <summary>
        /// Unity's Vector4.Equals compares each component exactly, but here Equals uses the
        /// approximate ==, where a squared difference below about 1e-10 counts as equal.
        /// </summary>
        public override bool Equals(object a_other) { return a_other is Vector4 && this == (Vector4)a_other; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")"; }
    }
}

// Stands in for the Unity engine: Quaternion (rotations; Euler angles in Unity's Z, X, Y order).
using System;

namespace UnityEngine
{
    /// <summary>A rotation.</summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float a_x, float a_y, float a_z, float a_w)
        {
            x = a_x;
            y = a_y;
            z = a_z;
            w = a_w;
        }

        /// <summary>No rotation.</summary>
        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>Rotation of z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float a_x, float a_y, float a_z)
        {
            return AngleAxis(a_y, Vector3.up) * AngleAxis(a_x, Vector3.right) * AngleAxis(a_z, Vector3.forward);
        }

        /// <summary>Rotation from Euler angles in degrees.</summary>
        public static Quaternion Euler(Vector3 a_euler)
        {
            return Euler(a_euler.x, a_euler.y, a_euler.z);
        }

        /// <summary>Rotation of a_angle degrees about a_axis.</summary>
        public static Quaternion AngleAxis(float a_angle, Vector3 a_axis)
        {
            Vector3 l_axis = a_axis.normalized;
            double l_half = a_angle * Mathf.Deg2Rad * 0.5;
            float l_sin = (float)Math.Sin(l_half);
            return new Quaternion(l_axis.x * l_sin, l_axis.y * l_sin, l_axis.z * l_sin, (float)Math.Cos(l_half));
        }

        /// <summary>The rotation as Euler angles in degrees, each in [0, 360).</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float l_m12 = 2f * (y * z - x * w);
                float l_ex, l_ey, l_ez;
                l_ex = (float)Math.Asin(Mathf.Clamp(-l_m12, -1f, 1f));
                if (Math.Abs(l_m12) < 0.9999f)
                {
                    l_ey = (float)Math.Atan2(2f * (x * z + y * w), 1f - 2f * (x * x + y * y));
                    l_ez = (float)Math.Atan2(2f * (x * y + z * w), 1f - 2f * (x * x + z * z));
                }
                else
                {
                    l_ey = (float)Math.Atan2(-2f * (x * z - y * w), 1f - 2f * (y * y + z * z));
                    l_ez = 0f;
                }
                return new Vector3(Wrap(l_ex * Mathf.Rad2Deg), Wrap(l_ey * Mathf.Rad2Deg), Wrap(l_ez * Mathf.Rad2Deg));
            }
            set { this = Euler(value); }
        }

        private static float Wrap(float a_degrees)
        {
            a_degrees %= 360f;
            if (a_degrees < 0f) a_degrees += 360f;
            return a_degrees >= 359.9999f ? 0f : a_degrees;
        }

        /// <summary>The opposite rotation.</summary>
        public static Quaternion Inverse(Quaternion a_q)
        {
            float l_n = a_q.x * a_q.x + a_q.y * a_q.y + a_q.z * a_q.z + a_q.w * a_q.w;
            if (l_n <= 0f) return identity;
            return new Quaternion(-a_q.x / l_n, -a_q.y / l_n, -a_q.z / l_n, a_q.w / l_n);
        }

        public static float Dot(Quaternion a_a, Quaternion a_b)
        {
            return a_a.x * a_b.x + a_a.y * a_b.y + a_a.z * a_b.z + a_a.w * a_b.w;
        }

        /// <summary>a_lhs applied after a_rhs.</summary>
        public static Quaternion operator *(Quaternion a_lhs, Quaternion a_rhs)
        {
            return new Quaternion(
                a_lhs.w * a_rhs.x + a_lhs.x * a_rhs.w + a_lhs.y * a_rhs.z - a_lhs.z * a_rhs.y,
                a_lhs.w * a_rhs.y + a_lhs.y * a_rhs.w + a_lhs.z * a_rhs.x - a_lhs.x * a_rhs.z,
                a_lhs.w * a_rhs.z + a_lhs.z * a_rhs.w + a_lhs.x * a_rhs.y - a_lhs.y * a_rhs.x,
                a_lhs.w * a_rhs.w - a_lhs.x * a_rhs.x - a_lhs.y * a_rhs.y - a_lhs.z * a_rhs.z);
        }

        /// <summary>The point rotated.</summary>
        public static Vector3 operator *(Quaternion a_q, Vector3 a_p)
        {
            Vector3 l_u = new Vector3(a_q.x, a_q.y, a_q.z);
            Vector3 l_t = 2f * Vector3.Cross(l_u, a_p);
            return a_p + a_q.w * l_t + Vector3.Cross(l_u, l_t);
        }

        public static bool operator ==(Quaternion a_a, Quaternion a_b) { return Dot(a_a, a_b) > 0.999999f; }
        public static bool operator !=(Quaternion a_a, Quaternion a_b) { return !(a_a == a_b); }

        public override bool Equals(object a_other)
        {
            if (!(a_other is Quaternion)) return false;
            Quaternion l_o = (Quaternion)a_other;
            return x.Equals(l_o.x) && y.Equals(l_o.y) && z.Equals(l_o.z) && w.Equals(l_o.w);
        }

        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")"; }
    }
}

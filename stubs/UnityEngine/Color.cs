// Stands in for the Unity engine: Color and Color32.
using System;

namespace UnityEngine
{
    /// <summary>An RGBA colour with components from 0 to 1.</summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float a_r, float a_g, float a_b, float a_a)
        {
            r = a_r;
            g = a_g;
            b = a_b;
            a = a_a;
        }

        public Color(float a_r, float a_g, float a_b) : this(a_r, a_g, a_b, 1f)
        {
        }

        /// <summary>
        /// Unity's Color also has black, clear, cyan, magenta, grey and other named colours; this
        /// stub offers only these six.
        /// </summary>
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
        public static Color yellow { get { return new Color(1f, 0.921568632f, 0.0156862754f, 1f); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

        /// <summary>Colour between a_a and a_b (a_t clamped to 0..1).</summary>
        public static Color Lerp(Color a_a, Color a_b, float a_t)
        {
            a_t = Mathf.Clamp01(a_t);
            return new Color(a_a.r + (a_b.r - a_a.r) * a_t, a_a.g + (a_b.g - a_a.g) * a_t, a_a.b + (a_b.b - a_a.b) * a_t, a_a.a + (a_b.a - a_a.a) * a_t);
        }

        public static bool operator ==(Color a_x, Color a_y) { return (Vector4)a_x == (Vector4)a_y; }
        public static bool operator !=(Color a_x, Color a_y) { return !(a_x == a_y); }
        public static implicit operator Vector4(Color a_c) { return new Vector4(a_c.r, a_c.g, a_c.b, a_c.a); }

        public override bool Equals(object a_other)
        {
            if (!(a_other is Color)) return false;
            Color l_o = (Color)a_other;
            return r.Equals(l_o.r) && g.Equals(l_o.g) && b.Equals(l_o.b) && a.Equals(l_o.a);
        }

        public override int GetHashCode() { return ((Vector4)this).GetHashCode(); }
        public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
    }

    /// <summary>An RGBA colour with byte components.</summary>
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte a_r, byte a_g, byte a_b, byte a_a)
        {
            r = a_r;
            g = a_g;
            b = a_b;
            a = a_a;
        }

        public static implicit operator Color(Color32 a_c)
        {
            return new Color(a_c.r / 255f, a_c.g / 255f, a_c.b / 255f, a_c.a / 255f);
        }

        public static implicit operator Color32(Color a_c)
        {
            return new Color32(ToByte(a_c.r), ToByte(a_c.g), ToByte(a_c.b), ToByte(a_c.a));
        }

        private static byte ToByte(float a_value)
        {
            return (byte)Math.Round(Mathf.Clamp01(a_value) * 255f);
        }

        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }
}

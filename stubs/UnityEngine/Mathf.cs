// Stands in for the Unity engine: Mathf and Random.
using System;

namespace UnityEngine
{
    /// <summary>Float maths helpers.</summary>
    public static class Mathf
    {
        public const float PI = 3.14159274f;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;

        public static float Abs(float a_f) { return Math.Abs(a_f); }
        public static float Min(float a_a, float a_b) { return a_a < a_b ? a_a : a_b; }
        public static int Min(int a_a, int a_b) { return a_a < a_b ? a_a : a_b; }
        public static float Max(float a_a, float a_b) { return a_a > a_b ? a_a : a_b; }
        public static float Sqrt(float a_f) { return (float)Math.Sqrt(a_f); }
        public static float Pow(float a_f, float a_p) { return (float)Math.Pow(a_f, a_p); }
        public static float Sin(float a_f) { return (float)Math.Sin(a_f); }
        public static float Sign(float a_f) { return a_f >= 0f ? 1f : -1f; }
        public static float Floor(float a_f) { return (float)Math.Floor(a_f); }
        public static float Round(float a_f) { return (float)Math.Round(a_f); }
        public static int FloorToInt(float a_f) { return (int)Math.Floor(a_f); }
        public static int RoundToInt(float a_f) { return (int)Math.Round(a_f); }

        public static float Clamp(float a_value, float a_min, float a_max) { return a_value < a_min ? a_min : (a_value > a_max ? a_max : a_value); }
        public static int Clamp(int a_value, int a_min, int a_max) { return a_value < a_min ? a_min : (a_value > a_max ? a_max : a_value); }
        public static float Clamp01(float a_value) { return Clamp(a_value, 0f, 1f); }

        /// <summary>a_a to a_b by a_t (clamped to 0..1).</summary>
        public static float Lerp(float a_a, float a_b, float a_t) { return a_a + (a_b - a_a) * Clamp01(a_t); }

        /// <summary>Moves a_current towards a_target by at most a_maxDelta.</summary>
        public static float MoveTowards(float a_current, float a_target, float a_maxDelta)
        {
            if (Math.Abs(a_target - a_current) <= a_maxDelta) return a_target;
            return a_current + Sign(a_target - a_current) * a_maxDelta;
        }
    }

    /// <summary>Random numbers.</summary>
    public static class Random
    {
        private static System.Random m_random = new System.Random();

        /// <summary>An int from a_min (included) to a_max (excluded); a_min when they are equal.</summary>
        public static int Range(int a_min, int a_max)
        {
            return a_max <= a_min ? a_min : m_random.Next(a_min, a_max);
        }

        /// <summary>A float from a_min to a_max.</summary>
        public static float Range(float a_min, float a_max)
        {
            // Unlike Unity, whose float Range includes a_max, NextDouble stays below 1, so this
            // stub never returns a_max unless a_min equals a_max.
            return a_min + (float)m_random.NextDouble() * (a_max - a_min);
        }
    }
}

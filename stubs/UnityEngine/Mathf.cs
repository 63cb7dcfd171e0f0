// Stands in for the Unity engine: Mathf and Random.
using System;

namespace UnityEngine
{
    /// <summary>Float maths helpers.</summary>
    public static class Mathf
    {
        public const float PI = 3.14159274f;
        public const float Infinity = float.PositiveInfinity;
        public const float Epsilon = float.Epsilon;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;

        public static float Abs(float a_f) { return Math.Abs(a_f); }
        public static int Abs(int a_value) { return Math.Abs(a_value); }
        public static float Min(float a_a, float a_b) { return a_a < a_b ? a_a : a_b; }
        public static int Min(int a_a, int a_b) { return a_a < a_b ? a_a : a_b; }
        public static float Max(float a_a, float a_b) { return a_a > a_b ? a_a : a_b; }
        public static int Max(int a_a, int a_b) { return a_a > a_b ? a_a : a_b; }
        public static float Sqrt(float a_f) { return (float)Math.Sqrt(a_f); }
        public static float Pow(float a_f, float a_p) { return (float)Math.Pow(a_f, a_p); }
        public static float Sin(float a_f) { return (float)Math.Sin(a_f); }
        public static float Cos(float a_f) { return (float)Math.Cos(a_f); }
        public static float Atan2(float a_y, float a_x) { return (float)Math.Atan2(a_y, a_x); }
        public static float Sign(float a_f) { return a_f >= 0f ? 1f : -1f; }
        public static float Floor(float a_f) { return (float)Math.Floor(a_f); }
        public static float Ceil(float a_f) { return (float)Math.Ceiling(a_f); }
        public static float Round(float a_f) { return (float)Math.Round(a_f); }
        public static int FloorToInt(float a_f) { return (int)Math.Floor(a_f); }
        public static int CeilToInt(float a_f) { return (int)Math.Ceiling(a_f); }
        public static int RoundToInt(float a_f) { return (int)Math.Round(a_f); }

        public static float Clamp(float a_value, float a_min, float a_max) { return a_value < a_min ? a_min : (a_value > a_max ? a_max : a_value); }
        public static int Clamp(int a_value, int a_min, int a_max) { return a_value < a_min ? a_min : (a_value > a_max ? a_max : a_value); }
        public static float Clamp01(float a_value) { return Clamp(a_value, 0f, 1f); }

        /// <summary>a_a to a_b by a_t (clamped to 0..1).</summary>
        public static float Lerp(float a_a, float a_b, float a_t) { return a_a + (a_b - a_a) * Clamp01(a_t); }

        /// <summary>Where a_value lies between a_a and a_b, from 0 to 1.</summary>
        public static float InverseLerp(float a_a, float a_b, float a_value) { return a_a != a_b ? Clamp01((a_value - a_a) / (a_b - a_a)) : 0f; }

        /// <summary>Moves a_current towards a_target by at most a_maxDelta.</summary>
        public static float MoveTowards(float a_current, float a_target, float a_maxDelta)
        {
            if (Math.Abs(a_target - a_current) <= a_maxDelta) return a_target;
            return a_current + Sign(a_target - a_current) * a_maxDelta;
        }

        /// <summary>True when the two floats are equal within a small tolerance.</summary>
        public static bool Approximately(float a_a, float a_b)
        {
            return Math.Abs(a_b - a_a) < Math.Max(1E-06f * Math.Max(Math.Abs(a_a), Math.Abs(a_b)), float.Epsilon * 8f);
        }
    }

    /// <summary>Random numbers.</summary>
    public static class Random
    {
        private static System.Random m_random = new System.Random();
        private static int m_seed;

        /// <summary>Seed of the generator; setting it restarts the sequence.</summary>
        public static int seed
        {
            get { return m_seed; }
            set { m_seed = value; m_random = new System.Random(value); }
        }

        /// <summary>A float from 0 to 1.</summary>
        public static float value
        {
            get { return (float)m_random.NextDouble(); }
        }

        /// <summary>An int from a_min (included) to a_max (excluded); a_min when they are equal.</summary>
        public static int Range(int a_min, int a_max)
        {
            return a_max <= a_min ? a_min : m_random.Next(a_min, a_max);
        }

        /// <summary>A float from a_min to a_max.</summary>
        public static float Range(float a_min, float a_max)
        {
            return a_min + (float)m_random.NextDouble() * (a_max - a_min);
        }
    }
}

// Stands in for the Unity engine: animation assets (AnimationCurve is evaluated for real; clips are not played).
using System;

namespace UnityEngine
{
    /// <summary>A key of an AnimationCurve.</summary>
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
    }

    /// <summary>A curve of keys evaluated with Hermite splines, as Unity does.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];

        /// <summary>Value of the curve at a_time (held at the ends).</summary>
        public float Evaluate(float a_time)
        {
            if (keys.Length == 0) return 0f;
            if (a_time <= keys[0].time) return keys[0].value;
            Keyframe l_last = keys[keys.Length - 1];
            if (a_time >= l_last.time) return l_last.value;
            for (int l_i = 0; l_i < keys.Length - 1; l_i++)
            {
                Keyframe l_a = keys[l_i];
                Keyframe l_b = keys[l_i + 1];
                if (a_time > l_b.time) continue;
                float l_dt = l_b.time - l_a.time;
                if (l_dt <= 0f) return l_b.value;
                float l_t = (a_time - l_a.time) / l_dt;
                float l_t2 = l_t * l_t;
                float l_t3 = l_t2 * l_t;
                return (2f * l_t3 - 3f * l_t2 + 1f) * l_a.value + (l_t3 - 2f * l_t2 + l_t) * l_dt * l_a.outTangent
                    + (-2f * l_t3 + 3f * l_t2) * l_b.value + (l_t3 - l_t2) * l_dt * l_b.inTangent;
            }
            return l_last.value;
        }
    }

    /// <summary>An animation clip: a name and a length.</summary>
    public sealed class AnimationClip : Object
    {
        /// <summary>Length in seconds.</summary>
        public float length { get; set; }
    }

    /// <summary>A Mecanim controller asset (named only).</summary>
    public class RuntimeAnimatorController : Object
    {
    }
}

// Stands in for the Unity engine: animation assets and players (AnimationCurve is evaluated for real;
// clips are not played, players only record what was asked).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A key of an AnimationCurve.</summary>
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float a_time, float a_value)
        {
            time = a_time;
            value = a_value;
            inTangent = 0f;
            outTangent = 0f;
        }

        public Keyframe(float a_time, float a_value, float a_inTangent, float a_outTangent)
        {
            time = a_time;
            value = a_value;
            inTangent = a_inTangent;
            outTangent = a_outTangent;
        }
    }

    /// <summary>A curve of keys evaluated with Hermite splines, as Unity does.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] a_keys)
        {
            keys = a_keys ?? new Keyframe[0];
        }

        public AnimationCurve() : this(new Keyframe[0])
        {
        }

        /// <summary>A straight line from (a_timeStart, a_valueStart) to (a_timeEnd, a_valueEnd).</summary>
        public static AnimationCurve Linear(float a_timeStart, float a_valueStart, float a_timeEnd, float a_valueEnd)
        {
            float l_tangent = a_timeEnd != a_timeStart ? (a_valueEnd - a_valueStart) / (a_timeEnd - a_timeStart) : 0f;
            return new AnimationCurve(new Keyframe(a_timeStart, a_valueStart, 0f, l_tangent), new Keyframe(a_timeEnd, a_valueEnd, l_tangent, 0f));
        }

        /// <summary>An ease-in-out curve between the two points.</summary>
        public static AnimationCurve EaseInOut(float a_timeStart, float a_valueStart, float a_timeEnd, float a_valueEnd)
        {
            return new AnimationCurve(new Keyframe(a_timeStart, a_valueStart, 0f, 0f), new Keyframe(a_timeEnd, a_valueEnd, 0f, 0f));
        }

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

    /// <summary>The legacy animation player: records the clip played; it plays for the clip's length.</summary>
    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
        private float m_playEnd;
        private int m_playFrame = -1;
        private string m_playing;

        /// <summary>The default clip.</summary>
        public AnimationClip clip { get; set; }

        /// <summary>Adds a clip under a name.</summary>
        public void AddClip(AnimationClip a_clip, string a_name) { m_clips[a_name] = a_clip; }

        /// <summary>Plays the default clip.</summary>
        public bool Play() { return clip is null ? false : Play(clip.name); }

        /// <summary>Plays the named clip (false when unknown).</summary>
        public bool Play(string a_name)
        {
            AnimationClip l_clip;
            if (!m_clips.TryGetValue(a_name, out l_clip) && (clip is null || clip.name != a_name)) return false;
            if (l_clip is null) l_clip = clip;
            m_playing = a_name;
            m_playFrame = Time.frameCount;
            m_playEnd = Time.time + l_clip.length;
            return true;
        }

        /// <summary>Stops every clip.</summary>
        public void Stop() { m_playing = null; }

        /// <summary>True while a clip plays (until its length has passed, or for the frame it started).</summary>
        public bool isPlaying
        {
            get { return m_playing != null && (Time.time < m_playEnd || Time.frameCount == m_playFrame); }
        }

        /// <summary>True while the named clip plays.</summary>
        public bool IsPlaying(string a_name) { return isPlaying && m_playing == a_name; }
    }

    /// <summary>The Mecanim animation player: keeps its controller and the parameters set.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> m_parameters = new Dictionary<string, object>();

        /// <summary>The controller asset.</summary>
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>Playback speed.</summary>
        public float speed { get; set; } = 1f;

        private string m_state;

        /// <summary>Records the state asked to play.</summary>
        public void Play(string a_stateName) { m_state = a_stateName; }
        public void SetTrigger(string a_name) { m_parameters[a_name] = true; }
        public void ResetTrigger(string a_name) { m_parameters.Remove(a_name); }
        public void SetBool(string a_name, bool a_value) { m_parameters[a_name] = a_value; }
        public bool GetBool(string a_name) { object l_v; return m_parameters.TryGetValue(a_name, out l_v) && l_v is bool && (bool)l_v; }
        public void SetFloat(string a_name, float a_value) { m_parameters[a_name] = a_value; }
        public float GetFloat(string a_name) { object l_v; return m_parameters.TryGetValue(a_name, out l_v) && l_v is float ? (float)l_v : 0f; }
        public void SetInteger(string a_name, int a_value) { m_parameters[a_name] = a_value; }
        public int GetInteger(string a_name) { object l_v; return m_parameters.TryGetValue(a_name, out l_v) && l_v is int ? (int)l_v : 0; }
    }
}

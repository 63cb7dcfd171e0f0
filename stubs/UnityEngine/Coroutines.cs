// Stands in for the Unity engine: yield instructions, Coroutine and AsyncOperation.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of what a coroutine can yield.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine after the given seconds of game time (scaled by Time.timeScale).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;

        public WaitForSeconds(float a_seconds)
        {
            m_seconds = a_seconds;
        }
    }

    /// <summary>Resumes the coroutine at the end of the frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine after the next FixedUpdate.</summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits for it to finish.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal bool m_done;
        internal object m_waitFor;
        internal int m_readyFrame;
        internal float m_readyTime;
        internal readonly List<Coroutine> m_waiters = new List<Coroutine>();

        internal Coroutine()
        {
        }
    }

    /// <summary>A background operation (scene load, unload); isDone turns true when it completes.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        internal float m_progress;

        /// <summary>True once the operation has completed.</summary>
        public bool isDone
        {
            get { return m_done; }
        }

        /// <summary>Progress from 0 to 1 (a scene held back by allowSceneActivation stops at 0.9).</summary>
        public float progress
        {
            get { return m_progress; }
        }

        /// <summary>Loading priority (kept only).</summary>
        public int priority { get; set; }

        /// <summary>When false, a scene load waits at 0.9 until it is set true.</summary>
        public bool allowSceneActivation { get; set; } = true;
    }
}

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

        /// <summary>True once the operation has completed.</summary>
        public bool isDone
        {
            get { return m_done; }
        }

        /// <summary>When false, a scene load waits until it is set true.</summary>
        public bool allowSceneActivation { get; set; } = true;
    }
}

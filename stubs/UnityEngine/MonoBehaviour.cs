// Stands in for the Unity engine: MonoBehaviour (script base: Invoke, coroutines, print).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of every script. Its Unity messages are found by name (private or public).</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;

        /// <summary>Prints a_message to the console.</summary>
        public static void print(object a_message)
        {
            Debug.Log(a_message);
        }

        #region Invoke

        /// <summary>Calls the named method after a_time seconds (game time).</summary>
        public void Invoke(string a_methodName, float a_time)
        {
            EngineLoop.m_invokes.Add(new EngineLoop.InvokeCall(this, a_methodName, Time.time + a_time));
        }

        #endregion

        #region Coroutines

        /// <summary>Starts a coroutine: it runs at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator a_routine)
        {
            return StartRoutine(a_routine);
        }

        /// <summary>Starts the coroutine method of that name.</summary>
        public Coroutine StartCoroutine(string a_methodName)
        {
            return StartCoroutine(a_methodName, null);
        }

        /// <summary>Starts the coroutine method of that name with one argument.</summary>
        public Coroutine StartCoroutine(string a_methodName, object a_value)
        {
            MethodInfo l_method = EngineLoop.FindMethod(GetType(), a_methodName, a_value == null ? 0 : 1, true);
            if (l_method == null || !typeof(IEnumerator).IsAssignableFrom(l_method.ReturnType))
            {
                Debug.LogError("Coroutine '" + a_methodName + "' couldn't be started!");
                return null;
            }
            object[] l_args = l_method.GetParameters().Length == 0 ? null : new object[] { a_value };
            return StartRoutine((IEnumerator)l_method.Invoke(this, l_args));
        }

        private Coroutine StartRoutine(IEnumerator a_routine)
        {
            if (a_routine == null) return null;
            if (m_gameObject is null || !m_gameObject.activeInHierarchy || m_destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartRoutine(this, a_routine);
        }

        #endregion
    }
}

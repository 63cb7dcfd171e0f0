// Stands in for the Unity engine: the player loop that runs the scripts. EngineLoop is the stand-in's own
// entry point (not Unity API): the host and the tests step frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The player loop: steps frames and delivers the Unity messages to the behaviours.</summary>
    public static class EngineLoop
    {
        /// <summary>A pending Invoke.</summary>
        internal sealed class InvokeCall
        {
            internal MonoBehaviour m_owner;
            internal string m_method;
            internal float m_time;

            internal InvokeCall(MonoBehaviour a_owner, string a_method, float a_time)
            {
                m_owner = a_owner;
                m_method = a_method;
                m_time = a_time;
            }
        }

        /// <summary>A scene load waiting to happen (m_operation null: a plain LoadLevel at the end of the frame).</summary>
        internal sealed class SceneLoad
        {
            internal string m_name;
            internal bool m_additive;
            internal AsyncOperation m_operation;
            internal int m_frame;
        }

        private const int c_waitNextFrame = 0, c_waitEndOfFrame = 1, c_waitFixed = 2, c_waitRoutine = 3;

        private static int m_frameCount;
        private static bool m_quitRequested;
        private static bool m_inEndOfFrame;
        private static bool m_stepping;
        private static readonly List<string> m_loadedScenes = new List<string>();
        internal static readonly List<GameObject> m_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> m_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> m_coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> m_invokes = new List<InvokeCall>();
        internal static readonly List<KeyValuePair<Object, float>> m_pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<SceneLoad> m_pendingLoads = new List<SceneLoad>();
        private static readonly Dictionary<string, MethodInfo> m_methodCache = new Dictionary<string, MethodInfo>();

        /// <summary>Frames stepped so far.</summary>
        public static int FrameCount
        {
            get { return m_frameCount; }
        }

        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested
        {
            get { return m_quitRequested; }
            internal set { m_quitRequested = value; }
        }

        /// <summary>For tests: while set, the network is unreachable. Reset clears it.</summary>
        public static bool IsOffline { get; set; }

        /// <summary>Every scene load, in order.</summary>
        public static List<string> LoadedScenes
        {
            get { return m_loadedScenes; }
        }

        #region Frame

        /// <summary>One frame: Start for new behaviours, FixedUpdate, Update, coroutines and Invokes due, LateUpdate,
        /// WaitForEndOfFrame, end-of-frame destroys and scene loads, then time advances.</summary>
        public static void Step()
        {
            m_stepping = true;
            RunAsyncLoads();
            RunStarts();

            Time.m_inFixedUpdate = true;
            // At most ten FixedUpdate steps run per frame, and any backlog left over is dropped by
            // moving the fixed clock past the current time. Unity instead bounds catch-up through
            // Time.maximumDeltaTime.
            for (int l_i = 0; l_i < 10 && Time.fixedDeltaTime > 0f && Time.m_fixedTime <= Time.m_time; l_i++)
            {
                CallAll("FixedUpdate");
                ResumeRoutines(c_waitFixed);
                Time.m_fixedTime += Time.fixedDeltaTime;
            }
            if (Time.m_fixedTime <= Time.m_time) Time.m_fixedTime = Time.m_time + Time.fixedDeltaTime;
            Time.m_inFixedUpdate = false;

            CallAll("Update");
            ResumeRoutines(c_waitNextFrame);
            RunInvokes();
            CallAll("LateUpdate");

            m_inEndOfFrame = true;
            ResumeRoutines(c_waitEndOfFrame);
            m_inEndOfFrame = false;

            RunDestroys();
            RunPlainLoads();
            m_objects.RemoveAll(a_go => a_go.m_destroyed);
            m_behaviours.RemoveAll(a_b => a_b.m_destroyed);

            Input.EndFrame();
            Time.Advance();
            m_frameCount++;
            m_stepping = false;
        }

        private static void RunStarts()
        {
            bool l_any = true;
            for (int l_pass = 0; l_any && l_pass < 10; l_pass++)
            {
                l_any = false;
                foreach (MonoBehaviour l_b in m_behaviours.ToArray())
                {
                    if (l_b.m_started || !l_b.m_awoken || l_b.m_destroyed || !l_b.isActiveAndEnabled) continue;
                    l_b.m_started = true;
                    l_any = true;
                    CallMessage(l_b, "Start", null, false);
                }
            }
        }

        private static void CallAll(string a_message)
        {
            foreach (MonoBehaviour l_b in m_behaviours.ToArray())
            {
                if (l_b.m_started && !l_b.m_destroyed && l_b.isActiveAndEnabled) CallMessage(l_b, a_message, null, false);
            }
        }

        private static void RunInvokes()
        {
            foreach (InvokeCall l_call in m_invokes.ToArray())
            {
                if (Time.time < l_call.m_time || !m_invokes.Contains(l_call)) continue;
                m_invokes.Remove(l_call);
                if (l_call.m_owner.m_destroyed) { m_invokes.Remove(l_call); continue; }
                if (!CallMessage(l_call.m_owner, l_call.m_method, null, false))
                {
                    Debug.LogError("Trying to Invoke method: " + l_call.m_owner.GetType().Name + "." + l_call.m_method + " couldn't be called.");
                }
            }
        }

        private static void RunDestroys()
        {
            for (int l_pass = 0; l_pass < 10; l_pass++)
            {
                List<Object> l_due = new List<Object>();
                for (int l_i = 0; l_i < m_pendingDestroys.Count; l_i++)
                {
                    if (Time.time < m_pendingDestroys[l_i].Value) continue;
                    l_due.Add(m_pendingDestroys[l_i].Key);
                    m_pendingDestroys.RemoveAt(l_i--);
                }
                if (l_due.Count == 0) break;
                foreach (Object l_obj in l_due)
                {
                    if (!l_obj.m_destroyed) DestroyNow(l_obj);
                }
            }
        }

        #endregion

        #region Application events

        /// <summary>Sends OnApplicationPause(a_paused) to every behaviour on an active object.</summary>
        public static void SendApplicationPause(bool a_paused)
        {
            SendToActive("OnApplicationPause", new object[] { a_paused });
        }

        /// <summary>Sends OnApplicationFocus(a_focus) to every behaviour on an active object.</summary>
        public static void SendApplicationFocus(bool a_focus)
        {
            SendToActive("OnApplicationFocus", new object[] { a_focus });
        }

        private static void SendToActive(string a_message, object[] a_args)
        {
            foreach (MonoBehaviour l_b in m_behaviours.ToArray())
            {
                if (l_b.m_awoken && !l_b.m_destroyed && l_b.m_gameObject.activeInHierarchy) CallMessage(l_b, a_message, a_args, true);
            }
        }

        /// <summary>Ends the player: OnApplicationQuit to every behaviour, every object destroyed, PlayerPrefs written.</summary>
        public static void Shutdown()
        {
            SendToActive("OnApplicationQuit", null);
            foreach (GameObject l_go in m_objects.ToArray())
            {
                if (!l_go.m_destroyed && l_go.m_transform.m_parent is null) DestroyNow(l_go);
            }
            m_objects.Clear();
            m_behaviours.Clear();
            m_coroutines.Clear();
            m_invokes.Clear();
            m_pendingDestroys.Clear();
            PlayerPrefs.Save();
        }

        /// <summary>For tests: forgets every object, time, frames, the quit flag, scenes and PlayerPrefs' in-memory copy.</summary>
        public static void Reset()
        {
            foreach (GameObject l_go in m_objects)
            {
                l_go.m_destroyed = true;
                foreach (Component l_c in l_go.m_components) l_c.m_destroyed = true;
            }
            m_objects.Clear();
            m_behaviours.Clear();
            m_coroutines.Clear();
            m_invokes.Clear();
            m_pendingDestroys.Clear();
            m_pendingLoads.Clear();
            m_loadedScenes.Clear();
            m_frameCount = 0;
            m_quitRequested = false;
            IsOffline = false;
            m_stepping = false;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Forget();
            Resources.Forget();
        }

        #endregion

        #region Behaviour life

        /// <summary>Awake (once), then OnEnable when enabled, for a behaviour whose object is active.</summary>
        internal static void Wake(MonoBehaviour a_b)
        {
            if (!a_b.m_awoken)
            {
                a_b.m_awoken = true;
                CallMessage(a_b, "Awake", null, false);
            }
            if (a_b.m_enabled && !a_b.m_destroyed && a_b.m_gameObject.activeInHierarchy) CallMessage(a_b, "OnEnable", null, false);
        }

        /// <summary>The object became active in the hierarchy: wakes its behaviours and its active children's.</summary>
        internal static void Activate(GameObject a_go)
        {
            foreach (Component l_c in a_go.m_components.ToArray())
            {
                MonoBehaviour l_b = l_c as MonoBehaviour;
                if (!(l_b is null) && !l_b.m_destroyed && a_go.activeInHierarchy) Wake(l_b);
            }
            foreach (Transform l_child in a_go.m_transform.m_children.ToArray())
            {
                if (l_child.m_gameObject.m_activeSelf && l_child.m_gameObject.activeInHierarchy) Activate(l_child.m_gameObject);
            }
        }

        /// <summary>The object became inactive: OnDisable on its enabled behaviours and its children's; their coroutines stop.</summary>
        internal static void Deactivate(GameObject a_go)
        {
            foreach (Component l_c in a_go.m_components.ToArray())
            {
                MonoBehaviour l_b = l_c as MonoBehaviour;
                if (l_b is null || !l_b.m_awoken || l_b.m_destroyed) continue;
                if (l_b.m_enabled) CallMessage(l_b, "OnDisable", null, false);
                StopRoutines(a_co => ReferenceEquals(a_co.m_owner, l_b));
            }
            foreach (Transform l_child in a_go.m_transform.m_children.ToArray())
            {
                if (l_child.m_gameObject.m_activeSelf) Deactivate(l_child.m_gameObject);
            }
        }

        /// <summary>Destroys at once: OnDisable then OnDestroy (for a GameObject, on all its children too).</summary>
        internal static void DestroyNow(Object a_obj)
        {
            if (a_obj.m_destroyed) return;
            GameObject l_go = a_obj as GameObject;
            Component l_component = a_obj as Component;
            if (!(l_component is null))
            {
                // Unity logs an error when a script tries to destroy a Transform; this stub
                // returns silently and leaves the Transform in place.
                if (l_component is Transform) return;
                DestroyComponents(new List<Component> { l_component });
                l_component.m_gameObject.m_components.Remove(l_component);
                return;
            }
            if (l_go is null)
            {
                a_obj.m_destroyed = true;
                return;
            }
            List<GameObject> l_all = new List<GameObject>();
            CollectTree(l_go, l_all);
            List<Component> l_components = new List<Component>();
            foreach (GameObject l_each in l_all) l_components.AddRange(l_each.m_components);
            DestroyComponents(l_components);
            foreach (GameObject l_each in l_all) l_each.m_destroyed = true;
            Transform l_parent = l_go.m_transform.m_parent;
            if (!(l_parent is null)) l_parent.m_children.Remove(l_go.m_transform);
        }

        private static void DestroyComponents(List<Component> a_components)
        {
            foreach (Component l_c in a_components)
            {
                MonoBehaviour l_b = l_c as MonoBehaviour;
                if (!(l_b is null) && l_b.m_awoken && l_b.m_enabled && !l_b.m_destroyed && l_b.m_gameObject.activeInHierarchy)
                {
                    CallMessage(l_b, "OnDisable", null, false);
                }
            }
            foreach (Component l_c in a_components)
            {
                MonoBehaviour l_b = l_c as MonoBehaviour;
                if (!(l_b is null) && !l_b.m_destroyed)
                {
                    StopRoutines(a_co => ReferenceEquals(a_co.m_owner, l_b));
                    m_invokes.RemoveAll(a_call => ReferenceEquals(a_call.m_owner, l_b));
                    if (l_b.m_awoken) CallMessage(l_b, "OnDestroy", null, false);
                }
                l_c.m_destroyed = true;
            }
        }

        private static void CollectTree(GameObject a_go, List<GameObject> a_all)
        {
            a_all.Add(a_go);
            foreach (Transform l_child in a_go.m_transform.m_children) CollectTree(l_child.m_gameObject, a_all);
        }

        #endregion

        #region Messages

        /// <summary>Finds a method by name on the type or its bases, private or public, taking a_argCount arguments
        /// (or none when a_allowFewer); cached.</summary>
        internal static MethodInfo FindMethod(Type a_type, string a_name, int a_argCount, bool a_allowFewer)
        {
            string l_key = a_type.AssemblyQualifiedName + "|" + a_name + "|" + a_argCount + "|" + a_allowFewer;
            MethodInfo l_found;
            if (m_methodCache.TryGetValue(l_key, out l_found)) return l_found;
            for (Type l_type = a_type; l_type != null && l_found == null && l_type != typeof(Object); l_type = l_type.BaseType)
            {
                foreach (MethodInfo l_method in l_type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (l_method.Name != a_name || l_method.IsGenericMethodDefinition) continue;
                    int l_count = l_method.GetParameters().Length;
                    if (l_count == a_argCount) { l_found = l_method; break; }
                    if (a_allowFewer && l_count == 0 && l_found == null) l_found = l_method;
                }
            }
            m_methodCache[l_key] = l_found;
            return l_found;
        }

        /// <summary>Calls the named method on a_target when it has one; a returned IEnumerator runs as a coroutine.
        /// Exceptions are logged, as the engine does. Returns false when there is no such method.</summary>
        internal static bool CallMessage(Object a_target, string a_name, object[] a_args, bool a_allowFewer)
        {
            MethodInfo l_method = FindMethod(a_target.GetType(), a_name, a_args == null ? 0 : a_args.Length, a_allowFewer);
            if (l_method == null) return false;
            try
            {
                object l_result = l_method.Invoke(a_target, l_method.GetParameters().Length == 0 ? null : a_args);
                IEnumerator l_routine = l_result as IEnumerator;
                MonoBehaviour l_owner = a_target as MonoBehaviour;
                // Any message method that returns an IEnumerator runs as a coroutine here, Awake
                // and Update included. Unity accepts a coroutine for Start but logs an error for
                // Update or Awake written as one.
                if (l_routine != null && !(l_owner is null)) l_owner.StartCoroutine(l_routine);
            }
            catch (TargetInvocationException l_e)
            {
                Debug.LogException(l_e.InnerException ?? l_e);
            }
            catch (ArgumentException l_e)
            {
                Debug.LogException(l_e);
            }
            return true;
        }

        #endregion

        #region Coroutines

        internal static Coroutine StartRoutine(MonoBehaviour a_owner, IEnumerator a_routine)
        {
            Coroutine l_co = new Coroutine();
            l_co.m_owner = a_owner;
            l_co.m_routine = a_routine;
            m_coroutines.Add(l_co);
            Advance(l_co);
            return l_co;
        }

        internal static void StopRoutines(Predicate<Coroutine> a_match)
        {
            foreach (Coroutine l_co in m_coroutines.ToArray())
            {
                if (a_match(l_co)) l_co.m_done = true;
            }
            m_coroutines.RemoveAll(a_co => a_co.m_done);
        }

        /// <summary>Runs the coroutine to its next yield and records what it waits for.</summary>
        private static void Advance(Coroutine a_co)
        {
            if (a_co.m_done) return;
            bool l_more;
            try
            {
                l_more = a_co.m_routine.MoveNext();
            }
            catch (Exception l_e)
            {
                Debug.LogException(l_e);
                l_more = false;
            }
            if (a_co.m_done) return;
            if (!l_more)
            {
                a_co.m_done = true;
                m_coroutines.Remove(a_co);
                foreach (Coroutine l_waiter in a_co.m_waiters.ToArray())
                {
                    if (ReferenceEquals(l_waiter.m_waitFor, a_co)) Advance(l_waiter);
                }
                return;
            }
            object l_yield = a_co.m_routine.Current;
            a_co.m_waitFor = l_yield;
            a_co.m_readyFrame = m_frameCount + 1;
            a_co.m_readyTime = 0f;
            if (l_yield is WaitForSeconds)
            {
                a_co.m_readyTime = Time.time + ((WaitForSeconds)l_yield).m_seconds;
            }
            else if (l_yield is WaitForEndOfFrame)
            {
                if (!m_inEndOfFrame) a_co.m_readyFrame = m_frameCount;
            }
            else if (l_yield is IEnumerator)
            {
                Coroutine l_child = StartRoutine(a_co.m_owner, (IEnumerator)l_yield);
                a_co.m_waitFor = l_child;
                if (!l_child.m_done) l_child.m_waiters.Add(a_co);
            }
            else if (l_yield is Coroutine && !((Coroutine)l_yield).m_done)
            {
                ((Coroutine)l_yield).m_waiters.Add(a_co);
            }
        }

        private static int WaitKind(Coroutine a_co)
        {
            object l_wait = a_co.m_waitFor;
            if (l_wait is WaitForEndOfFrame) return c_waitEndOfFrame;
            if (l_wait is WaitForFixedUpdate) return c_waitFixed;
            if (l_wait is Coroutine && !((Coroutine)l_wait).m_done) return c_waitRoutine;
            return c_waitNextFrame;
        }

        private static void ResumeRoutines(int a_kind)
        {
            foreach (Coroutine l_co in m_coroutines.ToArray())
            {
                if (l_co.m_done || WaitKind(l_co) != a_kind || m_frameCount < l_co.m_readyFrame) continue;
                if (l_co.m_waitFor is WaitForSeconds && Time.time < l_co.m_readyTime) continue;
                if (l_co.m_waitFor is AsyncOperation && !((AsyncOperation)l_co.m_waitFor).isDone) continue;
                Advance(l_co);
            }
        }

        #endregion

        #region Scenes

        /// <summary>Queues a scene load (done at the end of this frame, or next frame for an AsyncOperation).</summary>
        internal static AsyncOperation QueueLoad(string a_name, bool a_additive, bool a_async)
        {
            SceneLoad l_load = new SceneLoad();
            l_load.m_name = a_name;
            l_load.m_additive = a_additive;
            l_load.m_operation = a_async ? new AsyncOperation() : null;
            l_load.m_frame = m_stepping ? m_frameCount : m_frameCount - 1;
            m_pendingLoads.Add(l_load);
            return l_load.m_operation;
        }

        private static void RunAsyncLoads()
        {
            foreach (SceneLoad l_load in m_pendingLoads.ToArray())
            {
                if (l_load.m_operation == null || l_load.m_frame >= m_frameCount) continue;
                if (!l_load.m_operation.allowSceneActivation) continue;
                m_pendingLoads.Remove(l_load);
                LoadScene(l_load);
                l_load.m_operation.m_done = true;
            }
        }

        private static void RunPlainLoads()
        {
            foreach (SceneLoad l_load in m_pendingLoads.ToArray())
            {
                if (l_load.m_operation != null) continue;
                m_pendingLoads.Remove(l_load);
                LoadScene(l_load);
            }
        }

        /// <summary>Records the scene and, unless additive, destroys every object not kept by DontDestroyOnLoad.</summary>
        private static void LoadScene(SceneLoad a_load)
        {
            // Unlike Unity, no scene content is built here. A load only records the name, destroys
            // the root objects not kept by DontDestroyOnLoad when it is not additive, and prints a
            // line.
            m_loadedScenes.Add(a_load.m_name);
            if (!a_load.m_additive)
            {
                foreach (GameObject l_go in m_objects.ToArray())
                {
                    if (!l_go.m_destroyed && l_go.m_transform.m_parent is null && !l_go.m_dontDestroyOnLoad) DestroyNow(l_go);
                }
            }
            Console.WriteLine("Scene loaded: " + a_load.m_name + (a_load.m_additive ? " (additive)" : ""));
        }

        #endregion
    }
}

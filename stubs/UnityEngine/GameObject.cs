// Stands in for the Unity engine: GameObject (active state, components, find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>How SendMessage treats an object with no receiver.</summary>
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    /// <summary>An object of the scene: a name, a tag, a layer, an active flag, a transform and components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_inScene;
        internal bool m_dontDestroyOnLoad;

        /// <summary>Creates an active object named "New Game Object" in the scene.</summary>
        public GameObject() : this("New Game Object", true)
        {
        }

        /// <summary>Creates an active object in the scene.</summary>
        public GameObject(string a_name) : this(a_name, true)
        {
        }

        /// <summary>Creates an object; a_inScene false makes an asset (not found, not updated).</summary>
        internal GameObject(string a_name, bool a_inScene)
        {
            m_name = a_name;
            m_inScene = a_inScene;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (a_inScene) EngineLoop.m_objects.Add(this);
        }

        /// <summary>The object's tag.</summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>The object's layer.</summary>
        public int layer { get; set; }

        /// <summary>The object's transform.</summary>
        public Transform transform
        {
            get { return m_transform; }
        }

        /// <summary>The object itself.</summary>
        public GameObject gameObject
        {
            get { return this; }
        }

        #region Active state

        /// <summary>The object's own active flag.</summary>
        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        /// <summary>True when the object and all its parents are active (and it is in the scene).</summary>
        public bool activeInHierarchy
        {
            get
            {
                if (!m_inScene || m_destroyed || !m_activeSelf) return false;
                Transform l_parent = m_transform.m_parent;
                return l_parent is null || l_parent.m_gameObject.activeInHierarchy;
            }
        }

        /// <summary>Activates or deactivates the object (OnEnable/OnDisable on the behaviours this changes).</summary>
        public void SetActive(bool a_value)
        {
            if (m_activeSelf == a_value) return;
            bool l_was = activeInHierarchy;
            m_activeSelf = a_value;
            bool l_now = activeInHierarchy;
            if (l_was == l_now) return;
            if (l_now) EngineLoop.Activate(this);
            else EngineLoop.Deactivate(this);
        }

        #endregion

        #region Components

        /// <summary>Adds a component: Awake then OnEnable run at once when the object is active.</summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds a component of the type (and the components it requires).</summary>
        public Component AddComponent(Type a_type)
        {
            foreach (RequireComponent l_require in a_type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type l_needed in new Type[] { l_require.m_Type0, l_require.m_Type1 })
                {
                    if (l_needed != null && GetComponent(l_needed) == null) AddComponent(l_needed);
                }
            }
            Component l_component = (Component)Activator.CreateInstance(a_type, true);
            l_component.m_gameObject = this;
            m_components.Add(l_component);
            MonoBehaviour l_behaviour = l_component as MonoBehaviour;
            if (!(l_behaviour is null) && m_inScene)
            {
                EngineLoop.m_behaviours.Add(l_behaviour);
                if (activeInHierarchy) EngineLoop.Wake(l_behaviour);
            }
            return l_component;
        }

        /// <summary>First component of the type on this object, or null.</summary>
        public T GetComponent<T>()
        {
            foreach (Component l_c in m_components)
            {
                if (!l_c.m_destroyed && l_c is T) return (T)(object)l_c;
            }
            return default(T);
        }

        /// <summary>First component of the type on this object, or null.</summary>
        public Component GetComponent(Type a_type)
        {
            foreach (Component l_c in m_components)
            {
                if (!l_c.m_destroyed && a_type.IsInstanceOfType(l_c)) return l_c;
            }
            return null;
        }

        /// <summary>Every component of the type on this object.</summary>
        public T[] GetComponents<T>()
        {
            List<T> l_found = new List<T>();
            Collect(this, false, true, l_found);
            return l_found.ToArray();
        }

        /// <summary>First component of the type on this object or its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            List<T> l_found = new List<T>();
            Collect(this, true, false, l_found);
            return l_found.Count > 0 ? l_found[0] : default(T);
        }

        /// <summary>Every component of the type on this object and its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>Every component of the type on this object and its children (inactive ones too when asked).</summary>
        public T[] GetComponentsInChildren<T>(bool a_includeInactive)
        {
            List<T> l_found = new List<T>();
            Collect(this, true, a_includeInactive, l_found);
            return l_found.ToArray();
        }

        /// <summary>First component of the type on this object or its parents (active ones only).</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform l_t = m_transform; !(l_t is null); l_t = l_t.m_parent)
            {
                if (!l_t.m_gameObject.activeInHierarchy) continue;
                T l_found = l_t.m_gameObject.GetComponent<T>();
                if (l_found != null) return l_found;
            }
            return default(T);
        }

        private static void Collect<T>(GameObject a_go, bool a_children, bool a_includeInactive, List<T> a_found)
        {
            if (!a_includeInactive && !a_go.activeInHierarchy) return;
            foreach (Component l_c in a_go.m_components)
            {
                if (!l_c.m_destroyed && l_c is T) a_found.Add((T)(object)l_c);
            }
            if (!a_children) return;
            foreach (Transform l_child in a_go.m_transform.m_children)
            {
                Collect(l_child.m_gameObject, true, a_includeInactive, a_found);
            }
        }

        #endregion

        #region Messages

        /// <summary>Calls the named method on every behaviour of this object.</summary>
        public void SendMessage(string a_methodName, SendMessageOptions a_options)
        {
            SendMessage(a_methodName, null, a_options);
        }

        /// <summary>Calls the named method with a_value on every behaviour of this object.</summary>
        public void SendMessage(string a_methodName, object a_value, SendMessageOptions a_options)
        {
            bool l_received = activeInHierarchy && Send(this, a_methodName, a_value);
            if (!l_received && a_options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + a_methodName + " has no receiver!");
            }
        }

        private static bool Send(GameObject a_go, string a_methodName, object a_value)
        {
            bool l_received = false;
            foreach (Component l_c in a_go.m_components.ToArray())
            {
                if (l_c is MonoBehaviour && !l_c.m_destroyed)
                {
                    l_received |= EngineLoop.CallMessage(l_c, a_methodName, a_value == null ? null : new object[] { a_value }, true);
                }
            }
            return l_received;
        }

        #endregion

        #region Find

        /// <summary>First active object in the scene with the name (or the path "root/child/...").</summary>
        public static GameObject Find(string a_name)
        {
            string l_path = null;
            if (a_name.Contains("/"))
            {
                string l_trimmed = a_name.TrimStart('/');
                int l_slash = l_trimmed.IndexOf('/');
                l_path = l_slash < 0 ? null : l_trimmed.Substring(l_slash + 1);
                a_name = l_slash < 0 ? l_trimmed : l_trimmed.Substring(0, l_slash);
            }
            foreach (GameObject l_go in EngineLoop.m_objects)
            {
                if (l_go.m_name != a_name || !l_go.activeInHierarchy) continue;
                if (l_path == null) return l_go;
                if (!(l_go.m_transform.m_parent is null)) continue;
                Transform l_found = l_go.m_transform.Find(l_path);
                if (!(l_found is null) && l_found.m_gameObject.activeInHierarchy) return l_found.m_gameObject;
            }
            return null;
        }

        #endregion
    }
}

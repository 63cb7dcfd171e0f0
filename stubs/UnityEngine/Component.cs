// Stands in for the Unity engine: Component and Behaviour.

namespace UnityEngine
{
    /// <summary>A part of a GameObject; forwards to its object.</summary>
    public class Component : Object
    {
        internal GameObject m_gameObject;

        internal override string GetName() { return m_gameObject is null ? m_name : m_gameObject.m_name; }
        internal override void SetName(string a_name) { if (m_gameObject is null) m_name = a_name; else m_gameObject.m_name = a_name; }

        /// <summary>The object this component is on.</summary>
        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        /// <summary>The transform of this component's object.</summary>
        public Transform transform
        {
            get { return m_gameObject.m_transform; }
        }

        /// <summary>The Camera on this object (Unity 4 shortcut).</summary>
        public Camera camera
        {
            get { return m_gameObject.GetComponent<Camera>(); }
        }

        /// <summary>The Collider on this object (Unity 4 shortcut).</summary>
        public Collider collider
        {
            get { return m_gameObject.GetComponent<Collider>(); }
        }

        /// <summary>First component of the type on this object, or null.</summary>
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        /// <summary>First component of the type on this object or its active children.</summary>
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }

        /// <summary>Every component of the type on this object and its active children.</summary>
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
    }

    /// <summary>A component that can be enabled or disabled.</summary>
    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        /// <summary>Enables or disables the component (OnEnable/OnDisable when its object is active).</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                MonoBehaviour l_behaviour = this as MonoBehaviour;
                if (l_behaviour is null || !l_behaviour.m_awoken || m_destroyed || !m_gameObject.activeInHierarchy) return;
                EngineLoop.CallMessage(this, value ? "OnEnable" : "OnDisable", null, false);
            }
        }

        /// <summary>True when enabled and its object is active in the hierarchy.</summary>
        public bool isActiveAndEnabled
        {
            get { return m_enabled && !(m_gameObject is null) && m_gameObject.activeInHierarchy; }
        }
    }
}

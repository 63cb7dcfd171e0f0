// Stands in for the Unity engine: Transform (position, rotation, scale and the parent/child hierarchy).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Position, rotation and scale of an object, and its place in the hierarchy.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_localPosition = Vector3.zero;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        internal Transform()
        {
        }

        #region Local and world values

        /// <summary>Position relative to the parent.</summary>
        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        /// <summary>Rotation relative to the parent.</summary>
        public Quaternion localRotation
        {
            get { return m_localRotation; }
            set { m_localRotation = value; }
        }

        /// <summary>Scale relative to the parent.</summary>
        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        /// <summary>Rotation relative to the parent, as Euler angles in degrees.</summary>
        public Vector3 localEulerAngles
        {
            get { return m_localRotation.eulerAngles; }
            set { m_localRotation = Quaternion.Euler(value); }
        }

        /// <summary>World position.</summary>
        public Vector3 position
        {
            get { return m_parent is null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent is null ? value : m_parent.InverseTransformPoint(value); }
        }

        /// <summary>World rotation.</summary>
        public Quaternion rotation
        {
            get { return m_parent is null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent is null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        /// <summary>World rotation as Euler angles in degrees.</summary>
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>World scale (approximate under rotated parents, as in Unity).</summary>
        public Vector3 lossyScale
        {
            get { return m_parent is null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        /// <summary>The object's forward (blue) axis in world space.</summary>
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        /// <summary>Local point to world space.</summary>
        public Vector3 TransformPoint(Vector3 a_point)
        {
            Vector3 l_p = m_localRotation * Vector3.Scale(m_localScale, a_point) + m_localPosition;
            return m_parent is null ? l_p : m_parent.TransformPoint(l_p);
        }

        /// <summary>World point to local space.</summary>
        public Vector3 InverseTransformPoint(Vector3 a_point)
        {
            Vector3 l_p = m_parent is null ? a_point : m_parent.InverseTransformPoint(a_point);
            l_p = Quaternion.Inverse(m_localRotation) * (l_p - m_localPosition);
            return new Vector3(Divide(l_p.x, m_localScale.x), Divide(l_p.y, m_localScale.y), Divide(l_p.z, m_localScale.z));
        }

        /// <summary>Local direction to world space (rotation only).</summary>
        public Vector3 TransformDirection(Vector3 a_direction)
        {
            return rotation * a_direction;
        }

        private static float Divide(float a_value, float a_by)
        {
            return a_by == 0f ? 0f : a_value / a_by;
        }

        /// <summary>Moves the object by (x, y, z) along its own axes.</summary>
        public void Translate(float a_x, float a_y, float a_z)
        {
            Translate(new Vector3(a_x, a_y, a_z));
        }

        /// <summary>Moves the object by a_translation along its own axes.</summary>
        public void Translate(Vector3 a_translation)
        {
            position += TransformDirection(a_translation);
        }

        /// <summary>Rotates the object by Euler angles about its own axes.</summary>
        public void Rotate(Vector3 a_eulerAngles)
        {
            m_localRotation = m_localRotation * Quaternion.Euler(a_eulerAngles);
        }

        #endregion

        #region Hierarchy

        /// <summary>The parent; setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        /// <summary>The topmost parent (or this transform).</summary>
        public Transform root
        {
            get { return m_parent is null ? this : m_parent.root; }
        }

        /// <summary>Number of children.</summary>
        public int childCount
        {
            get { return m_children.Count; }
        }

        /// <summary>Sets the parent; a_worldPositionStays keeps the world position, rotation and scale.</summary>
        public void SetParent(Transform a_parent, bool a_worldPositionStays)
        {
            if (ReferenceEquals(a_parent, m_parent)) return;
            bool l_was = m_gameObject.activeInHierarchy;
            Vector3 l_position = position;
            Quaternion l_rotation = rotation;
            Vector3 l_scale = lossyScale;
            if (!(m_parent is null)) m_parent.m_children.Remove(this);
            m_parent = a_parent;
            if (!(a_parent is null)) a_parent.m_children.Add(this);
            if (a_worldPositionStays)
            {
                position = l_position;
                rotation = l_rotation;
                Vector3 l_parentScale = a_parent is null ? Vector3.one : a_parent.lossyScale;
                m_localScale = new Vector3(Divide(l_scale.x, l_parentScale.x), Divide(l_scale.y, l_parentScale.y), Divide(l_scale.z, l_parentScale.z));
            }
            bool l_now = m_gameObject.activeInHierarchy;
            if (l_was != l_now)
            {
                if (l_now) EngineLoop.Activate(m_gameObject);
                else EngineLoop.Deactivate(m_gameObject);
            }
        }

        /// <summary>The child at a_index.</summary>
        public Transform GetChild(int a_index)
        {
            return m_children[a_index];
        }

        /// <summary>The child with the name, or a path "child/grandchild"; null when missing.</summary>
        public Transform Find(string a_name)
        {
            Transform l_current = this;
            foreach (string l_part in a_name.Split('/'))
            {
                Transform l_next = null;
                foreach (Transform l_child in l_current.m_children)
                {
                    if (l_child.m_gameObject.m_name == l_part) { l_next = l_child; break; }
                }
                if (l_next is null) return null;
                l_current = l_next;
            }
            return l_current;
        }

        /// <summary>Same as Find (Unity 4 name).</summary>
        public Transform FindChild(string a_name)
        {
            return Find(a_name);
        }

        /// <summary>Enumerates the children.</summary>
        public IEnumerator GetEnumerator()
        {
            return m_children.ToArray().GetEnumerator();
        }

        #endregion
    }
}

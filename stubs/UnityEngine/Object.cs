// Stands in for the Unity engine: UnityEngine.Object (identity, destroy, instantiate, find) and HideFlags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Editor/save flags of an object (kept only).</summary>
    [Flags]
    public enum HideFlags
    {
        /// <summary>
        /// Only this member is defined in this stub, and setting hideFlags has no effect here;
        /// Unity's HideFlags has more members, such as HideInHierarchy and NotEditable, and the
        /// engine acts on them.
        /// </summary>
        DontSave = 52
    }

    /// <summary>Base of everything the engine owns. A destroyed object compares equal to null.</summary>
    public class Object
    {
        private static int m_nextInstanceId = 1;

        internal int m_instanceId;
        internal string m_name = "";
        internal bool m_destroyed;

        /// <summary>Editor/save flags (kept only).</summary>
        public HideFlags hideFlags { get; set; }

        public Object()
        {
            m_instanceId = m_nextInstanceId++;
        }

        /// <summary>The object's name (a component shares its GameObject's name).</summary>
        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_name; }
        internal virtual void SetName(string a_name) { m_name = a_name; }

        /// <summary>Unique id of this object.</summary>
        public int GetInstanceID()
        {
            return m_instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object a_other)
        {
            Object l_other = a_other as Object;
            if (l_other is null && a_other != null) return false;
            return this == l_other;
        }

        public override int GetHashCode()
        {
            return m_instanceId;
        }

        private static bool IsAlive(Object a_obj)
        {
            return !(a_obj is null) && !a_obj.m_destroyed;
        }

        public static bool operator ==(Object a_x, Object a_y)
        {
            bool l_xAlive = IsAlive(a_x);
            bool l_yAlive = IsAlive(a_y);
            if (!l_xAlive || !l_yAlive) return l_xAlive == l_yAlive;
            return ReferenceEquals(a_x, a_y);
        }

        public static bool operator !=(Object a_x, Object a_y)
        {
            return !(a_x == a_y);
        }

        /// <summary>True when the object exists and is not destroyed.</summary>
        public static implicit operator bool(Object a_exists)
        {
            return IsAlive(a_exists);
        }

        #region Destroy

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object a_obj)
        {
            Destroy(a_obj, 0f);
        }

        /// <summary>Destroys the object at the end of the frame once a_t seconds have passed.</summary>
        public static void Destroy(Object a_obj, float a_t)
        {
            if (!IsAlive(a_obj)) return;
            EngineLoop.m_pendingDestroys.Add(new KeyValuePair<Object, float>(a_obj, Time.time + a_t));
        }

        /// <summary>Destroys the object at once.</summary>
        public static void DestroyImmediate(Object a_obj)
        {
            if (IsAlive(a_obj)) EngineLoop.DestroyNow(a_obj);
        }

        /// <summary>Keeps the object's root GameObject through scene loads.</summary>
        public static void DontDestroyOnLoad(Object a_target)
        {
            GameObject l_go = a_target is Component ? ((Component)a_target).gameObject : a_target as GameObject;
            if (l_go is null) return;
            // This stub marks the topmost ancestor of a child object, while Unity keeps only root
            // GameObjects (or components on them) and just logs a warning when given a child.
            l_go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }

        #endregion

        #region Find

        /// <summary>First active object of the type in the scene, or null.</summary>
        public static Object FindObjectOfType(Type a_type)
        {
            Object[] l_all = FindObjectsOfType(a_type);
            return l_all.Length > 0 ? l_all[0] : null;
        }

        /// <summary>Every active object of the type in the scene.</summary>
        public static Object[] FindObjectsOfType(Type a_type)
        {
            List<Object> l_found = new List<Object>();
            foreach (GameObject l_go in EngineLoop.m_objects)
            {
                if (l_go.m_destroyed || !l_go.activeInHierarchy) continue;
                if (a_type.IsInstanceOfType(l_go)) l_found.Add(l_go);
                foreach (Component l_c in l_go.m_components)
                {
                    if (!l_c.m_destroyed && a_type.IsInstanceOfType(l_c)) l_found.Add(l_c);
                }
            }
            return l_found.ToArray();
        }

        #endregion

        #region Instantiate

        /// <summary>Copies the object: a GameObject or component is copied with its children and components into the scene.</summary>
        public static Object Instantiate(Object a_original)
        {
            if (!IsAlive(a_original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject l_go = a_original as GameObject;
            Component l_component = a_original as Component;
            if (l_go is null && l_component is null)
            {
                // For an object that is neither a GameObject nor a component, this stub copies
                // every field shallowly, private and non-serialized ones too, so reference fields
                // of the copy still point at the original's objects; Unity duplicates such an
                // object inside the engine instead.
                Object l_copy = (Object)a_original.MemberwiseClone();
                l_copy.m_instanceId = m_nextInstanceId++;
                l_copy.m_name = a_original.m_name + "(Clone)";
                return l_copy;
            }
            if (l_go is null) l_go = l_component.gameObject;

            Dictionary<object, object> l_map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> l_created = new List<GameObject>();
            GameObject l_root = CopyTree(l_go, null, l_map, l_created);
            l_root.m_name = l_go.m_name + "(Clone)";
            foreach (KeyValuePair<object, object> l_pair in new List<KeyValuePair<object, object>>(l_map))
            {
                if (l_pair.Key is Component && !(l_pair.Key is Transform)) CopyFields(l_pair.Key, l_pair.Value, l_map, 0);
            }
            foreach (GameObject l_new in l_created)
            {
                EngineLoop.m_objects.Add(l_new);
                foreach (Component l_c in l_new.m_components)
                {
                    if (l_c is MonoBehaviour) EngineLoop.m_behaviours.Add((MonoBehaviour)l_c);
                }
            }
            if (l_root.activeInHierarchy) EngineLoop.Activate(l_root);
            return l_component is null ? (Object)l_root : (Object)l_map[l_component];
        }

        /// <summary>Copies the object and places the copy's root at a_position with a_rotation.</summary>
        public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
        {
            Object l_copy = Instantiate(a_original);
            Transform l_t = l_copy is GameObject ? ((GameObject)l_copy).transform : (l_copy as Component)?.transform;
            if (!(l_t is null))
            {
                l_t.position = a_position;
                l_t.rotation = a_rotation;
            }
            return l_copy;
        }

        private static GameObject CopyTree(GameObject a_go, Transform a_parent, Dictionary<object, object> a_map, List<GameObject> a_created)
        {
            GameObject l_copy = new GameObject(a_go.m_name, false);
            l_copy.m_inScene = true;
            l_copy.tag = a_go.tag;
            l_copy.layer = a_go.layer;
            l_copy.m_activeSelf = a_go.m_activeSelf;
            Transform l_t = l_copy.transform;
            l_t.m_localPosition = a_go.transform.m_localPosition;
            l_t.m_localRotation = a_go.transform.m_localRotation;
            l_t.m_localScale = a_go.transform.m_localScale;
            l_t.m_parent = a_parent;
            if (!(a_parent is null)) a_parent.m_children.Add(l_t);
            a_map[a_go] = l_copy;
            a_map[a_go.transform] = l_t;
            a_created.Add(l_copy);
            foreach (Component l_c in a_go.m_components)
            {
                if (l_c is Transform || l_c.m_destroyed) continue;
                Component l_new = (Component)Activator.CreateInstance(l_c.GetType(), true);
                l_new.m_gameObject = l_copy;
                l_copy.m_components.Add(l_new);
                a_map[l_c] = l_new;
            }
            foreach (Transform l_child in a_go.transform.m_children)
            {
                CopyTree(l_child.gameObject, l_t, a_map, a_created);
            }
            return l_copy;
        }

        /// <summary>Copies the serialized fields (public or [SerializeField]) of a_from into a_to.</summary>
        private static void CopyFields(object a_from, object a_to, Dictionary<object, object> a_map, int a_depth)
        {
            for (Type l_type = a_from.GetType(); l_type != null && l_type != typeof(Object) && l_type != typeof(object); l_type = l_type.BaseType)
            {
                if (l_type == typeof(Component) || l_type == typeof(MonoBehaviour)) continue;
                bool l_engine = l_type.Namespace == "UnityEngine";
                foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!l_engine && !IsSerialized(l_field)) continue;
                    l_field.SetValue(a_to, CopyValue(l_field.GetValue(a_from), a_map, a_depth));
                }
            }
        }

        internal static bool IsSerialized(FieldInfo a_field)
        {
            if (a_field.IsInitOnly || a_field.IsNotSerialized || typeof(Delegate).IsAssignableFrom(a_field.FieldType)) return false;
            return a_field.IsPublic || a_field.IsDefined(typeof(SerializeField), true);
        }

        private static object CopyValue(object a_value, Dictionary<object, object> a_map, int a_depth)
        {
            if (a_value == null) return null;
            object l_mapped;
            if (a_value is Object) return a_map.TryGetValue(a_value, out l_mapped) ? l_mapped : a_value;
            Type l_type = a_value.GetType();
            if (l_type.IsPrimitive || l_type.IsEnum || a_value is string || a_depth > 7) return a_value;
            if (a_value is Array)
            {
                Array l_array = (Array)((Array)a_value).Clone();
                for (int l_i = 0; l_i < l_array.Length; l_i++) l_array.SetValue(CopyValue(l_array.GetValue(l_i), a_map, a_depth + 1), l_i);
                return l_array;
            }
            if (l_type.IsGenericType && l_type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l_list = (IList)Activator.CreateInstance(l_type);
                foreach (object l_item in (IList)a_value) l_list.Add(CopyValue(l_item, a_map, a_depth + 1));
                return l_list;
            }
            // Only [Serializable] classes from the assembly that holds this stub are copied by
            // value here; Unity copies any [Serializable] class by value, so one from another
            // assembly stays shared between original and clone in this stub.
            if (!l_type.IsValueType && l_type.IsSerializable && l_type.Assembly == typeof(Object).Assembly && !(a_value is Delegate))
            {
                object l_copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(l_type);
                foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    l_field.SetValue(l_copy, IsSerialized(l_field) ? CopyValue(l_field.GetValue(a_value), a_map, a_depth + 1) : l_field.GetValue(a_value));
                }
                return l_copy;
            }
            // A Dictionary, or any other collection that is not a List, comes back as the same
            // reference, so original and clone share it; Unity does not serialize Dictionary
            // fields, so its clone keeps the one its own field initializer made.
            return a_value;
        }

        #endregion
    }
}

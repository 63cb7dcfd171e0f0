using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Sets up a scene's objects as a scene file holds them: a screen's script on an inactive object, its
/// serialized engine and NGUI fields given stand-in objects, the game's own references set by the test,
/// then the object activated so that Awake, OnEnable and Start run as they do on a scene load.
/// </summary>
public static class Scene
{
    private static HashSet<string> m_nguiTypes;

    /// <summary>A new inactive object with a_T on it, its serialized engine and NGUI fields filled.</summary>
    public static T Create<T>(string a_name, Component a_parent = null) where T : Component
    {
        GameObject l_object = new GameObject(a_name);
        l_object.SetActive(false);
        if (a_parent != null)
        {
            l_object.transform.parent = a_parent.transform;
        }
        T l_component = l_object.AddComponent<T>();
        Fill(l_component);
        return l_component;
    }

    /// <summary>A prefab: T on an active object that stays out of play (under an inactive holder), so its copies
    /// are active and run Awake, OnEnable and Start.</summary>
    public static T Prefab<T>(string a_name) where T : Component
    {
        GameObject l_holder = new GameObject("Prefabs");
        l_holder.SetActive(false);
        return Activate(Create<T>(a_name, l_holder.transform));
    }

    /// <summary>Activates the object, as a scene load does once its fields are set.</summary>
    public static T Activate<T>(T a_component) where T : Component
    {
        a_component.gameObject.SetActive(true);
        return a_component;
    }

    /// <summary>
    /// Gives each empty serialized field what a scene load gives it: an engine or NGUI reference a child
    /// object carrying that type; a string, array, list or serializable class an empty one. The game's own
    /// references are left to the test.
    /// </summary>
    public static void Fill(Component a_component)
    {
        foreach (FieldInfo l_field in SerializedFields(a_component.GetType()))
        {
            Type l_type = ConcreteType(l_field.FieldType);
            if (l_field.GetValue(a_component) != null)
            {
                continue;
            }
            if (l_type == null)
            {
                l_field.SetValue(a_component, EmptyValue(l_field.FieldType));
                continue;
            }
            GameObject l_child = new GameObject(l_field.Name);
            l_child.transform.parent = a_component.transform;
            object l_value = l_type == typeof(GameObject) ? l_child
                : l_type == typeof(Transform) ? l_child.transform
                : (object)l_child.AddComponent(l_type);
            l_field.SetValue(a_component, l_value);
        }
    }

    /// <summary>What the engine deserializes for a field the scene leaves empty; null for a reference.</summary>
    private static object EmptyValue(Type a_type)
    {
        if (a_type == typeof(string))
        {
            return string.Empty;
        }
        if (a_type.IsArray)
        {
            return Array.CreateInstance(a_type.GetElementType(), 0);
        }
        if ((a_type.IsGenericType && a_type.GetGenericTypeDefinition() == typeof(List<>))
            || (a_type.IsClass && !a_type.IsAbstract && a_type.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(a_type) && !typeof(Delegate).IsAssignableFrom(a_type) && a_type.GetConstructor(Type.EmptyTypes) != null))
        {
            return Activator.CreateInstance(a_type);
        }
        return null;
    }

    /// <summary>Sets a field, private or inherited, as the inspector does.</summary>
    public static void Set(object a_target, string a_field, object a_value)
    {
        FindField(a_target.GetType(), a_field).SetValue(a_target, a_value);
    }

    /// <summary>Reads a field, private or inherited.</summary>
    public static T Get<T>(object a_target, string a_field)
    {
        return (T)FindField(a_target.GetType(), a_field).GetValue(a_target);
    }

    private static FieldInfo FindField(Type a_type, string a_field)
    {
        for (Type l_type = a_type; l_type != null; l_type = l_type.BaseType)
        {
            FieldInfo l_info = l_type.GetField(a_field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (l_info != null)
            {
                return l_info;
            }
        }
        throw new MissingFieldException(a_type.Name, a_field);
    }

    private static IEnumerable<FieldInfo> SerializedFields(Type a_type)
    {
        for (Type l_type = a_type; l_type != null && l_type != typeof(MonoBehaviour); l_type = l_type.BaseType)
        {
            foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (l_field.IsPublic || l_field.IsDefined(typeof(SerializeField), false))
                {
                    yield return l_field;
                }
            }
        }
    }

    /// <summary>The type to create for a field: GameObject, Transform, or a concrete engine or NGUI component; null for any other.</summary>
    private static Type ConcreteType(Type a_type)
    {
        if (a_type == typeof(GameObject) || a_type == typeof(Transform))
        {
            return a_type;
        }
        if (!typeof(Component).IsAssignableFrom(a_type) || !(a_type.Namespace == "UnityEngine" || NGUITypes().Contains(a_type.Name)))
        {
            return null;
        }
        return a_type.IsAbstract
            ? a_type.Assembly.GetTypes().Where(t => a_type.IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.Name).FirstOrDefault()
            : a_type;
    }

    /// <summary>The NGUI stand-in's types, one file each in stubs/NGUI.</summary>
    private static HashSet<string> NGUITypes()
    {
        if (m_nguiTypes == null)
        {
            DirectoryInfo l_dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(l_dir.FullName, "stubs", "NGUI")))
            {
                l_dir = l_dir.Parent;
            }
            m_nguiTypes = new HashSet<string>(Directory.GetFiles(Path.Combine(l_dir.FullName, "stubs", "NGUI"), "*.cs").Select(Path.GetFileNameWithoutExtension));
        }
        return m_nguiTypes;
    }
}

// Stands in for NGUI (Tasharen): EventDelegate, one entry of an NGUI event list (a delegate, or a method named on a
// target behaviour), and the static helpers that add, remove and run such lists.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback in an NGUI event list: a delegate, or a parameterless method named on a target behaviour.</summary>
[Serializable]
public class EventDelegate
{
    /// <summary>The shape of a handler: no parameters, no result.</summary>
    public delegate void Callback();

    [SerializeField]
    MonoBehaviour m_target;
    [SerializeField]
    string m_methodName;
    [NonSerialized]
    Callback m_callback;

    /// <summary>Removed from its list once it has run.</summary>
    public bool oneShot = false;

    /// <summary>Calls a_call (by its target and method name when the target is a behaviour, as NGUI keeps it).</summary>
    public EventDelegate(Callback a_call)
    {
        m_callback = a_call;
        if (a_call != null && a_call.Target is MonoBehaviour)
        {
            m_target = (MonoBehaviour)a_call.Target;
            m_methodName = a_call.Method.Name;
        }
    }

    /// <summary>Calls the parameterless method a_methodName of a_target.</summary>
    public EventDelegate(MonoBehaviour a_target, string a_methodName)
    {
        m_target = a_target;
        m_methodName = a_methodName;
    }

    /// <summary>True when there is something to call.</summary>
    public bool isValid
    {
        get { return m_methodName == null ? m_callback != null : m_target != null; }
    }

    /// <summary>Runs the callback; false when there is nothing to call (no delegate, or its target is destroyed).</summary>
    public bool Execute()
    {
        if (m_methodName != null)
        {
            if (m_target == null) return false;
            if (m_callback == null || !ReferenceEquals(m_callback.Target, m_target))
            {
                MethodInfo l_method = FindMethod(m_target.GetType(), m_methodName);
                if (l_method == null)
                {
                    Debug.LogError("Could not find method '" + m_methodName + "' on " + m_target.GetType());
                    return false;
                }
                m_callback = (Callback)Delegate.CreateDelegate(typeof(Callback), m_target, l_method);
            }
        }
        if (m_callback == null) return false;
        m_callback();
        return true;
    }

    static MethodInfo FindMethod(Type a_type, string a_name)
    {
        for (Type l_type = a_type; l_type != null; l_type = l_type.BaseType)
        {
            MethodInfo l_method = l_type.GetMethod(a_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (l_method != null && l_method.ReturnType == typeof(void)) return l_method;
        }
        return null;
    }

    /// <summary>Same target and method (a Callback compares as the entry it would make).</summary>
    public override bool Equals(object a_obj)
    {
        if (a_obj == null) return !isValid;
        EventDelegate l_other = a_obj is Callback ? new EventDelegate((Callback)a_obj) : a_obj as EventDelegate;
        if (l_other == null) return false;
        if (m_methodName != null || l_other.m_methodName != null)
            return m_target == l_other.m_target && m_methodName == l_other.m_methodName;
        return Equals(m_callback, l_other.m_callback);
    }

    public override int GetHashCode()
    {
        return 0;
    }

    #region Lists

    /// <summary>Runs every entry of the list in order, dropping the one-shot ones after they run.</summary>
    public static void Execute(List<EventDelegate> a_list)
    {
        if (a_list == null) return;
        for (int l_i = 0; l_i < a_list.Count; )
        {
            EventDelegate l_del = a_list[l_i];
            if (l_del != null)
            {
                l_del.Execute();
                if (l_i >= a_list.Count) break;
                if (a_list[l_i] != l_del) continue;
                if (l_del.oneShot)
                {
                    a_list.RemoveAt(l_i);
                    continue;
                }
            }
            ++l_i;
        }
    }

    /// <summary>Adds a_callback to the list unless it is already there; returns its entry.</summary>
    public static EventDelegate Add(List<EventDelegate> a_list, Callback a_callback)
    {
        return Add(a_list, a_callback, false);
    }

    /// <summary>Adds a_callback to the list unless it is already there; a one-shot entry runs once.</summary>
    public static EventDelegate Add(List<EventDelegate> a_list, Callback a_callback, bool a_oneShot)
    {
        if (a_list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return null;
        }
        for (int l_i = 0; l_i < a_list.Count; ++l_i)
        {
            if (a_list[l_i] != null && a_list[l_i].Equals(a_callback)) return a_list[l_i];
        }
        EventDelegate l_del = new EventDelegate(a_callback);
        l_del.oneShot = a_oneShot;
        a_list.Add(l_del);
        return l_del;
    }

    /// <summary>Removes the entry of a_callback; false when it was not in the list.</summary>
    public static bool Remove(List<EventDelegate> a_list, Callback a_callback)
    {
        if (a_list == null) return false;
        for (int l_i = 0; l_i < a_list.Count; ++l_i)
        {
            if (a_list[l_i] != null && a_list[l_i].Equals(a_callback))
            {
                a_list.RemoveAt(l_i);
                return true;
            }
        }
        return false;
    }

    #endregion
}

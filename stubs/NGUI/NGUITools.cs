// Stands in for NGUI (Tasharen): NGUITools, the static helpers for children, roots and destruction.
using UnityEngine;

/// <summary>NGUI's helpers for creating, finding and destroying objects.</summary>
public static class NGUITools
{
    /// <summary>Creates an empty child of a_parent at its origin.</summary>
    public static GameObject AddChild(GameObject a_parent)
    {
        return Attach(new GameObject(), a_parent);
    }

    /// <summary>Instantiates a_prefab as a child of a_parent at its origin.</summary>
    public static GameObject AddChild(GameObject a_parent, GameObject a_prefab)
    {
        return Attach(Object.Instantiate(a_prefab) as GameObject, a_parent);
    }

    static GameObject Attach(GameObject a_go, GameObject a_parent)
    {
        if (a_go != null && a_parent != null)
        {
            Transform l_t = a_go.transform;
            l_t.parent = a_parent.transform;
            l_t.localPosition = Vector3.zero;
            l_t.localRotation = Quaternion.identity;
            l_t.localScale = Vector3.one;
            a_go.layer = a_parent.layer;
        }
        return a_go;
    }

    /// <summary>Destroys the object (a transform stands for its GameObject) at the end of the frame, taking it out
    /// of its parent at once.</summary>
    public static void Destroy(Object a_obj)
    {
        if (a_obj == null) return;
        if (a_obj is Transform) a_obj = ((Transform)a_obj).gameObject;
        if (a_obj is GameObject) ((GameObject)a_obj).transform.parent = null;
        Object.Destroy(a_obj);
    }

    /// <summary>Destroys the object at once.</summary>
    public static void DestroyImmediate(Object a_obj)
    {
        if (a_obj != null) Object.DestroyImmediate(a_obj);
    }

    /// <summary>The topmost object above a_go (a_go itself when it has no parent).</summary>
    public static GameObject GetRoot(GameObject a_go)
    {
        Transform l_t = a_go.transform;
        while (l_t.parent != null) l_t = l_t.parent;
        return l_t.gameObject;
    }

    /// <summary>True when the object exists and is active in the hierarchy.</summary>
    public static bool GetActive(GameObject a_go)
    {
        return a_go != null && a_go.activeInHierarchy;
    }
}

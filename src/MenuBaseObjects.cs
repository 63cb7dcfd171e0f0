/*
 * Pairs a menu state with its root GameObject; CompareTo orders pairs by the state's integer
 * value, so sorting puts them in enum order.
 */
using UnityEngine;
using System;
using SecureData;

[Serializable]
public class MenuBaseObjects : IComparable
{
    public eMenuStates m_menuState;
    public GameObject m_menuStateBaseGO;

    public int CompareTo(object a_object)
    {
        MenuBaseObjects temp = (MenuBaseObjects)a_object;

        if ((int)m_menuState < (int)temp.m_menuState)
        {
            return -1;
        }
        if ((int)m_menuState > (int)temp.m_menuState)
        {
            return 1;
        }
        return 0;
    }
}

/*
 * Holds one accepted tutorial move: whether it has already been counted, and two labels
 * BasicAttack sends with its analytics event.
 */
using UnityEngine;

public class FtueAttackList
{
    public enum eRgaAttackNames
    {
        Swipe,
        SwipTwice,
        Tap,
        TapTwice,
        Light,
        Medium,
        Heavy
    }
    public bool m_isPerformed;
    public eRgaAttackNames m_param;
    public eRgaAttackNames m_param2;

    public FtueAttackList(bool a_isPerformed, eRgaAttackNames a_param, eRgaAttackNames a_param2)
    {
        m_isPerformed = a_isPerformed;
        m_param = a_param;
        m_param2 = a_param2;
    }
}

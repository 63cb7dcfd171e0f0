/*
 * Tab button that carries a zombie class and its tween animation, which LabClassSelector reads
 * when the button is clicked or selected.
 */
using UnityEngine;

public class LabClassButton : TabButton
{
    public SecureData.eZombieType ZombieClass
    {
        get { return m_type; }
    }
    public LabClassSelector.AnimTweener Animation
    {
        get { return m_animTweener; }
    }
    [SerializeField] private SecureData.eZombieType m_type;
    [SerializeField] private LabClassSelector.AnimTweener m_animTweener;
}

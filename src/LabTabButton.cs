/*
 * Tab button carrying the store tab, set in the inspector, that it selects.
 */
using SecureData;
using UnityEngine;

public class LabTabButton : TabButton
{
    [SerializeField]
    private eStoreTab m_labItemType;

    public eStoreTab StoreTab
    {
        get { return m_labItemType; }
    }
}

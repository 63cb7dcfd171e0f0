/*
 * Abstract base for lab item UI: it holds the item's label objects, its store tab and key, and the
 * LabController reference. Subclasses must supply the buy, equip and name-label handlers.
 */
using UnityEngine;
using System;

[Serializable]
public abstract class LabItemBase : MonoBehaviour
{

    public LabController LabController
    {
        get { return m_labController; }
        set { m_labController = value; }
    }

    [SerializeField] protected GameObject m_itemNameLabGO;
    [SerializeField] protected GameObject m_itemInfoLab1GO;
    [SerializeField] protected GameObject m_itemInfoLab2GO;
    [SerializeField] protected GameObject m_itemLockedInfoLabGO;

    protected LabController m_labController;

    protected eStoreTab m_storeTabType;
    protected string m_selectedObjectKey;

    /// <summary>
    /// Each click handler receives the GameObject that was clicked.
    /// </summary>
    protected abstract void OnSoftBuyClicked(GameObject a_clickedObject);

    protected abstract void OnHardBuyClicked(GameObject a_clickedObject);

    protected abstract void OnEquipClicked(GameObject a_clickedObject);

    protected abstract void SetNameInfoLabel();

    private void OnObjectCenteresFinish()
    {

    }

    #region PROTECTED_FUNCTIONS

    protected void SetActiveBtn(GameObject a_btnGO, bool a_flag)
    {
        a_btnGO.SetActive(a_flag);
    }

    /// <summary>
    /// Enables or disables only the UIButton component, so the button stays visible while it is
    /// switched off.
    /// </summary>
    protected void EnableButton(GameObject a_btnGO, bool a_flag)
    {
        a_btnGO.GetComponent<UIButton>().enabled = a_flag;
    }

    #endregion
}

/*
 * Persists the purchased, locked and delivered flags of one BattleUseBase as booleans through
 * DataUtility, under keys built from the battle use's LevelKey. BattleUseBase creates a fresh
 * instance for each save or load, so the keys always follow the current LevelKey. The Save methods
 * write the battle use's live property values, and the Get methods return the stored value or a
 * default.
 */
using UnityEngine;
using SecureData;
using System;
//////////////////////////////////////////////////////////////////////////
//// <filename>
////      BattleUseDataManager.cs
//// </filename>
////
//// <description>
////      Responsible handling all data releted to Weapon BattleUse.
//// </description>
//////////////////////////////////////////////////////////////////////////
[System.Serializable]
public class BattleUseDataManager : DataHandlerBase
{
    #region Variables

    BattleUseBase m_battleUse;

    /// <summary>
    /// Storage keys, fixed when the manager is constructed: a LevelKey of "lvl" gives
    /// "lvl__isPurchased", "lvl__isLocked" and "lvl__isDelivered", so LevelKey must be set before
    /// construction.
    /// </summary>
    string m_isPurchased;
    string m_isLocked;
    string m_isDelivered;
    
    #endregion

    #region Constructors

    public BattleUseDataManager(BattleUseBase a_battleUse)
    {
        m_battleUse = a_battleUse;

        // Fill out the key strings
        m_isPurchased = m_battleUse.LevelKey + "__isPurchased";
        m_isLocked = m_battleUse.LevelKey + "__isLocked";
        m_isDelivered = m_battleUse.LevelKey + "__isDelivered";
    }

    #endregion

    #region Destructor

    ~BattleUseDataManager()
    {
    }

    #endregion

    #region Save_And_GetMethods

    /// <summary>
    /// Writes only the purchase and delivery flags; the lock flag is written only through
    /// SaveLockStatus.
    /// </summary>
    public void SaveAll()
    {
        SavePurchaseStatus();
        SaveDeliveryStatus();
    }
    
    #region Purchase

    public void SavePurchaseStatus()
    {
        DataUtility.SetBool(m_isPurchased, m_battleUse.IsPurchased);
    }

    #endregion

    #region Lock
    /// <summary>
    /// Reading IsLocked runs BattleUseBase.GetLockStatus, which can unlock the battle use and run
    /// its unlock path before the value is written.
    /// </summary>
    public void SaveLockStatus()
    {
        DataUtility.SetBool(m_isLocked, m_battleUse.IsLocked);
    }
    #endregion

    #region Delivered

    public void SaveDeliveryStatus()
    {
        DataUtility.SetBool(m_isDelivered, m_battleUse.IsDelivered);
    }

    #endregion

    #region Get Data

    /// <summary>
    /// Defaults apply when nothing is stored, so a battle use with no saved data reads as
    /// unpurchased, locked and undelivered.
    /// </summary>
    public bool GetPurchaseStatus()
    {
        return DataUtility.GetBool(m_isPurchased, false);
    }

    public bool GetLockStatus()
    {
        return DataUtility.GetBool(m_isLocked, true);
    }
    public bool GetDeliveryStatus()
    {
        return DataUtility.GetBool(m_isDelivered, false);
    }

    #endregion

    #endregion

}

/*
 * Persists an UpgradeBase's purchased, locked and delivered flags as booleans through DataUtility,
 * under keys formed from its LevelIdentifier. UpgradeBase builds a new instance for every save or
 * load, so the keys follow the current identifier. The Save methods write the upgrade's live
 * property values, and the Get methods return the stored value or a default.
 */
using UnityEngine;
using SecureData;
//////////////////////////////////////////////////////////////////////////
//// <filename>
////      UpgradeDataManager.cs
//// </filename>
////
//// <description>
////      Responsible handling all data releted to Weapon Upgrades.
//// </description>
//////////////////////////////////////////////////////////////////////////
namespace SecureData
{
    [System.Serializable]
    public class UpgradeDataManager : DataHandlerBase
    {
        #region Variables

        UpgradeBase m_upgrade;

        /// <summary>
        /// Keys fixed in the constructor: a LevelIdentifier of "lvl" yields "lvl__isPurchased",
        /// "lvl__isLocked" and "lvl__isDelivered".
        /// </summary>
        string m_isPurchased;
        string m_isLocked;
        string m_isDelivered;

        #endregion

        #region Constructors
        public UpgradeDataManager(UpgradeBase a_upgrade)
        {
            m_upgrade = a_upgrade;

            // Fill out the key strings
            m_isPurchased = m_upgrade.LevelIdentifier + "__isPurchased";
            m_isLocked = m_upgrade.LevelIdentifier + "__isLocked";
            m_isDelivered = m_upgrade.LevelIdentifier + "__isDelivered";
        }

        #endregion
        #region Destructor

        ~UpgradeDataManager()
        {
        }

        #endregion

        #region Save_And_GetMethods

        /// <summary>
        /// The lock flag is not included; it is written only through SaveLockStatus.
        /// </summary>
        public void SaveAll()
        {
            SavePurchaseStatus();
            SaveDeliveryStatus();
        }

        #region Purchase

        public void SavePurchaseStatus()
        {
            DataUtility.SetBool(m_isPurchased, m_upgrade.IsPurchased);
        }
        #endregion

        #region Lock
        /// <summary>
        /// Reading IsLocked goes through UpgradeBase.GetLockStatus and can unlock the upgrade
        /// before the value is stored.
        /// </summary>
        public void SaveLockStatus()
        {
            DataUtility.SetBool(m_isLocked, m_upgrade.IsLocked);
        }
        #endregion

        #region Delivered

        public void SaveDeliveryStatus()
        {
            DataUtility.SetBool(m_isDelivered, m_upgrade.IsDelivered);
        }

        #endregion

        #region Get Data

        /// <summary>
        /// Defaults for missing data make an unsaved upgrade read as unpurchased, locked and
        /// undelivered.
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
}

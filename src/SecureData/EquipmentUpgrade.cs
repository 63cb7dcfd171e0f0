using UnityEngine;
using System;
using SecureDataConstants;
using QuickStats;
using CodeStage.AntiCheat.ObscuredTypes;

namespace SecureData
{
    /// <summary>
    /// Current set of details associated with each weapon's upgrade
    /// </summary>
    [System.Serializable]
    public class EquipmentUpgrade : UpgradeBase
    {
        #region Constructors
        /// <summary>
        /// Binds the upgrade to UpgradeBase's Equipment constructor; all behaviour is inherited.
        /// </summary>
        public EquipmentUpgrade(Equipment a_equipmentReff)
            : base(a_equipmentReff)
        {
        }
        #endregion
        #region Destructor
        ~EquipmentUpgrade()
        {

        }
        #endregion
    }
}

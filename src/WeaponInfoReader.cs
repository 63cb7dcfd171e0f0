/*
 * Turns an EquipmentSO asset into an Equipment. It copies the asset's fields onto one Equipment
 * instance and builds its upgrade and battle-use dictionaries, creating every EquipmentUpgrade and
 * EquipmentBattleUse with that same Equipment as parent. Each reader owns a single Equipment, so
 * GetWeaponForKey refills and returns the same object on every call. The upgrades and battle uses
 * are only populated here; their Initialize methods are not called.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SecureData;
using SecureDataConstants;
using QuickStats;

[System.Serializable]
public class WeaponInfoReader
{
    #region Variables

    EquipmentSO m_equipmentSO;
    /// <summary>
    /// Created once in the constructor and shared as the parent of every upgrade and battle use
    /// built by this reader.
    /// </summary>
    Equipment m_weapon;
    string m_upgradeKey = "_upgrade_";
    string m_battleUseUpgradeKey = "_battleUse_";
    #endregion
    #region Constructors
    public WeaponInfoReader(EquipmentSO a_equipmentSO)
    {
        m_equipmentSO = a_equipmentSO;
        m_weapon = new Equipment();
    }

    #endregion

    #region Destructor

    ~WeaponInfoReader()
    {
    }

    #endregion
    #region GetMethods

    /// <summary>
    /// Reads only from m_equipmentSO. Cost and DirectCost are filled through Copy on the
    /// Equipment's existing holders. The collections are built from m_weapon, so each entry takes
    /// that instance as its parent.
    /// </summary>
    public Equipment GetWeaponForKey(string a_key)
    {
        m_weapon.Key = m_equipmentSO.m_key;
        m_weapon.Name = m_equipmentSO.m_name;
        m_weapon.MeshName = m_equipmentSO.m_meshName;
        m_weapon.TextureName = m_equipmentSO.m_textureName;
        m_weapon.IconName = m_equipmentSO.m_iconName;
        m_weapon.ZombieKey = m_equipmentSO.m_zombieKey;
        m_weapon.ZombieType = m_equipmentSO.m_zombieType;

        m_weapon.BaseValue = m_equipmentSO.m_baseValue;

        m_weapon.WranglerLevelReq = m_equipmentSO.m_wranglerLevelReq;
        m_weapon.Xp = m_equipmentSO.m_xp;
        m_weapon.OfferPercent = m_equipmentSO.m_offerPercent;

        m_weapon.Cost.Copy(m_equipmentSO.m_cost);
        m_weapon.DirectCost.Copy(m_equipmentSO.m_directCost);

        m_weapon.EquipmentLevel = m_equipmentSO.m_equipmentLevel;
        // Assigns new dictionaries, replacing any left by an earlier call.
        m_weapon.UpgradeCollection = GetDictionaryFrom(m_equipmentSO.m_upgradeCollection);
        m_weapon.BattleUseCollection = GetDcitionaryForBattleUse(m_equipmentSO.m_battleUseCollection);

        m_weapon.EntityType = m_equipmentSO.m_entityType;
        m_weapon.IsUltraGore = m_equipmentSO.m_isUltraGore;

        m_weapon.AddAnimationClass();
        return m_weapon;
    }
    /// <summary>
    /// Builds one EquipmentUpgrade per source entry, keyed by the source key. Dictionary.Add throws
    /// if a key repeats. LevelGain is left at its default.
    /// </summary>
    Dictionary<string, EquipmentUpgrade> GetDictionaryFrom(UpgradeDic _data)
    {
        Dictionary<string, EquipmentUpgrade> _dataColl = new Dictionary<string, EquipmentUpgrade>();
        foreach (KeyValuePair<string, UpgradeData> value in _data)
        {
            EquipmentUpgrade tempUpgrade = new EquipmentUpgrade(m_weapon);
            tempUpgrade.LevelIndex = value.Value.m_levelIndex;
            tempUpgrade.LevelIdentifier = value.Value.m_levelIdentifier;
            tempUpgrade.Boost = value.Value.m_boost;
            tempUpgrade.Cost.Copy(value.Value.m_cost);
            tempUpgrade.DeliveryTimer = value.Value.m_deliveryTimer;
            tempUpgrade.DeliveryTimerCost.Copy(value.Value.m_readyToUseTimerCost);
            tempUpgrade.WranglerLevelReq = value.Value.m_wranglerLevelReq;
            tempUpgrade.Xp = value.Value.m_xp;
            tempUpgrade.ShouldRegisterUnlock = value.Value.m_shouldRegisterUnlock;
            tempUpgrade.RgaKey = value.Value.m_rgaKey;

            _dataColl.Add(value.Key, tempUpgrade);
        }
        return _dataColl;
    }
    /// <summary>
    /// Builds one EquipmentBattleUse per source entry. LevelIndex and LevelGained are left at their
    /// defaults, and Dictionary.Add throws on a repeated key.
    /// </summary>
    Dictionary<string, EquipmentBattleUse> GetDcitionaryForBattleUse(BattleUseDic _data)
    {
        Dictionary<string, EquipmentBattleUse> _dataColl = new Dictionary<string, EquipmentBattleUse>();
        foreach (KeyValuePair<string, BattleUse> value in _data)
        {
            EquipmentBattleUse tempUpgrade = new EquipmentBattleUse(m_weapon);
            tempUpgrade.LevelKey = value.Value.m_levelKey;
            tempUpgrade.BattleUseSlot = value.Value.m_battleUseSlot;
            tempUpgrade.Cost.Copy(value.Value.m_cost);
            tempUpgrade.DeliveryTimer = value.Value.m_deliveryTimer;
            tempUpgrade.DeliveryTimerCost.Copy(value.Value.m_deliveryTimerCost);
            tempUpgrade.RefilTimer = value.Value.m_refilTimer;
            tempUpgrade.RefilTimerCost.Copy(value.Value.m_refilTimerCost);
            tempUpgrade.WranglerLevelReq = value.Value.m_wranglerLevelReq;
            tempUpgrade.Xp = value.Value.m_xp;

            _dataColl.Add(value.Key, tempUpgrade);
        }
        return _dataColl;
    }
    #endregion

}

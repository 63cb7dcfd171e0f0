using SecureData;
using UnityEngine;

/// <summary>
/// Data asset of one weapon or armour (loaded from XMLData/Weapons or XMLData/Armors); WeaponInfoReader
/// turns it into an Equipment.
/// </summary>
public class EquipmentSO : ScriptableObject
{
    public string m_key;
    public string m_name;
    public string m_meshName;
    public string m_textureName;
    public string m_iconName;
    /// <summary>Zombie an armour fits; weapons fit every zombie of m_zombieType.</summary>
    public string m_zombieKey;
    public eZombieType m_zombieType;
    public eEntityType m_entityType;
    /// <summary>Damage (weapon) or health (armour) before upgrades.</summary>
    public int m_baseValue;
    public int m_wranglerLevelReq;
    public int m_xp;
    public int m_offerPercent;
    public int m_equipmentLevel;
    public bool m_isUltraGore;
    public CurrencyHolder m_cost = new CurrencyHolder();
    /// <summary>Price while the item is still locked.</summary>
    public CurrencyHolder m_directCost = new CurrencyHolder();
    public UpgradeDic m_upgradeCollection = new UpgradeDic();
    public BattleUseDic m_battleUseCollection = new BattleUseDic();
}

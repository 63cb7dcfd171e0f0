using System.Collections.Generic;
using SecureData;
using UnityEngine;

/// <summary>
/// Data asset of one zombie, filled from the zombie XML by ZombieXMLParser.GetZombieData for the
/// data tools; the same fields as a runtime Zombie.
/// </summary>
public class ZombieSO : ScriptableObject
{
    public string m_key;
    public string m_name;
    public string m_assetName;
    public eZombieType m_Type;
    public string m_MeshName;
    public string m_TextureName;
    public string m_IconName;
    public eEntityType m_entityType;
    public CurrencyHolder m_Cost = new CurrencyHolder();
    /// <summary>Price while the zombie is still locked.</summary>
    public CurrencyHolder m_directCost = new CurrencyHolder();
    public int m_iBaseHealth;
    public int m_iBaseDamage;
    public int m_iWranglerLvlReq;
    public int m_XpGained;
    public int m_zombieSpeed;
    public int m_zombieLevel;
    public int m_tryOutCount;
    public int m_offerPercent;
    public bool m_isToUnlockOnDefeat;
    public bool m_isUltraGore;
    public int[] m_colorValues;
    public UpgradeDic m_HealthUpgradesCollection = new UpgradeDic();
    public UpgradeDic m_DamageUpgradesCollection = new UpgradeDic();
    public BattleUseDic m_battleUseCollection = new BattleUseDic();
    public List<SpecialMoveData> m_specialList = new List<SpecialMoveData>();
    public string m_favWeaponKey;
    public string m_projectileMoveKey;
    public string m_ripMoveKey;
    public string m_zombieInfoKey;
    public List<BasicMove> m_lockedMoveList;
    public List<BaseCharacterPassive> m_passiveList = new List<BaseCharacterPassive>();
    public List<BaseCharacterPassive> m_immuneList = new List<BaseCharacterPassive>();
}

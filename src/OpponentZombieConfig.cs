using SecureData;

/// <summary>
/// An opponent's zombie as a fight's opponent data describes it: a zombie of its own (not the
/// data warehouse's) at the given health, damage and special levels, with gear from the data
/// warehouse at the given levels. Nothing of it is saved.
/// </summary>
[System.Serializable]
public class OpponentZombieConfig : AbstractZombieConfig
{
    #region Variables
    const string m_none = "NULL";
    #endregion

    #region Constructors
    public OpponentZombieConfig(OppZombieConfigDefinition a_definition)
        : base(GameManager.Instance.WareHouse.ZombieMgr.CreateZombie(a_definition.ZombieKey))
    {
        SetUpgrade(a_definition.ZombieHealthUpgradeKey);
        SetUpgrade(a_definition.ZombieDamageUpgradeKey);
        string[] l_specialKeys = { a_definition.Sp1_Key, a_definition.Sp2_Key, a_definition.Sp3_Key };
        for (int i = 0; i < l_specialKeys.Length && i < m_zombie.SpecialList.Count; i++)
        {
            if (l_specialKeys[i] != m_none)
                m_zombie.SpecialList[i].SetUpgradeFromKey(l_specialKeys[i]);
        }

        SetEquippedArmorFromKey(a_definition.ArmorKey);
        if (m_armor != null && a_definition.ArmorUpgradeKey != m_none)
            m_armor.SetUpgradeFromKey(a_definition.ArmorUpgradeKey);
        SetEquippedWeaponFromKey(a_definition.WeaponKey);
        if (m_weapon != null && a_definition.WeaponUpgradeKey != m_none)
            m_weapon.SetUpgradeFromKey(a_definition.WeaponUpgradeKey);
    }
    #endregion

    #region Public methods
    /// <summary>An opponent's gear comes from the fight data each time; it is not saved.</summary>
    public override void SaveEquippedArmor()
    {
    }

    /// <summary>An opponent's gear comes from the fight data each time; it is not saved.</summary>
    public override void SaveEquippedWeapon()
    {
    }
    #endregion

    #region Private methods
    void SetUpgrade(string a_levelIdentifier)
    {
        if (a_levelIdentifier != m_none)
            m_zombie.SetUpgradeFromKey(a_levelIdentifier);
    }
    #endregion

    #region Protected methods
    protected override Equipment GetArmorFromKey(string a_key)
    {
        return GameManager.Instance.WareHouse.ArmorMgr.GetArmorFromKey(a_key);
    }

    protected override Equipment GetWeaponFromKey(string a_key)
    {
        return GameManager.Instance.WareHouse.WeaponMgr.GetWeaponFromKey(a_key);
    }
    #endregion
}

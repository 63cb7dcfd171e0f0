using System.Collections.Generic;
using SecureData;

/// <summary>
/// The melee packs sold in the zombie store, read from StringIdentifier.PATH_MELEE_PACK_INFO +
/// FILE_MELEE_PACK_INFO (one pack a line: pack key, zombie key, weapon key, armour key, silver,
/// gold, direct silver, direct gold).
/// </summary>
public class MeleePackManager
{
    #region Variables
    Dictionary<string, MeleePackDefination> m_meleePackContainer;
    /// <summary>
    /// One display config a pack (the zombie wearing the pack's equipment), by pack key.
    /// </summary>
    Dictionary<string, AbstractZombieConfig> m_packConfigs;
    #endregion

    #region Constructors
    public MeleePackManager()
    {
        m_meleePackContainer = new Dictionary<string, MeleePackDefination>();
        m_packConfigs = new Dictionary<string, AbstractZombieConfig>();

        foreach (string[] l_values in TextReaderBase.ReadRows(StringIdentifier.PATH_MELEE_PACK_INFO + StringIdentifier.FILE_MELEE_PACK_INFO))
        {
            MeleePackDefination l_pack = new MeleePackDefination(l_values[0], l_values[1], l_values[2], l_values[3],
                                                                 ParseCost(l_values[4], l_values[5]), ParseCost(l_values[6], l_values[7]));
            m_meleePackContainer.Add(l_pack.Key, l_pack);
        }
    }
    #endregion

    #region Properties
    /// <summary>Every pack by pack key.</summary>
    public Dictionary<string, MeleePackDefination> MeleePackContainer
    {
        get { return m_meleePackContainer; }
    }

    PlayerProfile Profile
    {
        get { return GameManager.Instance.PlayerProfile; }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Builds the display config of every pack from the player's zombies.
    /// </summary>
    public void LoadZombieConfigManager()
    {
        m_packConfigs.Clear();
        foreach (KeyValuePair<string, MeleePackDefination> l_pair in m_meleePackContainer)
        {
            PlayerZombieConfig l_config = new PlayerZombieConfig((Zombie)Profile.Inventory.ZombieMgr.GetZombieByKey(l_pair.Value.ZombieKey));
            if (l_pair.Value.WeaponKey != StringIdentifier.NULL)
                l_config.SetEquippedWeaponFromKey(l_pair.Value.WeaponKey);
            if (l_pair.Value.ArmorKey != StringIdentifier.NULL)
                l_config.SetEquippedArmorFromKey(l_pair.Value.ArmorKey);
            m_packConfigs.Add(l_pair.Key, l_config);
        }
    }

    /// <summary>
    /// The display configs of the packs of one zombie, by pack key.
    /// </summary>
    public Dictionary<string, AbstractZombieConfig> GetConfigsForZombieKey(string a_zombieKey)
    {
        Dictionary<string, AbstractZombieConfig> l_configs = new Dictionary<string, AbstractZombieConfig>();
        foreach (KeyValuePair<string, AbstractZombieConfig> l_pair in m_packConfigs)
        {
            if (m_meleePackContainer[l_pair.Key].ZombieKey == a_zombieKey)
                l_configs.Add(l_pair.Key, l_pair.Value);
        }
        return l_configs;
    }

    /// <summary>
    /// Gives the player the pack's zombie, weapon and armour, and equips the weapon and armour on
    /// that zombie. The price is charged by the caller.
    /// </summary>
    public void PurchaseMeleePack(string a_packKey)
    {
        MeleePackDefination l_pack = m_meleePackContainer[a_packKey];
        ((Zombie)Profile.Inventory.ZombieMgr.GetZombieByKey(l_pack.ZombieKey)).PurchaseZombie();
        AbstractZombieConfig l_config = Profile.ZombieConfigMgr.GetZombieConfigByKey(l_pack.ZombieKey);

        if (l_pack.WeaponKey != StringIdentifier.NULL)
        {
            GiveEquipment(Profile.Inventory.WeaponMgr.GetWeaponFromKey(l_pack.WeaponKey));
            l_config.SetEquippedWeaponFromKey(l_pack.WeaponKey);
            l_config.SaveEquippedWeapon();
        }
        if (l_pack.ArmorKey != StringIdentifier.NULL)
        {
            GiveEquipment(Profile.Inventory.ArmorMgr.GetArmorFromKey(l_pack.ArmorKey));
            l_config.SetEquippedArmorFromKey(l_pack.ArmorKey);
            l_config.SaveEquippedArmor();
        }
    }
    #endregion

    #region Private methods
    CurrencyHolder ParseCost(string a_silver, string a_gold)
    {
        CurrencyHolder l_cost = new CurrencyHolder();
        l_cost.SilverCoins = Utility.ParseStrToInt(a_silver, 0);
        l_cost.GoldCoins = Utility.ParseStrToInt(a_gold, 0);
        return l_cost;
    }

    void GiveEquipment(Equipment a_equipment)
    {
        a_equipment.IsLocked = false;
        a_equipment.IsPurchased = true;
        a_equipment.SavePurchaseStatus();
    }
    #endregion
}

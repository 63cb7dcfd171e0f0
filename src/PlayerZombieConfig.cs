using SecureData;

/// <summary>
/// One of the player's zombies with the gear it wears, taken from the player's inventory. The
/// worn armour and weapon are saved under the zombie's key.
/// </summary>
[System.Serializable]
public class PlayerZombieConfig : AbstractZombieConfig
{
    #region Variables
    const string m_armorSaveKey = "_equippedArmor";
    const string m_weaponSaveKey = "_equippedWeapon";
    const string m_none = "NULL";
    #endregion

    #region Constructors
    public PlayerZombieConfig(Zombie a_zombie) : base(a_zombie)
    {
    }
    #endregion

    #region Public methods
    /// <summary>Wears the saved armour and weapon, if any.</summary>
    public void LoadEquippedItems()
    {
        SetEquippedArmorFromKey(DataUtility.GetString(m_zombie.Key + m_armorSaveKey, m_none));
        SetEquippedWeaponFromKey(DataUtility.GetString(m_zombie.Key + m_weaponSaveKey, m_none));
    }

    public override void SaveEquippedArmor()
    {
        DataUtility.SetString(m_zombie.Key + m_armorSaveKey, m_armor != null ? m_armor.Key : m_none);
    }

    public override void SaveEquippedWeapon()
    {
        DataUtility.SetString(m_zombie.Key + m_weaponSaveKey, m_weapon != null ? m_weapon.Key : m_none);
    }
    #endregion

    #region Protected methods
    protected override Equipment GetArmorFromKey(string a_key)
    {
        return GameManager.Instance.PlayerProfile.Inventory.ArmorMgr.GetArmorFromKey(a_key);
    }

    protected override Equipment GetWeaponFromKey(string a_key)
    {
        return GameManager.Instance.PlayerProfile.Inventory.WeaponMgr.GetWeaponFromKey(a_key);
    }
    #endregion
}

using SecureData;

/// <summary>
/// A zombie ready to fight: the zombie (with its reached levels) and the armour and weapon it
/// wears. The player's configs (PlayerZombieConfig) take their gear from the inventory and save
/// it; an opponent's (OpponentZombieConfig) comes from the fight data.
/// </summary>
[System.Serializable]
public abstract class AbstractZombieConfig
{
    #region Variables
    protected Zombie m_zombie;
    protected Equipment m_armor;
    protected Equipment m_weapon;
    #endregion

    #region Constructors
    protected AbstractZombieConfig(Zombie a_zombie)
    {
        m_zombie = a_zombie;
    }
    #endregion

    #region Properties
    public Zombie MyZombie
    {
        get { return m_zombie; }
    }

    /// <summary>The armour worn, or null.</summary>
    public Equipment MyArmor
    {
        get { return m_armor; }
    }

    /// <summary>The weapon held, or null.</summary>
    public Equipment MyWeapon
    {
        get { return m_weapon; }
    }
    #endregion

    #region Public methods
    /// <summary>Wears the armour with this key; an unknown key leaves none.</summary>
    public void SetEquippedArmorFromKey(string a_key)
    {
        m_armor = GetArmorFromKey(a_key);
    }

    /// <summary>Holds the weapon with this key; an unknown key leaves none.</summary>
    public void SetEquippedWeaponFromKey(string a_key)
    {
        m_weapon = GetWeaponFromKey(a_key);
    }

    public void UnEquipArmor()
    {
        m_armor = null;
    }

    public void UnEquipWeapon()
    {
        m_weapon = null;
    }

    /// <summary>Keeps the worn armour for the next launch, where the config is saved.</summary>
    public abstract void SaveEquippedArmor();

    /// <summary>Keeps the held weapon for the next launch, where the config is saved.</summary>
    public abstract void SaveEquippedWeapon();
    #endregion

    #region Protected methods
    /// <summary>The armour with this key from where the config takes its gear, or null.</summary>
    protected abstract Equipment GetArmorFromKey(string a_key);

    /// <summary>The weapon with this key from where the config takes its gear, or null.</summary>
    protected abstract Equipment GetWeaponFromKey(string a_key);
    #endregion
}

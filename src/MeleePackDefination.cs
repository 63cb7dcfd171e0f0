using SecureData;

/// <summary>
/// A melee pack: a zombie sold together with a weapon and an armour, at its own price.
/// </summary>
public class MeleePackDefination
{
    #region Variables
    string m_key;
    string m_zombieKey;
    string m_weaponKey;
    string m_armorKey;
    CurrencyHolder m_cost;
    CurrencyHolder m_directCost;
    #endregion

    #region Constructors
    public MeleePackDefination(string a_key, string a_zombieKey, string a_weaponKey, string a_armorKey, CurrencyHolder a_cost, CurrencyHolder a_directCost)
    {
        m_key = a_key;
        m_zombieKey = a_zombieKey;
        m_weaponKey = a_weaponKey;
        m_armorKey = a_armorKey;
        m_cost = a_cost;
        m_directCost = a_directCost;
    }
    #endregion

    #region Properties
    /// <summary>Pack id.</summary>
    public string Key
    {
        get { return m_key; }
    }

    /// <summary>Key of the pack's zombie.</summary>
    public string ZombieKey
    {
        get { return m_zombieKey; }
    }

    /// <summary>Key of the pack's weapon, or "NULL".</summary>
    public string WeaponKey
    {
        get { return m_weaponKey; }
    }

    /// <summary>Key of the pack's armour, or "NULL".</summary>
    public string ArmorKey
    {
        get { return m_armorKey; }
    }

    /// <summary>Price while the zombie is unlocked.</summary>
    public CurrencyHolder Cost
    {
        get { return m_cost; }
    }

    /// <summary>Price while the zombie is still locked.</summary>
    public CurrencyHolder DirectCost
    {
        get { return m_directCost; }
    }
    #endregion
}

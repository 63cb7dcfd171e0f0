using System.Collections.Generic;
using SecureData;

/// <summary>
/// A special move of a zombie (sp_1 to sp_3) with its levels. It is locked until its zombie's
/// rating reaches ReqZombieLevel. The level reached is saved through SpecialDataManager for the
/// player's zombies.
/// </summary>
[System.Serializable]
public class SpecialMove
{
    #region Variables
    string m_key;
    Zombie m_parent;
    int m_reqZombieLevel;
    float m_totalDamage;
    Dictionary<string, SpecialMoveUpgrade> m_upgradeCollection = new Dictionary<string, SpecialMoveUpgrade>();
    string m_currentUpgradeKey;
    #endregion

    #region Properties
    /// <summary>Zombie key plus "_Special_moves_" plus the special's name.</summary>
    public string Key
    {
        get { return m_key; }
        set { m_key = value; }
    }

    public Zombie Parent
    {
        get { return m_parent; }
        set { m_parent = value; }
    }

    public int ReqZombieLevel
    {
        get { return m_reqZombieLevel; }
        set { m_reqZombieLevel = value; }
    }

    /// <summary>Damage of the move in the current fight: its zombie's damage times its level's boost.</summary>
    public float TotalDamage
    {
        get { return m_totalDamage; }
        set { m_totalDamage = value; }
    }

    /// <summary>Levels in order; the first one is reached from the start.</summary>
    public Dictionary<string, SpecialMoveUpgrade> UpgradeCollection
    {
        get { return m_upgradeCollection; }
        set
        {
            m_upgradeCollection = value;
            m_currentUpgradeKey = null;
            foreach (KeyValuePair<string, SpecialMoveUpgrade> l_pair in m_upgradeCollection)
            {
                m_currentUpgradeKey = l_pair.Key;
                break;
            }
        }
    }

    /// <summary>The level reached; null when the special has no levels.</summary>
    public SpecialMoveUpgrade CurrentUpgrade
    {
        get
        {
            SpecialMoveUpgrade l_upgrade;
            if (m_currentUpgradeKey != null && m_upgradeCollection.TryGetValue(m_currentUpgradeKey, out l_upgrade))
                return l_upgrade;
            return null;
        }
    }

    /// <summary>The last level; null when the special has no levels.</summary>
    public SpecialMoveUpgrade MaxUpgrade
    {
        get
        {
            SpecialMoveUpgrade l_last = null;
            foreach (KeyValuePair<string, SpecialMoveUpgrade> l_pair in m_upgradeCollection)
                l_last = l_pair.Value;
            return l_last;
        }
    }

    /// <summary>True while the zombie's rating is below ReqZombieLevel.</summary>
    public bool IsLocked
    {
        get { return m_parent != null && m_parent.ZombieLevel < m_reqZombieLevel; }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Makes the level with this key the reached one, unless a later level is already reached.
    /// Nothing is saved here.
    /// </summary>
    public void SetUpgradeFromKey(string a_upgradeKey)
    {
        if (m_upgradeCollection.ContainsKey(a_upgradeKey) && IndexOf(a_upgradeKey) > IndexOf(m_currentUpgradeKey))
            m_currentUpgradeKey = a_upgradeKey;
    }

    /// <summary>The level after the one under a_currentKey, or null.</summary>
    public SpecialMoveUpgrade GetNextUpgrade(string a_currentKey)
    {
        bool l_found = false;
        foreach (KeyValuePair<string, SpecialMoveUpgrade> l_pair in m_upgradeCollection)
        {
            if (l_found)
                return l_pair.Value;
            l_found = l_pair.Key == a_currentKey;
        }
        return null;
    }

    /// <summary>Takes the saved level, if any.</summary>
    public void LoadCurrentUpgrade()
    {
        string l_saved = new SpecialDataManager(this).GetCurrentUpgrade();
        if (m_upgradeCollection.ContainsKey(l_saved))
            m_currentUpgradeKey = l_saved;
    }

    /// <summary>Saves the level reached.</summary>
    public void SaveCurrentUpgrade()
    {
        if (CurrentUpgrade != null)
            new SpecialDataManager(this).SaveCurrentUpgrade();
    }
    #endregion

    #region Private methods
    int IndexOf(string a_key)
    {
        int l_index = 0;
        foreach (KeyValuePair<string, SpecialMoveUpgrade> l_pair in m_upgradeCollection)
        {
            if (l_pair.Key == a_key)
                return l_index;
            l_index++;
        }
        return -1;
    }
    #endregion
}

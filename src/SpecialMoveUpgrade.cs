using SecureData;

/// <summary>
/// One level of a special move: Boost is the move's damage multiplier, Gauge the special gauge it
/// needs, Cost its price, and ZombieLevelGained and XP what buying it gives.
/// </summary>
[System.Serializable]
public class SpecialMoveUpgrade
{
    #region Variables
    int m_index;
    string m_key;
    string m_rgaKey;
    float m_boost;
    int m_gauge;
    int m_zombieLevelGained;
    int m_xp;
    CurrencyHolder m_cost = new CurrencyHolder();
    #endregion

    #region Properties
    /// <summary>Position among the special's levels, from 0.</summary>
    public int Index
    {
        get { return m_index; }
        set { m_index = value; }
    }

    /// <summary>Special key plus level name, e.g. "brute_1_Special_moves_sp_1level_2".</summary>
    public string Key
    {
        get { return m_key; }
        set { m_key = value; }
    }

    /// <summary>The special's own name, e.g. "sp_1".</summary>
    public string RgaKey
    {
        get { return m_rgaKey; }
        set { m_rgaKey = value; }
    }

    public float Boost
    {
        get { return m_boost; }
        set { m_boost = value; }
    }

    public int Gauge
    {
        get { return m_gauge; }
        set { m_gauge = value; }
    }

    public int ZombieLevelGained
    {
        get { return m_zombieLevelGained; }
        set { m_zombieLevelGained = value; }
    }

    public int XP
    {
        get { return m_xp; }
        set { m_xp = value; }
    }

    public CurrencyHolder Cost
    {
        get { return m_cost; }
    }
    #endregion
}

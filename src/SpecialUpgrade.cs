using SecureData;

/// <summary>
/// Stored definition of one special-move level, as kept in a ZombieSO (see SpecialMoveUpgrade).
/// </summary>
[System.Serializable]
public class SpecialUpgrade
{
    public string m_key;
    public int m_index;
    public string m_rgaKey;
    public float m_boost;
    public int m_gauge;
    public int m_zombieLevelGained;
    public int m_xp;
    public CurrencyHolder m_cost = new CurrencyHolder();
}

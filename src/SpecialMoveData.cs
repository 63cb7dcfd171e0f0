/// <summary>
/// Stored definition of one special move, as kept in a ZombieSO (see SpecialMove).
/// </summary>
[System.Serializable]
public class SpecialMoveData
{
    public string m_key;
    public int m_reqZombieLevel;
    public float m_totalDamage;
    public SpecialUpgradeDic m_upgradeCollection = new SpecialUpgradeDic();
}

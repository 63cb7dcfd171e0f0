using SecureData;

/// <summary>
/// Stored definition of one upgrade level, as kept in an EquipmentSO (or a ZombieSO).
/// </summary>
[System.Serializable]
public class UpgradeData
{
    public string m_levelIdentifier;
    public int m_levelIndex;
    public int m_boost;
    public CurrencyHolder m_cost = new CurrencyHolder();
    /// <summary>Delivery time in seconds.</summary>
    public int m_deliveryTimer;
    public CurrencyHolder m_readyToUseTimerCost = new CurrencyHolder();
    public int m_wranglerLevelReq;
    public int m_xp;
    public int m_levelGain;
    public bool m_shouldRegisterUnlock;
    public string m_rgaKey;
}

using SecureData;

/// <summary>
/// Stored definition of one battle-use level (slot count, prices, timers), as kept in an
/// EquipmentSO (or a ZombieSO).
/// </summary>
[System.Serializable]
public class BattleUse
{
    public string m_levelKey;
    public int m_battleUseSlot;
    public CurrencyHolder m_cost = new CurrencyHolder();
    /// <summary>Delivery time in seconds.</summary>
    public int m_deliveryTimer;
    public CurrencyHolder m_deliveryTimerCost = new CurrencyHolder();
    /// <summary>Refill time in seconds.</summary>
    public int m_refilTimer;
    public CurrencyHolder m_refilTimerCost = new CurrencyHolder();
    public int m_wranglerLevelReq;
    public int m_xp;
}

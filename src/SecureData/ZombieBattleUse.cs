namespace SecureData
{
    /// <summary>
    /// One brain-power (energy) level: BattleUseSlot fights before a refill, RefilTimer seconds a
    /// slot and RefilTimerCost for a full refill. Bought, delivered and unlocked through
    /// BattleUseBase.
    /// </summary>
    [System.Serializable]
    public class ZombieBattleUse : BattleUseBase
    {
        public ZombieBattleUse(Zombie a_currentZombie) : base(a_currentZombie)
        {
        }
    }
}

namespace SecureData
{
    /// <summary>
    /// One damage level of a zombie: Boost is the damage it adds over the base damage. Bought,
    /// delivered and unlocked through UpgradeBase.
    /// </summary>
    [System.Serializable]
    public class ZombieDamageUpgrade : UpgradeBase
    {
        public ZombieDamageUpgrade(Zombie a_zombie) : base(a_zombie)
        {
        }
    }
}

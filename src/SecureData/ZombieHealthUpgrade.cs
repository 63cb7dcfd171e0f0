namespace SecureData
{
    /// <summary>
    /// One health level of a zombie: Boost is the health it adds over the base health. Bought,
    /// delivered and unlocked through UpgradeBase.
    /// </summary>
    [System.Serializable]
    public class ZombieHealthUpgrade : UpgradeBase
    {
        public ZombieHealthUpgrade(Zombie a_zombie) : base(a_zombie)
        {
        }
    }
}

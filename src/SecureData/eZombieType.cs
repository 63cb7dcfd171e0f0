namespace SecureData
{
    /// <summary>
    /// Zombie class. BRUTE, MAULER and STALKER index StringIdentifier.ZOMBIE_CLASS_KEY and the
    /// lab's class buttons, so they keep the values 0 to 2.
    /// </summary>
    public enum eZombieType
    {
        NONE = -1,
        BRUTE = 0,
        MAULER = 1,
        STALKER = 2,
        IMMOLATOR = 3,
        MAX = 4
    }
}

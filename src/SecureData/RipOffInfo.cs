namespace SecureData
{
    /// <summary>
    /// Counts of the player's rip-off finishers.
    /// </summary>
    public class RipOffInfo
    {
        #region Variables
        const string m_totalKey = "RipOff_total";
        const string m_fightsKey = "RipOff_fights";

        int m_totalRipOffs;
        int m_fightsRippedOff;
        #endregion

        #region Public methods
        /// <summary>
        /// Reads the saved counts.
        /// </summary>
        public void Load()
        {
            m_totalRipOffs = DataUtility.GetInt(m_totalKey, 0);
            m_fightsRippedOff = DataUtility.GetInt(m_fightsKey, 0);
        }

        /// <summary>
        /// Records one rip-off in a_fight, whose RipOffCount already includes it, and saves.
        /// </summary>
        public void UpdateRipOffData(FightModeBase a_fight)
        {
            m_totalRipOffs++;
            if (a_fight.RipOffCount == 1)
                m_fightsRippedOff++;

            DataUtility.SetInt(m_totalKey, m_totalRipOffs);
            DataUtility.SetInt(m_fightsKey, m_fightsRippedOff);
        }
        #endregion
    }
}

namespace SecureData
{
    /// <summary>
    /// The sunshine ("serum") the player has collected from rip-off finishers.
    /// </summary>
    public class SunShineSystem
    {
        #region Variables
        const string m_collectedKey = "SunShine_collected";

        int m_collected;
        #endregion

        #region Properties
        /// <summary>
        /// Sunshine collected so far. Setting it does not save; call SaveStats.
        /// </summary>
        public int Collected
        {
            get { return m_collected; }
            set { m_collected = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Reads the saved amount.
        /// </summary>
        public void LoadStats()
        {
            m_collected = DataUtility.GetInt(m_collectedKey, 0);
        }

        /// <summary>
        /// Saves the collected amount.
        /// </summary>
        public void SaveStats()
        {
            DataUtility.SetInt(m_collectedKey, m_collected);
        }
        #endregion
    }
}

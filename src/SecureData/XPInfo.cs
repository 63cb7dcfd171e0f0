namespace SecureData
{
    /// <summary>
    /// The player's XP toward the next wrangler level.
    /// </summary>
    public class XPInfo
    {
        #region Variables
        const string m_xpKey = "Wrangler_xp";

        int m_xp;
        WranglerInfo m_wranglerInfo;
        MyDelegates.DelegateVoidSingleParam<int> m_onXPIncremented;
        #endregion

        #region Constructors
        /// <summary>
        /// Reads the saved XP.
        /// </summary>
        public XPInfo(WranglerInfo a_wranglerInfo)
        {
            m_wranglerInfo = a_wranglerInfo;
            m_xp = DataUtility.GetInt(m_xpKey, 0);
        }
        #endregion

        #region Properties
        /// <summary>XP gathered in the current level.</summary>
        public int XP
        {
            get { return m_xp; }
        }

        /// <summary>XP needed to leave the current level.</summary>
        public int XPStep
        {
            get { return m_wranglerInfo.XPStep; }
        }

        /// <summary>Called with the XP gained.</summary>
        public MyDelegates.DelegateVoidSingleParam<int> OnXPIncremented
        {
            set { m_onXPIncremented = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Adds XP, levelling up each time a level's step is filled (the rest carries over), and
        /// saves. At the last level the XP stops at the step. After a level-up the monitor system
        /// is told.
        /// </summary>
        public void IncrementXP(int a_xp)
        {
            if (a_xp <= 0)
                return;

            int l_oldLevel = m_wranglerInfo.WranglerLevel;
            m_xp += a_xp;
            while (!m_wranglerInfo.IsMaxLevel && m_xp >= m_wranglerInfo.XPStep)
            {
                m_xp -= m_wranglerInfo.XPStep;
                m_wranglerInfo.LevelUp();
            }
            if (m_wranglerInfo.IsMaxLevel && m_xp > m_wranglerInfo.XPStep)
                m_xp = m_wranglerInfo.XPStep;

            DataUtility.SetInt(m_xpKey, m_xp);

            // The monitor unlocks what the new level allows and lists it for the level-up popup.
            if (m_wranglerInfo.WranglerLevel > l_oldLevel)
                GameManager.Instance.MonitorSys.CheckWranglerLevel();

            if (m_onXPIncremented != null)
                m_onXPIncremented(a_xp);
        }
        #endregion
    }
}

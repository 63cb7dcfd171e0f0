using System.Collections.Generic;

/// <summary>
/// All boosts, read from StringIdentifier.PATH_BOOST_DATA + FILE_BOOST_DATA (one boost a line:
/// string id, name key, icon sprite), and the boosts chosen for the next fight.
/// </summary>
public class BoostManager
{
    #region Variables
    Dictionary<string, BoostBase> m_boostCollection;
    BoostBase m_currentNormalBoost;
    BoostBase m_currentSPBoost;
    #endregion

    #region Constructors
    public BoostManager()
    {
        m_boostCollection = new Dictionary<string, BoostBase>();
    }
    #endregion

    #region Properties
    /// <summary>Normal boost taken into the next fight, or null.</summary>
    public BoostBase CurrentNormalBoost
    {
        get { return m_currentNormalBoost; }
        set { m_currentNormalBoost = value; }
    }

    /// <summary>Special-move boost taken into the next fight, or null.</summary>
    public BoostBase CurrentSPBoost
    {
        get { return m_currentSPBoost; }
        set { m_currentSPBoost = value; }
    }

    /// <summary>The in-fight events of the fighter using these boosts.</summary>
    public InGameEventManager InGameEventMgr { get; set; }
    #endregion

    #region Public methods
    /// <summary>
    /// Reads the boost data and each boost's saved count. Lines starting with "#" are skipped.
    /// </summary>
    public void Initialize()
    {
        m_boostCollection.Clear();
        foreach (string[] l_values in TextReaderBase.ReadRows(StringIdentifier.PATH_BOOST_DATA + StringIdentifier.FILE_BOOST_DATA))
        {
            BoostBase l_boost = new BoostBase(l_values[0], l_values[1], l_values[2]);
            l_boost.LoadCount();
            m_boostCollection.Add(l_boost.BoostStringID, l_boost);
        }
    }

    /// <summary>
    /// The boost with this string id, or null.
    /// </summary>
    public BoostBase GetBoostByStringID(string a_stringID)
    {
        BoostBase l_boost;
        m_boostCollection.TryGetValue(a_stringID, out l_boost);
        return l_boost;
    }

    /// <summary>
    /// The next boost after a_current (from the first when null), in the data's order, that the owner
    /// holds and that is of the special-move kind (SPECIAL_BOOST) when a_isSP, of the normal kind
    /// otherwise; null after the last.
    /// </summary>
    public BoostBase GetNextOwnedBoost(BoostBase a_current, bool a_isSP)
    {
        bool l_isPastCurrent = a_current == null;
        foreach (BoostBase l_boost in m_boostCollection.Values)
        {
            if (l_isPastCurrent && l_boost.Count > 0 && (l_boost.BoostStringID == "SPECIAL_BOOST") == a_isSP)
            {
                return l_boost;
            }
            l_isPastCurrent |= l_boost == a_current;
        }
        return null;
    }
    #endregion
}

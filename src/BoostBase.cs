/// <summary>
/// One kind of boost (health refill, double damage, ...) and how many of it the owner holds.
/// </summary>
public class BoostBase
{
    #region Variables
    const string m_countKey = "_boostCount";

    string m_boostStringID;
    string m_textKeyID;
    string m_boostIconName;
    int m_count;
    #endregion

    #region Constructors
    public BoostBase(string a_boostStringID, string a_textKeyID, string a_boostIconName)
    {
        m_boostStringID = a_boostStringID;
        m_textKeyID = a_textKeyID;
        m_boostIconName = a_boostIconName;
    }
    #endregion

    #region Properties
    /// <summary>Id of the boost, e.g. "HEALTH_REFILL".</summary>
    public string BoostStringID
    {
        get { return m_boostStringID; }
    }

    /// <summary>Localization key of the boost name.</summary>
    public string TextKeyID
    {
        get { return m_textKeyID; }
    }

    /// <summary>Name of the boost icon sprite.</summary>
    public string BoostIconName
    {
        get { return m_boostIconName; }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Reads the saved count.
    /// </summary>
    public void LoadCount()
    {
        m_count = DataUtility.GetInt(m_boostStringID + m_countKey, 0);
    }

    /// <summary>
    /// Adds a_quantity boosts to the count and saves it.
    /// </summary>
    public void PurchaseThisBoost(int a_quantity)
    {
        m_count += a_quantity;
        DataUtility.SetInt(m_boostStringID + m_countKey, m_count);
    }
    #endregion
}

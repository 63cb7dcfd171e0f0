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

    /// <summary>How many of this boost the owner holds.</summary>
    public int Count
    {
        get { return m_count; }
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

    #region In fight
    const float m_timedBoostSeconds = 10f;
    bool m_isConsumed;
    float m_timeLeft;

    /// <summary>The fighter using the boost in the fight.</summary>
    public CharacterController MyCharacterController { get; set; }

    /// <summary>That fighter's opponent.</summary>
    public CharacterController OppCharacterController { get; set; }

    /// <summary>Whether the boost was used in the fight.</summary>
    public bool IsConsumed
    {
        get { return m_isConsumed; }
    }

    /// <summary>
    /// Uses the boost, once a fight: HEALTH_REFILL gives back a third of the health and ORGAN_DONAR
    /// half of it, SPECIAL_BOOST fills the next special bar, DOUBLE_DAMAGE doubles the damage the
    /// opponent takes and INVINCIBILITY stops the damage this fighter takes for ten seconds, REFLEXES
    /// freezes the opponent's AI a moment. The fighter's events hear of it.
    /// </summary>
    public void BoostActivated()
    {
        if (m_isConsumed)
        {
            return;
        }
        m_isConsumed = true;
        HealthManager l_health = MyCharacterController.HealthMgr;
        switch (m_boostStringID)
        {
            case "HEALTH_REFILL": l_health.IncrementMyHealthByBoost(l_health.MaxHealth / 3f); break;
            case "ORGAN_DONAR": l_health.IncrementMyHealthByBoost(l_health.MaxHealth / 2f); break;
            case "SPECIAL_BOOST": MyCharacterController.GaugeMgr.AddGuageSPBoost(MyCharacterController.GaugeMgr.GetBoostGuageIncrement()); break;
            case "DOUBLE_DAMAGE": OppCharacterController.HealthMgr.SetBoostDamageOn(true, 2f); m_timeLeft = m_timedBoostSeconds; break;
            case "INVINCIBILITY": l_health.SetInvincibilityOn(true, 0f); m_timeLeft = m_timedBoostSeconds; break;
            case "REFLEXES":
                if (OppCharacterController.Brain != null)
                {
                    OppCharacterController.Brain.BlindAndFreezeAI();
                }
                break;
        }
        InGameEventManager l_events = MyCharacterController.MyBoostMgr.InGameEventMgr;
        if (l_events != null && l_events.m_BoostActivatedInFight != null)
        {
            l_events.m_BoostActivatedInFight(m_boostStringID);
        }
    }

    /// <summary>Counts a timed boost down and ends it.</summary>
    public void Update()
    {
        if (m_timeLeft <= 0f)
        {
            return;
        }
        m_timeLeft -= UnityEngine.Time.deltaTime;
        if (m_timeLeft > 0f)
        {
            return;
        }
        if (m_boostStringID == "DOUBLE_DAMAGE")
        {
            OppCharacterController.HealthMgr.SetBoostDamageOn(false, 1f);
        }
        else
        {
            MyCharacterController.HealthMgr.SetInvincibilityOn(false, 1f);
        }
    }

    /// <summary>After the fight a used boost leaves the owner's stock.</summary>
    public void ConsumeThisBoost()
    {
        m_isConsumed = false;
        m_count = System.Math.Max(0, m_count - 1);
        DataUtility.SetInt(m_boostStringID + m_countKey, m_count);
    }
    #endregion
}

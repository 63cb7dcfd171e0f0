/// <summary>
/// A passive ability of a zombie, from the passive data: what it acts on and by how many percent.
/// As an immunity it shields its owner from that much of an opponent's passive of the same type.
/// </summary>
[System.Serializable]
public class BaseCharacterPassive
{
    #region Variables
    string m_key;
    ePassiveType m_passiveType;
    float m_value;
    #endregion

    #region Constructors
    public BaseCharacterPassive(string a_key, ePassiveType a_passiveType, float a_value)
    {
        m_key = a_key;
        m_passiveType = a_passiveType;
        m_value = a_value;
    }
    #endregion

    #region Properties
    public string Key
    {
        get { return m_key; }
    }

    public ePassiveType PassiveType
    {
        get { return m_passiveType; }
    }

    /// <summary>Strength in percent.</summary>
    public float Value
    {
        get { return m_value; }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// An opponent passive's effect after this immunity: 100 against a 50% immunity gives 50.
    /// </summary>
    public float ApplyImmunityEffect(float a_value)
    {
        return a_value * (1f - m_value / 100f);
    }
    #endregion

    #region In fight
    const float m_venomInterval = 5f;
    CharacterController m_owner;
    float m_venomTimer;

    /// <summary>
    /// Starts working for a_owner against its opponent, softened by the opponent's immunities: GAUGE
    /// slows the opponent's special gauge, BASIC_DAMAGE and SPECIAL_DAMAGE raise the damage it takes,
    /// ADDITIONAL_DAMAGE adds damage that grows with its health, and HEALTH drains its health every
    /// five seconds (in Update). The owner's events hear of each effect.
    /// </summary>
    public void Activate(CharacterController a_owner)
    {
        m_owner = a_owner;
        CharacterController l_opponent = a_owner.LvlController.GetOpponenetsController(a_owner);
        switch (m_passiveType)
        {
            case ePassiveType.GAUGE: l_opponent.GaugeMgr.AddToGaugeFactor(m_value / 100f, m_passiveType); break;
            case ePassiveType.BASIC_DAMAGE: l_opponent.HealthMgr.ChangeBasicDamageFactor(m_value / 100f, m_passiveType); break;
            case ePassiveType.SPECIAL_DAMAGE: l_opponent.HealthMgr.ChangeSpecialDamageFactor(m_value / 100f, m_passiveType); break;
            case ePassiveType.ADDITIONAL_DAMAGE: l_opponent.HealthMgr.ChangeAdditionalDamage(m_value / 100000f, m_passiveType); break;
            case ePassiveType.HEALTH: m_venomTimer = m_venomInterval; break;
        }
        RaiseActivated();
    }

    /// <summary>Runs a draining passive.</summary>
    public void Update()
    {
        if (m_passiveType != ePassiveType.HEALTH)
            return;
        m_venomTimer -= UnityEngine.Time.deltaTime;
        if (m_venomTimer > 0f)
            return;
        m_venomTimer = m_venomInterval;
        m_owner.LvlController.GetOpponenetsController(m_owner).HealthMgr.DepleteHealth(m_value / 100f, m_passiveType);
        RaiseActivated();
    }

    void RaiseActivated()
    {
        InGameEventManager l_events = m_owner.MyControlScript.InGameEvtMgr;
        if (l_events != null && l_events.m_MyPassiveActivated != null)
            l_events.m_MyPassiveActivated(m_passiveType);
    }
    #endregion
}

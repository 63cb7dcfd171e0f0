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
}

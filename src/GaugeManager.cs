using UnityEngine;

/// <summary>
/// Tracks one fighter's power meter and splits it into up to three special-move bars that fill one
/// after another. SetCharacterController must run before any gain, otherwise the max stays 0 and
/// every gain is clamped away.
/// </summary>
[System.Serializable]
public class GaugeManager : MonoBehaviour
{
    #region Private Fields
    //-------------------------------------------------------------------------
    // Variable which keeps track of my current gauge value
    float m_currentGauge;
    // Variable which keeps track of my max possible gauge value
    float m_maxGauge;

    float m_ufeMaxGauge;

    // variable which identifies if we are the opp
    [SerializeField]
    bool m_isOpponent;

    // variable which keeps track of my zombie configuratio
    AbstractZombieConfig m_myConfig;
    AbstractZombieConfig m_oppConfig;

    // individual incremental values for each of the gauge types
    float m_sp1Interval;
    float m_sp2Interval;
    float m_sp3Interval;

    // value describing the furthest gauge reached
    float m_currentSp1Value;
    float m_currentSp2Value;
    float m_currentSp3Value;

    /// <summary>
    /// Every gain is multiplied by this. Passive effects subtract from it, so a passive of 0.5
    /// leaves 1.5.
    /// </summary>
    float m_gaugeFillFactor = 2.0f;
    float m_tutorialP1GaugeFillFactor = 4.0f;

    bool m_shouldCalculate = true;

    float m_passiveEffectVal;
    InGameEventManager m_MyInGameEvtMgr;
    #endregion

    #region Delegates
    //Delegates
    public MyDelegates.DelegateVoidPentaParam<float , float, float, bool, bool> SendSP;
    #endregion

    #region Public Properties
    //-------------------------------------------------------------------------
    // Identifies current gauge value
    public float Gauge
    {
        get { return m_currentGauge; }
    }
    // Identifies the maximum gauge value
    public float MaxGauge
    {
        get { return m_maxGauge; }
    }

    /// <summary>
    /// This variable decides if we should calculate gaige or not.
    /// If true then gauge will be calculated on damaging the other person,
    /// else gauge will not be calculated.
    /// </summary>
    public bool ShouldCalculate
    {
        get { return m_shouldCalculate; }
        set { m_shouldCalculate = value; }
    }

    public InGameEventManager MyInGameEvtMgr
    {
        get
        {
            return m_MyInGameEvtMgr;
        }
        set
        {
            m_MyInGameEvtMgr = value;
        }
    }
    #endregion

    #region MonoBehaviour Functions
    void Start()
    {
        m_currentGauge = 0;
    }
    #endregion

    #region GaugeManager APIs
    public void SetUfeLimits(float a_ufeMaxGauge)
    {
        m_ufeMaxGauge = a_ufeMaxGauge;
    }

    // function to set the character controller
    public void SetCharacterController(CharacterController a_myCharController, CharacterController a_oppCharController)
    {
        m_myConfig = a_myCharController.MyZombieConfig;
        m_oppConfig = a_oppCharController.MyZombieConfig;

        SetBaseSpThreshHolds();
    }

    // Function to add portion of gauge based on received arguments
    public void AddGauge(float a_gain)
    {
        if (SecureData.GameManager.Instance.CurrentFightMode.FightType == eFightType.TUTORIAL_FIGHT)
        {
            if (!m_isOpponent)
            {
                // A tutorial player's gain becomes five times the hit (1 + 4) and is then doubled
                // by the fill factor, so a gain of 3 adds 30 gauge. The opponent gains nothing in
                // the tutorial.
                a_gain += (a_gain * m_tutorialP1GaugeFillFactor);

                //Don't add damage if I am Opp.
            }
            else
            {
                a_gain = 0;
            }
        }
        // With calculation off the gain is dropped and the bars are not recalculated.
        if (m_shouldCalculate)
        {
            // Directly fill the gauge with the amount of damage the other person did.
            m_currentGauge += a_gain * m_gaugeFillFactor;
            if (m_currentGauge > m_maxGauge)
            {
                m_currentGauge = m_maxGauge;
            }

            // After calculating gauge we need to calculate the SP
            CalculateSP(true);
        }
    }

    // Function to remove portion of the gauge based on received arguments
    public void RemoveGauge(float a_loss)
    {
        // Removing the gauge based on the looses
        m_currentGauge -= a_loss;
        // if the gauge is < 0, then make it 0
        if (m_currentGauge < 0)
        {
            // Clamped at zero. Unlike gains, losses are taken at face value, without the fill
            // factor, and apply regardless of ShouldCalculate.
            m_currentGauge = 0;
        }
        // Also calculating the sp here like adding
        CalculateSP(true);
    }

	/// <summary>
	/// Only the latest reduction is remembered, and RemovePassiveEffect adds back that one value
	/// and nothing more.
	/// </summary>
	public void AddToGaugeFactor(float _value, ePassiveType _type = ePassiveType.NONE)
	{
	    m_passiveEffectVal = _value;
        if (_type != ePassiveType.NONE)
        {
            m_passiveEffectVal = CheckForImmunity(_value, _type);
        }
		m_gaugeFillFactor -= m_passiveEffectVal;
	}
	
	public void RemovePassiveEffect()
	{
		m_gaugeFillFactor += m_passiveEffectVal;
	    m_passiveEffectVal = 0;
	}
    /// <summary>
    /// When several immunity entries match the type, the last one wins. Each is applied to the raw
    /// value, not chained.
    /// </summary>
    private float CheckForImmunity(float _value, ePassiveType _type)
    {
        float returnValue = _value;
        for (int index = 0; index < m_myConfig.MyZombie.ImmuneList.Count; index++)
        {
            if (_type == m_myConfig.MyZombie.ImmuneList[index].PassiveType)
            {
                returnValue = m_myConfig.MyZombie.ImmuneList[index].ApplyImmunityEffect(_value);
            }
        }

        return returnValue;
    }
    #endregion

    #region Private Functions
    /// <summary>
    /// Opponent bars are enabled by the fight definition's keys, where the string "NULL" means no
    /// special. Player bars follow IsLocked, with SP1 always counted, and the player path reads
    /// SpecialList entries 0 to 2. Example: intervals 100 and 150 with a locked SP3 give a max
    /// gauge of 250.
    /// </summary>
    private void SetBaseSpThreshHolds()
    {
        m_sp1Interval = 0f;
        m_sp2Interval = 0f;
        m_sp3Interval = 0f;

        if (m_isOpponent)
        {
            SecureData.OppZombieConfigDefinition tempOppDef = SecureData.GameManager.Instance.CurrentFightMode.OppZombieConfigDefinition;

            if (tempOppDef.Sp1_Key != "NULL")
            {
                m_sp1Interval = m_myConfig.MyZombie.SpecialList[0].CurrentUpgrade.Gauge;
            }
            else
            {
                m_sp1Interval = 0f;
            }
            if (tempOppDef.Sp2_Key != "NULL")
            {
                m_sp2Interval = m_myConfig.MyZombie.SpecialList[1].CurrentUpgrade.Gauge;
            }
            else
            {
                m_sp2Interval = 0f;
            }
            if (tempOppDef.Sp3_Key != "NULL")
            {
                m_sp3Interval = m_myConfig.MyZombie.SpecialList[2].CurrentUpgrade.Gauge;
            }
            else
            {
                m_sp3Interval = 0f;
            }
        }
        else
        {
            m_sp1Interval = m_myConfig.MyZombie.SpecialList[0].CurrentUpgrade.Gauge;

            if (!m_myConfig.MyZombie.SpecialList[1].IsLocked)
            {
                m_sp2Interval = m_myConfig.MyZombie.SpecialList[1].CurrentUpgrade.Gauge;
            }

            if (!m_myConfig.MyZombie.SpecialList[2].IsLocked)
            {
                m_sp3Interval = m_myConfig.MyZombie.SpecialList[2].CurrentUpgrade.Gauge;
            }
        }

        m_maxGauge = m_sp1Interval + m_sp2Interval + m_sp3Interval;
    }
    /// <summary>
    /// Each bar shows only the gauge beyond the bars before it, and a bar fills only once the
    /// previous one is full. Example: intervals 100, 150, 200 and gauge 180 give 1, 0.53 and 0. A
    /// zero interval stops every later bar from filling.
    /// </summary>
    private void CalculateSP(bool _bShowGradual)
    {
        // Variables to keep track of the gauge we filled up to
        float spBarInterval = 0;
        float spCurrentLocalGauge = 0;

        //As reset, Make All Rest UI Fill value to 0
        m_currentSp1Value = 0;
        m_currentSp2Value = 0;
        m_currentSp3Value = 0;

        // If Gauge Interval For First SP set, then we can fill it's own graph
        if (m_sp1Interval > 0)
        {
            spBarInterval = m_sp1Interval;  // That Big is the Length of 1st SP Timeline

            spCurrentLocalGauge = m_currentGauge;


            // if the gauge is greater than the metered gauge , then the value is 1 else its the
            // ratio of the current gauge and the metered gauge to get the decimal value < 1
            if (m_currentGauge > spBarInterval)
            {
                m_currentSp1Value = 1;
            }
            else
            {
                m_currentSp1Value = (spCurrentLocalGauge / spBarInterval);
            }
        }
        // if 2nd special is unlocked, then we need to check a few conditions.
        // if the first sp values is full, 2nd special is unlocked and the gauge value is greated than 1st sp's
        // interval,showcase across both the counters.
        if ((m_sp2Interval > 0) && (m_currentSp1Value >= 1))
        {
            spBarInterval = m_sp2Interval;
            spCurrentLocalGauge = m_currentGauge - m_sp1Interval;

            // if gauge > sp2's interval, then 2nd SP has been reached max, fill it up to 1
            if (spCurrentLocalGauge > spBarInterval)
            {
                m_currentSp2Value = 1;
            }
            else
            {
                // else calculate the ratio
                m_currentSp2Value = (spCurrentLocalGauge / spBarInterval);
            }
        }
        if ((m_sp3Interval > 0) && (m_currentSp2Value >= 1))
        {
            spBarInterval = m_sp3Interval;
            spCurrentLocalGauge = m_currentGauge - (m_sp2Interval + m_sp1Interval);

            if (spCurrentLocalGauge > spBarInterval)
            {
                m_currentSp3Value = 1;
            }
            else
            {
                m_currentSp3Value = (spCurrentLocalGauge / spBarInterval);
            }
        }
        // Send SP Value changes delegate so GameMgr can send it over to InGameUI, On Receive InGameUI can Update it's SP Blocks
        if (m_currentSp1Value == 1 || m_currentSp2Value == 1 || m_currentSp3Value == 1)
        {
            m_MyInGameEvtMgr.MonitorMySPGaugeFilling(m_currentSp1Value, m_currentSp2Value, m_currentSp3Value);
        }

        // Fired on every recalculation, even when no bar changed.
        if (SendSP != null)
            SendSP(m_currentSp1Value, m_currentSp2Value, m_currentSp3Value, m_isOpponent, _bShowGradual);
    }
    #endregion

    #region MyDelegate Functions
    // This is called after gauge is calculated based on gauge calculation
    // This will set the delegate to the function provided
    public void SetDelegate(MyDelegates.DelegateVoidPentaParam<float, float, float, bool, bool> a_param)
    {
        SendSP = a_param;
    }
    #endregion


    #region Public Functions
    /// <summary>
    /// Costs come from the current upgrades, not the stored intervals. SP2 spends the SP1 and SP2
    /// costs together, and SP3 empties the gauge. Example: gauge 300 with costs 100 and 150 leaves
    /// 50 after SP2. A gauge at or below the cost drops to 0, and any other index only
    /// recalculates.
    /// </summary>
    public void ConsumeGaugeForSP(int a_index)
    {
        if (a_index == 0)
        {
            if (m_currentGauge > m_myConfig.MyZombie.SpecialList[0].CurrentUpgrade.Gauge)
            {
                m_currentGauge -= m_myConfig.MyZombie.SpecialList[0].CurrentUpgrade.Gauge;
            }
            else
            {
                m_currentGauge = 0;
            }
        }
        if (a_index == 1)
        {
            if (m_currentGauge > (m_myConfig.MyZombie.SpecialList[1].CurrentUpgrade.Gauge + m_myConfig.MyZombie.SpecialList[0].CurrentUpgrade.Gauge))
            {
                m_currentGauge -= (m_myConfig.MyZombie.SpecialList[1].CurrentUpgrade.Gauge + m_myConfig.MyZombie.SpecialList[0].CurrentUpgrade.Gauge);
            }
            else
            {
                m_currentGauge = 0;
            }
        }
        if (a_index == 2)
        {
            m_currentGauge = 0;
        }

        CalculateSP(true);
    }

    ///<summary>
    //To check if a particular special move is available
    public bool IsSPAvailable(CharacterController.eSpecialMoves _move)
    {
        // Compared with exactly 1. A bar reads 1 when the gauge passes its range or lands exactly
        // on its end.
        switch (_move)
        {
            case CharacterController.eSpecialMoves.SP1:
                {
                    // if first sp is avilable return true
                    if (m_currentSp1Value == 1)
                    {
                        return true;
                    }
                }
                break;

            case CharacterController.eSpecialMoves.SP2:
                {
                    // if second special is avilable return true
                    if (m_currentSp2Value == 1)
                    {
                        return true;
                    }
                }
                break;

            case CharacterController.eSpecialMoves.SP3:
                {
                    // if the special move is for the third move and the third move is available, return true
                    if (m_currentSp3Value == 1)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }
    //Returns the max gauge that will be incremented to the overall gauge If any SP is used after boost
    public float GetBoostGuageIncrement()
    {
        // Returns the next unfilled bar's full interval, capped so the gauge stays within
        // MaxGauge. Example with intervals 100, 150, 200: at gauge 120 SP1 is full, so 150 is
        // returned. At gauge 400 SP2 is full, so min(400 + 200, 450) − 400 gives 50.
        float result = 0f;
        if (m_currentSp3Value == 1)
        {
            // Now as the SP3 has been reached, make the gauge increment to 0
            // as it's the highest allowed gauge
            result = 0f;
        }
        else if (m_currentSp2Value == 1)
        {
            // if SP3 has not been reached but SP2 has been reached, make the gauge increment
            // to the value of the third gauge if SP 3 is unlocked
            result = m_sp3Interval;
        }
        else if (m_currentSp1Value == 1)
        {
            // if SP2 has not been reached but SP1 has been reached, make the gauge increment
            // to the value of the second gauge (if its unlocked)
            result = m_sp2Interval;
        }
        else if (m_currentSp1Value < 1)
        {
            // if SP1 has not reached max, increment the gauge to the
            // first special's value
            result = m_sp1Interval;
        }
        // the final result would be determined by which of these values is lesser,
        // the max gauge value would not allow otherwise
        result = Mathf.Min((m_currentGauge + result), MaxGauge) - m_currentGauge;
        return result;
    }

    ///<summary>
    //Increment the gauge if any SP is used after boost is applied
    public void AddGuageSPBoost(float _gainVal)
    {
        // Boost gain bypasses the fill factor, the tutorial scaling and ShouldCalculate.
        m_currentGauge += _gainVal;

        if (m_currentGauge > m_maxGauge)
        {
            m_currentGauge = m_maxGauge;
        }

        // Passes false as SendSP's show-gradual flag, where every other path passes true.
        CalculateSP(false);
    }

    #endregion
}

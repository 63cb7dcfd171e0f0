using UnityEngine;
using System;
using Custom.UFE;

/// <summary>
/// Holds one fighter's health and turns incoming hits into damage through a fixed chain of
/// modifiers. It also settles the loser on knockout or timeout. SetCharacterControllers, SetMyHUD
/// and m_onScreenDebug must all be set before the first hit.
/// </summary>
[System.Serializable]
public class HealthManager : MonoBehaviour
{
    #region Data
    public HealthDebug m_onScreenDebug;

    //Local variable for a getter truck to store max health value
    float m_maxHealth = 10000;
	
    //Local variable to store current health
    [SerializeField]
    float m_currentHealth = 10000;

    //Local variable to store UFE's min health value
    float m_ufeMaxHealth = 100;
    float m_ufeMinHealth;

    // Storing the reference for my and opp character controller
    CharacterController m_MyCharacterController;
    CharacterController m_OppCharacterController;
    // Storing the reference to the zombie config
    AbstractZombieConfig m_myConfig;
    AbstractZombieConfig m_oppConfig;

    // Indicates if we should consider health modifications like player attacks or AI (for FTUE)
    bool m_shouldCalculate = true;
    /// <summary>
    /// Tutorial only: 1.2 while the FTUE runs and 0.75 once it is skipped. Both apply only while
    /// m_shouldCalculate is true.
    /// </summary>
    float m_TutorialDamageMult = 1.2f;
    float m_SkipTutorialMult = 0.75f;

    /// <summary>
    /// Added once per frame and not scaled by frame time, so the regen rate follows the frame rate.
    /// </summary>
    float m_fHealthRegenFactor = 12;

    bool m_isAlive = true;

    // Storing the cut off value for when we should indicate that health is bad
    float m_goodHealthCutOff = 30;

    // Multiplier for blocking - this value should be between 0.0 and 1.0
    // this will decrease the damage done while blocking
    [SerializeField]
    float m_fblockDamageMultiplier = 0.5f;

    // variable which stores the current total additional bonus for the basic attack
    float m_basicDamageFactor = 1;
    float m_specialDamageFactor = 1;

	float m_additionalDamage;
	
	bool m_bIsBoostDamageActive;
	float m_fBoostDamageMultiplier = 1;
	
	bool m_bIsInvincibilityActive;
	float m_fInvincibilityMultiplier = 1;

	float m_spDamageFactor = 1;

    SecureData.IngameHUD m_myHUD ;
    #endregion

    #region Properties
    //Declare max health getter
    public float MaxHealth
    {
        get
        {
            return m_maxHealth;
        }
    }
	
    //Declare health getter
    public float CurrentHealth
    {
        get
        {
            return m_currentHealth;
        }
        set
        {
            m_currentHealth = value;
        }
    }

    //Declare if player is in good health
    public bool IsInGoodHealth
    {
        get
        {
            return GetGoodHealthStatus();
        }
    }

    public float PercentHealth
    {
        get
        {
            return m_currentHealth / m_maxHealth;
        }
    }

    public bool IsAlive
    {
        get
        {
            return m_isAlive;
        }
    }

    /// <summary>
    /// This variable decides if we should calculate health based on hits , 
    /// So if true , there will be an subtracting of health and modification of 
    /// UI. if false the health will not changed and ui will not be modified
    /// </summary>
    public bool ShouldCalculate
    {
        get { return m_shouldCalculate; }
        set { m_shouldCalculate = value; }
    }

    SecureData.GameManager GameMgr
    {
        get
        {
            return SecureData.GameManager.Instance;
        }
    }
    #endregion
	
	#region MonoBehaviour Functions
    /// <summary>
    /// Updated by Unity
    /// </summary>

    void Update()
    {
        // Regeneration runs only while hits are not being calculated.
        if (m_shouldCalculate == false)//If Health Should not increment by fights.
        {
            HealthReGen(m_fHealthRegenFactor);
        }
    }
    /// <summary>
    /// Health re gen.
    /// </summary>
    /// <param name="a_healthRegen">A health re gen.</param>
    void HealthReGen(float a_healthRegen)
    {
        // Capped at the base zombie health, which leaves out the armor and the Player2 multiplier
        // that are included in m_maxHealth.
        if (m_currentHealth < m_myConfig.MyZombie.Health)
        {
            m_currentHealth += a_healthRegen;
            // if the health is greater than the max health for this reason, make it the max health
            if (m_currentHealth > m_myConfig.MyZombie.Health)
            {
                m_currentHealth = m_myConfig.MyZombie.Health;
            }
            m_myHUD.CurrentHealth(m_currentHealth, true);
        }
    }
    #endregion

    #region Health Manager APIs
    public void SetUfeLimits(float a_max, float a_min)
    {
        SetUfeHealthLimit(a_max, a_min);
    }

    public void SetMyHUD(SecureData.IngameHUD a_HUD)
    {
        m_myHUD = a_HUD;
    }
	
	private void SetUfeHealthLimit(float a_max, float a_min)
    {
        m_ufeMaxHealth = a_max;
        m_ufeMinHealth = a_min;
    }
	
	public void SetCharacterControllers(CharacterController a_myCharController, CharacterController a_oppCharController)
    {
        m_MyCharacterController = a_myCharController;
        m_OppCharacterController = a_oppCharController;

        m_myConfig = m_MyCharacterController.MyZombieConfig;
        m_oppConfig = m_OppCharacterController.MyZombieConfig;
		
        // Current health starts at the full total, armor included.
        m_maxHealth = GetTotalHealth();
        m_currentHealth = m_maxHealth;

        // Player1 reacts to the double-tap QTE and Player2 to the three special-move QTEs. Each
        // result feeds SetQTEDamageFactor.
        if (m_MyCharacterController.MyPlayerType == Player.Player1)
        {
            m_MyCharacterController.LvlController.QTEMgr.RegisterCallBackForQTE(eQTEType.QTEDOUBLETAP, SetQTEDamageFactor);
        }
        else
        {
            m_MyCharacterController.LvlController.QTEMgr.RegisterCallBackForQTE(eQTEType.SP1QTE, SetQTEDamageFactor);
            m_MyCharacterController.LvlController.QTEMgr.RegisterCallBackForQTE(eQTEType.SP2QTE, SetQTEDamageFactor);
            m_MyCharacterController.LvlController.QTEMgr.RegisterCallBackForQTE(eQTEType.SP3QTE, SetQTEDamageFactor);
        }
    }

    /// <summary>
    /// Uses base health only, without armor or multiplier, so it can sit below MaxHealth.
    /// </summary>
    public void SetInitialHealth()
    {
        m_currentHealth = m_myConfig.MyZombie.Health;
    }
    #endregion

    #region Health Manager Functions
    /// <summary>
    /// Function is called by ground hit receiver or air hit receiver to reduce the
    /// amount of health.
    /// </summary>
    /// <param name="a_damage">Amount from the attack.</param>
    /// <param name="a_specialIndex">0 for SP1 and so on...</param>

    public float DamageMe(float a_damage, int a_specialIndex)
    {
        ExecuteHealthCalculations(a_damage, a_specialIndex);

        // Calling the set method using a delegate
        m_myHUD.CurrentHealth(m_currentHealth, true);
        // Returns the configured UFE max health, not the damage dealt.
        return m_ufeMaxHealth;
    }
    void ManageEvents(float a_damage)
    {
        if (m_MyCharacterController.MyPlayerType == Player.Player1)
        {
            m_MyCharacterController.LvlController.OnPlayerHit(m_currentHealth / m_maxHealth * 100);
        }

        m_MyCharacterController.MyControlScript.InGameEvtMgr.MonitorMyHealthAtSpecificValue(m_currentHealth);

        Transform l_BodyPart = m_MyCharacterController.MyControlScript.MyHitBoxes.getTransform(m_MyCharacterController.MyControlScript.MyHitBoxes.getStrokeHitBox().bodyPart);

        m_MyCharacterController.MyControlScript.InGameEvtMgr.MonitorMyDamageOnHit(a_damage,l_BodyPart, m_MyCharacterController.MyControlScript.isBlocking,m_OppCharacterController.MyControlScript.MyMoveSet.CurrentMoveState);
    }
    /// <summary>
    /// Hits are ignored during the rip-off QTE states and once the fight is won or lost. Modifiers
    /// apply in this order: the Player1 HP multiplier, class advantage, block, then the basic or
    /// special chain, then the tutorial multiplier. Health is reduced whether or not
    /// m_shouldCalculate is set.
    /// </summary>
    void ExecuteHealthCalculations(float a_damage, int a_specialIndex)
    {
        // Verifying the state and avoiding health decreasing as We are in something else
        if ((m_MyCharacterController.LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_RIP_OFF_QTE) ||
            (m_MyCharacterController.LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_RIP_OFF_QTE_FAIL) ||
            (m_MyCharacterController.LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_WIN_FIGHT) ||
            (m_MyCharacterController.LvlController.CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_LOSE_FIGHT))
        {
            return;
        }
        // Player1 takes extra damage here, while Player2 instead gets extra health in
        // GetTotalHealth.
        if (m_MyCharacterController.MyPlayerType == Player.Player1)
        {
            // multiplying the amount of health decrease for Player as he is easier to knock out now.
            a_damage *= SecureData.GameManager.Instance.CurrentFightMode.OppZombieConfigDefinition.HpMultiplier;
        }

        // rock paper scissor logic, based on your class type the other class takes more damage
        // or less damage
        SecureData.eClassAdvantageType tmpAdvantageType = Utility.IsClassAdvantage(m_myConfig.MyZombie.Type, m_oppConfig.MyZombie.Type);
        float advantageMult = SecureData.GameManager.Instance.WareHouse.ZombieMgr.GetClassAdvantageValue(m_myConfig.MyZombie.Type, tmpAdvantageType);
        // The advantage value is a percentage: 20 makes a hit 20% stronger and −30 makes it 30%
        // weaker.
        advantageMult /= 100.0f;

        a_damage += a_damage * advantageMult;
        // An advantage below −100% would make the damage negative and heal, so it is floored at 0.
        a_damage = a_damage < 0 ? 0 : a_damage;

        // if the attack is being blocked then reduce the damage
        if (m_MyCharacterController.MyControlScript.IsInBlockReaction() || m_MyCharacterController.MyControlScript.IsInBlockPose())
        {
            a_damage *= m_fblockDamageMultiplier;
        }

        float finalCalculatedDamage = 0.0f;

        // If index = -1, that the basic attack otherwise special move
        if (a_specialIndex == -1)
        {
            // For basic attacks a_damage acts as a multiplier on the opponent's damage stat, so
            // a_damage 1 with damage 50 and weapon 10 deals 60. The health-based bonus is added
            // before boost and invincibility scale it.
            a_damage *= m_basicDamageFactor;
            a_damage += GetHealthBasedDamage();
            if (m_bIsBoostDamageActive)
            {
                a_damage *= m_fBoostDamageMultiplier;
            }
            if (m_bIsInvincibilityActive)
            {
                a_damage *= m_fInvincibilityMultiplier;
            }

            finalCalculatedDamage = a_damage * GetTotalDamage();
        }
        else
        {
            // Special moves skip the health-based bonus, boost and invincibility. They use the
            // last QTE factor through GetSpecialDamage.
            a_damage *= m_specialDamageFactor;

            finalCalculatedDamage = a_damage * GetSpecialDamage(a_specialIndex);
        }

        // changing the value in TUTORIAL
        if (GameMgr.CurrentFightMode.FightType == eFightType.TUTORIAL_FIGHT)
        {
            //Damaging While FTUE Is Not Skipped
            if (!GameMgr.ISInGameFTUESkip && m_shouldCalculate)
            {
                finalCalculatedDamage *= m_TutorialDamageMult;
            }
            //Damaging When FTUE Is Skipped
            if (GameMgr.ISInGameFTUESkip && m_shouldCalculate)
            {
                finalCalculatedDamage *= m_SkipTutorialMult;
            }
        }

        // all the calculations done, decrease the health now
        m_currentHealth -= finalCalculatedDamage;

        m_onScreenDebug.m_damage = finalCalculatedDamage;

        // check if current health < 0 then Me Lose
        if (m_currentHealth <= 0)
        {
            // Health is not clamped at zero, so later hits that pass the state check call
            // HandleMyLose again.
            HandleMyLose();
        }

        // Events still fire after a knockout, with health already at or below 0.
        ManageEvents(finalCalculatedDamage);
    }
    ///<summary>
    //To get the total health to display it on ui
    public int GetTotalHealth()
    {
        int totalHealth = 0;

        totalHealth = m_myConfig.MyZombie.Health;

		
        // Player2's base health is scaled and truncated before armor is added unscaled. Base 1000,
        // multiplier 1.5 and armor 200 give 1700.
        if(m_MyCharacterController.MyPlayerType == Player.Player2)
            totalHealth = (int)(totalHealth *  SecureData.GameManager.Instance.CurrentFightMode.OppZombieConfigDefinition.HpMultiplier);
		
        if (m_myConfig.MyArmor != null)
        {
            totalHealth += m_myConfig.MyArmor.TotalValue;
        }

        return totalHealth;
    }
    /// <summary>
    /// Damage stats come from the opponent, since this manager receives the hits.
    /// </summary>
    int GetTotalDamage()
    {
        int totalDamage = 0;

        totalDamage = m_oppConfig.MyZombie.Damage;

        if (m_oppConfig.MyWeapon != null)
        {
            totalDamage += m_oppConfig.MyWeapon.TotalValue;
        }
        return (int)(totalDamage);
    }
    int GetSpecialDamage(int a_specialIndex)
    {
        int totalDamage = 0;
        // Truncated twice: TotalDamage 333.7 becomes 333, and ×1.5 gives 499.5, which is returned
        // as 499.
        totalDamage = (int)m_oppConfig.MyZombie.SpecialList[a_specialIndex].TotalDamage;
        totalDamage = (int)(totalDamage * m_spDamageFactor);
        return totalDamage;
    }


    /// <returns><c>true</c>, if good health status was gotten, <c>false</c> otherwise.</returns>
    bool GetGoodHealthStatus()
    {
        // if the health percentage is at or above the cut off value, player is not in bad shape, return true;
        if (((m_currentHealth / m_maxHealth) * 100) >= m_goodHealthCutOff)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The lower health percentage loses. On a tie Player2 always loses, whichever side calls. A
    /// higher percentage does nothing, so the call on the losing side settles the fight.
    /// </summary>
    public void GameTimerEnded()
    {
        if (PercentHealth < m_OppCharacterController.HealthMgr.PercentHealth)
        {
            if (Debug.isDebugBuild)
            Debug.Log("Game Timer Ended And " + transform.name+ " Lose");
            HandleMyLoseOnTimerEnd();
        }
        else if (PercentHealth == m_OppCharacterController.HealthMgr.PercentHealth)
        {
            if (m_MyCharacterController.MyPlayerType == Player.Player2)
            {
                HandleMyLoseOnTimerEnd();
            }
            else if (m_MyCharacterController.MyPlayerType == Player.Player1)
            {
                m_OppCharacterController.HealthMgr.HandleMyLoseOnTimerEnd();
            }
        }
    }

    /// <summary>
    /// Disables both sides' boost buttons, marks the opponent as a timer win and raises the lose
    /// event only if it has a listener.
    /// </summary>
    void HandleMyLoseOnTimerEnd()
    {
        this.m_MyCharacterController.LvlController.UIManager.HUDController.PlayerHud.DisableBoostButtons();
        this.m_MyCharacterController.LvlController.UIManager.HUDController.OpponentHud.DisableAIBoostButtons();
        m_OppCharacterController.IsTimerWin = true;
        m_isAlive = false;
        m_OppCharacterController.IWin();
        if (m_MyCharacterController.MyControlScript.InGameEvtMgr.m_MyLoseOnTimerEnd != null)
        {
            m_MyCharacterController.MyControlScript.InGameEvtMgr.m_MyLoseOnTimerEnd();
        }

    }

    /// <summary>
    /// In the tutorial a Player1 knockout never awards the win, and during the FTUE a Player2
    /// knockout does so only at the SP-fill step. Outside the tutorial a Player2 knockout goes
    /// through the fight mode instead of IWin.
    /// </summary>
    void HandleMyLose()
    {
        // only if we are not in tutorial, change animations to reflect winning and loosing.
        // for ftue, we want the idle animation to continue for the opp
        if (GameMgr.CurrentFightMode.FightType == eFightType.TUTORIAL_FIGHT)
        {
            m_isAlive = false;
            this.m_MyCharacterController.LvlController.UIManager.HUDController.PlayerHud.DisableBoostButtons();
            this.m_MyCharacterController.LvlController.UIManager.HUDController.OpponentHud.DisableAIBoostButtons();

            if (m_MyCharacterController.MyPlayerType == Player.Player2)
            {

                if (m_MyCharacterController.LvlController.GameMgr.ISInGameFTUE)
                {
                    //Custom Case Needs to be used in FTUE
                    if (m_MyCharacterController.LvlController.CurrentFTUEMgr.ISSpAttackFTUE_SPFill())
                    {
                        m_OppCharacterController.IWin();
                    }
                }
                else
                {
                    m_OppCharacterController.IWin();
                }
            }
        }
        else
        {
            m_isAlive = false;
            this.m_MyCharacterController.LvlController.UIManager.HUDController.PlayerHud.DisableBoostButtons();
            this.m_MyCharacterController.LvlController.UIManager.HUDController.OpponentHud.DisableAIBoostButtons();

            if (m_MyCharacterController.MyPlayerType == Player.Player2)
            {
                m_OppCharacterController.LvlController.CurrentInGameFightMode.Player2HealthZero_FightMode();
            }
            else if (m_MyCharacterController.MyPlayerType == Player.Player1)
            {
                m_OppCharacterController.IWin();
            }
        }
    }

    /// <summary>
    /// _damageFactor is a percentage: 120 gives 1.2, and values outside 50–150 are clamped, so 200
    /// gives 1.5 and 30 gives 0.5. The factor stays in force for every special hit until the next
    /// QTE result.
    /// </summary>
    public void SetQTEDamageFactor(int _damageFactor)
    {
        if (m_MyCharacterController.MyPlayerType == Player.Player1)
        {
            // this means the player was attacked during his button tap or circle fill, show him the on screen message
            if ((_damageFactor != 100))
            {
                // For Player1, any result other than exactly 100 shows the blocked text, and 100
                // shows missed with a taunt.
                m_MyCharacterController.LvlController.UIManager.HUDController.InGameTextHandler.ShowBlocked();
            }
            else
            {
                m_MyCharacterController.LvlController.UIManager.HUDController.InGameTextHandler.ShowMissed();
                m_MyCharacterController.LvlController.VoiceOverHandler.FireVo(eVOType.HURTTAUNT);
            }
        }
        m_spDamageFactor = _damageFactor * 0.01f;
        // clamp the spDamageFactor
        m_spDamageFactor = Mathf.Clamp(m_spDamageFactor, 0.5f, 1.5f);

        // depending on the move we are in reaction to, decrease the energy
        if (m_MyCharacterController.MyControlScript.IsInSpecialMove1Reaction())
        {
            // Spends the attacker's gauge for the special this fighter is reacting to. With no
            // special reaction, nothing is spent.
            m_OppCharacterController.GaugeMgr.ConsumeGaugeForSP(0);
        }
        else if (m_MyCharacterController.MyControlScript.IsInSpecialMove2Reaction())
        {
            m_OppCharacterController.GaugeMgr.ConsumeGaugeForSP(1);
        }
        else if (m_MyCharacterController.MyControlScript.IsInSpecialMove3Reaction())
        {
            m_OppCharacterController.GaugeMgr.ConsumeGaugeForSP(2);
        }

        // 1.45 counts as a maximum result, which after the clamp means a percentage of 145 or
        // more.
        if (m_spDamageFactor >= 1.45f)
        {
            if (m_MyCharacterController.MyControlScript.IsInSpecialMove1Reaction())
            {
                m_MyCharacterController.MyControlScript.InGameEvtMgr.MonitorMySpDamageMAXInReaction(CharacterController.eSpecialMoves.SP1);
            }
            else if (m_MyCharacterController.MyControlScript.IsInSpecialMove2Reaction())
            {
                m_MyCharacterController.MyControlScript.InGameEvtMgr.MonitorMySpDamageMAXInReaction(CharacterController.eSpecialMoves.SP2);
            }
            else if (m_MyCharacterController.MyControlScript.IsInSpecialMove3Reaction())
            {
                m_MyCharacterController.MyControlScript.InGameEvtMgr.MonitorMySpDamageMAXInReaction(CharacterController.eSpecialMoves.SP3);
            }
        }
    }

    void HandleTimerEnd()
    {
        m_MyCharacterController.MyControlScript.EndGame();
    }

    /// <param name="_value">Value.</param>
    /// <param name="_type">Type.</param>
    public void ChangeBasicDamageFactor(float _value, ePassiveType _type = ePassiveType.NONE)
    {
        if (_type != ePassiveType.NONE)
        {
            _value = ApplyImmunity(_value, _type);
        }
        // Additive and cumulative from a base of 1: +0.2 then +0.3 gives 1.5.
        m_basicDamageFactor += _value;
    }
    /// <param name="_value">Value.</param>
    /// <param name="_type">Type.</param>
    public void ChangeSpecialDamageFactor(float _value, ePassiveType _type = ePassiveType.NONE)
    {
        if (_type != ePassiveType.NONE)
        {
            _value = ApplyImmunity(_value, _type);
        }
        // Accumulates the same way as the basic factor.
        m_specialDamageFactor += _value;
    }

    /// <param name="_factor">Factor.</param>
    /// <param name="_type">Type.</param>
    public void DepleteHealth(float _factor, ePassiveType _type = ePassiveType.NONE)
    {
        if (_type != ePassiveType.NONE)
        {
            _factor = ApplyImmunity(_factor, _type);
        }
        // Removes a fraction of current health, so factor 0.1 at 800 removes 80. No lose check
        // runs here.
        float healthToSubstract = m_currentHealth * _factor;

        m_currentHealth -= healthToSubstract;
        if (m_MyCharacterController.MyControlScript.InGameEvtMgr != null)
        {
            m_MyCharacterController.MyControlScript.InGameEvtMgr.MonitorMyHealthDepletion(healthToSubstract);
        }
        m_myHUD.CurrentHealth(m_currentHealth, true);
    }
    /// <param name="_damage">Damage.</param>
    /// <param name="_type">Type.</param>
    public void ChangeAdditionalDamage(float _damage, ePassiveType _type = ePassiveType.NONE)
    {
        if (_type != ePassiveType.NONE)
        {
            _damage = ApplyImmunity(_damage, _type);
        }
        // Accumulates. GetHealthBasedDamage reads it as a fraction of this fighter's current
        // health.
        m_additionalDamage += _damage;
    }
    public float ApplyImmunity(float _value, ePassiveType _type)
    {
        float returnValue = _value;
        // When several entries match, the last one wins, each applied to the raw value.
        for (int index = 0; index < m_myConfig.MyZombie.ImmuneList.Count; index++)
        {
            if (_type == m_myConfig.MyZombie.ImmuneList[index].PassiveType)
            {
                returnValue = m_myConfig.MyZombie.ImmuneList[index].ApplyImmunityEffect(_value);
            }
        }

        return returnValue;
    }
    float GetHealthBasedDamage()
    {
        // With 2000 health and 0.05, this adds 100 before the boost and invincibility multipliers.
        return (m_currentHealth * m_additionalDamage);
    }
    
    public void SetBoostDamageOn(bool a_bBoostDamageActive, float a_fDamageMult)
    {
        m_bIsBoostDamageActive = a_bBoostDamageActive;
        m_fBoostDamageMultiplier = a_fDamageMult;
    }

    public void SetInvincibilityOn(bool a_bInvincibilityActive, float a_fInvincibilityMult)
    {
        this.m_bIsInvincibilityActive = a_bInvincibilityActive;
        m_fInvincibilityMultiplier = a_fInvincibilityMult;
    }
    /// <summary>
    /// Function to keep track of player health if he hits boost button during the battle
    /// </summary>
    public void IncrementMyHealthByBoost(float _boostVal)
    {
        // Adds only while below max and then clamps, so a boost never lifts health above
        // MaxHealth. It passes false to the HUD, where hits pass true.
        if (m_currentHealth < m_maxHealth)
        {
            m_currentHealth += _boostVal;
        }
        if (m_currentHealth >= m_maxHealth)
        {
            m_currentHealth = m_maxHealth;
        }
        m_myHUD.CurrentHealth(m_currentHealth, false);
    }
  
	#endregion
}

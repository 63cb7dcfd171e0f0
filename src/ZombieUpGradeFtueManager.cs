/*
 * Hosts the zombie upgrade tutorial phases and the currency grants they need. Start restores the
 * saved phase index and FTUE stage through OnReset, then activates that phase. It also gives the
 * silver for the upgrades unless the saved flag shows it was already given. When a phase ends, the
 * index is advanced, saved to the FTUE preference data and activated, so a restart resumes at that
 * phase. The phase class calls back in for gold, for the HUD back and next pointers, and for the
 * check on the first special move.
 */
using UnityEngine;

[AddComponentMenu("FTUE/Components/Menu/ZombieUpGrade Manager")]
public class ZombieUpGradeFtueManager : FtueManagerBase
{
	 [SerializeField]
    private ZombieStatsScreenToggleController m_ToggleControl;
    
    [SerializeField]
    private ZombieStoreFtue m_zombieStoreFtue;

    [SerializeField]
    private TweenTransform m_giveCoinEffect;

    /// <summary>
    /// Read by AddCurrency and by the RATING step. When true, the special move's cost is left out
    /// of the silver grant and RATING ends the phase.
    /// </summary>
    [HideInInspector]
    public bool m_isSelfUpgrade = false;
    
    public void PhaseStart()
    {
        gameObject.SetActive(true);
    }
    
    protected override void Start ()
	{
		OnReset();
		
		SetPhaseToCurrent();
        // The flag checked here is set by AddCurrency, so the grant is not repeated.
        if (!SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieUpgradeCurrency)
            AddCurrency();
	}
	
	private void OnEnable ()
	{
	}
	
	private void OnDisable ()
	{
	}
	
	protected override void Update ()
	{
	}
	
    protected override void OnDestroy()
	{
		base.OnDestroy();
	}
    
    
    #region NextPhase Start on finish of prev
    
	public override void NextPhase()
	{
        base.NextPhase();
    }
    
    /// <summary>
    /// The advanced index is saved before it is activated, so a restart picks up the new phase.
    /// </summary>
    public override void OnCurrentPhaseEnd()
    {
        //advance phase
        NextPhase();
        SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.ZombieUpgradePhase = m_currentPhase;
        SetPhaseToCurrent();
    }
    
    public override void SetPhaseToCurrent()
    {
        base.SetPhaseToCurrent();
    }

    #endregion
    
    
    #region On Reset
    public override void OnReset()
	{
		base.OnReset();
		
        SecureData.GameManager.Instance.MyFtueManager.CurrentStage = SecureData.eFtuePhases.FTUE_ZOMBIE_UPGRADE;
		// Restores the phase index that OnCurrentPhaseEnd saved.
		m_currentPhase = SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.ZombieUpgradePhase;
        
    }
    #endregion
	
    
    #region Animation callbacks
    
    public override void MyAnimationStarted(Custom.UFE.eAnimationMovesState _AnimState)
    {
    }

    public override void MyActionMoveCompleted(Custom.UFE.eAnimationMovesState _AnimState)
    {
    }
    #endregion Animation callbacks
    public void OnBackCalltoAction(bool _flag)
    {
        m_zombieStoreFtue.OnHudBackButtonEnabled(_flag);
    }
    
    public void OnNextCalltoAction(bool _flag)
    {
        m_zombieStoreFtue.OnNextCalltoAction(_flag);
    }

    /// <summary>
    /// Returns true unless the first special's current upgrade has a free cost. The selected zombie
    /// must have at least one special, or the index throws.
    /// </summary>
    public bool IsSpUpgraded()
    {
        bool _flag = true;
        SpecialMoveUpgrade _tempSpMoveUpgrade = SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.SpecialList[0].CurrentUpgrade;
        if (_tempSpMoveUpgrade.Cost.GetFreeStatus())
        {
            _flag = false;
        }
        
        Debug.Log("------------------------------------------------------ " + _flag);
        return _flag;
    }

    /// <summary>
    /// Sets the saved flag before granting. The amount is the next health upgrade's silver cost,
    /// plus the first special's next upgrade silver cost when that special is not upgraded and
    /// m_isSelfUpgrade is false. With costs of 100 and 250, the player receives 350. The casts to
    /// int drop any fraction.
    /// </summary>
    public void AddCurrency()
    {
        SecureData.GameManager.Instance.MyFtueManager.FtuePrefData.SetGetZombieUpgradeCurrency = true;
        m_zombieStoreFtue.MenuFTUEManagerRef.MenuUIControllerRef.TopBarController.PlayCurrencyGainVFX(SecureData.eCurrencyType.CURRENCY_SILVER_COINS);
        int _amount = (int) SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.NextHealthUpgrade.Cost.SilverCoins;
        if (!m_isSelfUpgrade && !IsSpUpgraded())
        {
            _amount += (int)SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.SpecialList[0].GetNextUpgrade(SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.SpecialList[0].CurrentUpgrade.Key).Cost.SilverCoins;           
        }
        SecureData.GameManager.Instance.PlayerProfile.Currency.AddCurrency(SecureData.eCurrencyType.CURRENCY_SILVER_COINS, _amount);

        if (null != m_giveCoinEffect)
        {
            m_giveCoinEffect.gameObject.SetActive(true);
            m_giveCoinEffect.PlayForward();
        }
    }
    public void AddGoldCurrency()
    {
        // The gold equals the next health upgrade's delivery timer gold cost; with a cost of 5,
        // the player receives 5 gold. Unlike AddCurrency, no saved flag is set.
        int _amount = (int)SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.NextHealthUpgrade.DeliveryTimerCost.GoldCoins;

        m_zombieStoreFtue.MenuFTUEManagerRef.MenuUIControllerRef.TopBarController.PlayCurrencyGainVFX(SecureData.eCurrencyType.CURRENCY_GOLD_COINS);
        SecureData.GameManager.Instance.PlayerProfile.Currency.AddCurrency(SecureData.eCurrencyType.CURRENCY_GOLD_COINS, _amount);
        if (null != m_giveCoinEffect)
        {
            m_giveCoinEffect.gameObject.SetActive(true);
            m_giveCoinEffect.PlayForward();
        }
    }

    /// <summary>
    /// Hides the coin effect shown by the two grant methods.
    /// </summary>
    public void OnAnimOver()
    {
        if (null != m_giveCoinEffect)
        {
            m_giveCoinEffect.gameObject.SetActive(false);
        }
    }
}

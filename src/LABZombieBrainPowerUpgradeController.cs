using SecureData;
using UnityEngine;

/// <summary>
/// The brain power (energy) bar of the zombie stats screen and, once the bar is tapped, the panel
/// below it: the refill price while slots are empty, else the price of the next brain power level,
/// or the wrangler level that level needs, or nothing when the last level is reached.
/// </summary>
public class LABZombieBrainPowerUpgradeController : LabZombieUpgradePanel
{
	#region Members

	[SerializeField]
	private ZombieBattleUSeUpgradeController m_brainPowerBar;
	[SerializeField]
	private GameObject m_buttonObj;

	private PlayerProfile Profile
	{
		get { return GameManager.Instance.PlayerProfile; }
	}

	#endregion

	#region Methods

	void Start()
	{
		UIEventListener.Get(m_buttonObj).onClick = OnClicked;
	}

	/// <summary>
	/// Draws the player's brain power, redrawn on each refill until ResetUpgradePanelOnLeaving,
	/// and hides the panel.
	/// </summary>
	public override void SetPanel(eStoreItemState a_state, LabZombieStatsController a_statsController, MyDelegates.DelegateVoid a_onUpgradeSelected)
	{
		base.SetPanel(a_state, a_statsController, a_onUpgradeSelected);
		m_brainPowerBar.Initialise(MyZombie);
	}

	public override void ResetUpgradePanelOnLeaving()
	{
		m_brainPowerBar.RemoveCallback();
		base.ResetUpgradePanelOnLeaving();
	}

	/// <summary>
	/// The bar's tap.
	/// </summary>
	public void OnClicked(GameObject a_obj)
	{
		SelectPanel();
	}

	/// <summary>
	/// The panel's button: refills the empty slots, or buys the next level, which fills them all.
	/// </summary>
	public void OnBuyClicked()
	{
		bool l_isDone = Manager.TotalBattleUseEmptyForZombie > 0 ? Manager.RechargeBrainPower() : Manager.BuyZombieBrainPower();
		if (l_isDone)
		{
			OnUpgradeDone();
		}
	}

	/// <summary>
	/// "Upgrade all": pays, level after level, each brain power level the player's level allows at
	/// its own price, stopping at the first one the player cannot pay; then refills what is still
	/// empty.
	/// </summary>
	public void UpgradeFullEnergy()
	{
		BattleUseBase l_next = Profile.GetNextBrainPower(Profile.CurrentBrainPowerKey);
		while (l_next != null && !l_next.IsLocked)
		{
			eCurrencyType l_type = m_buyBtn.CheckCurrencyType(l_next.Cost);
			if (!Manager.PlayerCurrency.ExecutePurchase(l_type, l_next.Cost))
			{
				Manager.CreateInsufficientCoinsPopup(l_type);
				OnUpgradeDone();
				return;
			}
			Manager.BuyZombieBrainPower(true);
			l_next = Profile.GetNextBrainPower(Profile.CurrentBrainPowerKey);
		}

		if (Manager.TotalBattleUseEmptyForZombie > 0)
		{
			Manager.RechargeBrainPower();
		}
		OnUpgradeDone();
	}

	private void OnUpgradeDone()
	{
		m_brainPowerBar.SetProgressBar();
		if (m_isSelected)
		{
			SetUpgradeEventPanel();
		}
		m_statsController.UpdateZombieStats();
	}

	protected override void SetUpgradeEventPanel()
	{
		BattleUseBase l_next = Profile.GetNextBrainPower(Profile.CurrentBrainPowerKey);
		if (Manager.TotalBattleUseEmptyForZombie > 0)
		{
			SetBottomPanel(UpdateStates.UpdatePossible);
			m_buyBtn.SetPrice(Profile.CurrentBrainPower.RefilTimerCost);
		}
		else if (l_next == null)
		{
			SetBottomPanel(UpdateStates.UpdateFull);
		}
		else if (l_next.IsLocked)
		{
			ShowWranglerLock(l_next.WranglerLevelReq);
		}
		else
		{
			SetBottomPanel(UpdateStates.UpdatePossible);
			m_buyBtn.SetPrice(l_next.Cost);
		}
	}

	#endregion
}

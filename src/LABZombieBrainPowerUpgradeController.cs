using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// The brain power (energy) bar of the zombie stats screen and, once the bar is tapped, the panel
/// below it: the refill price while slots are empty, else the price of the next brain power level,
/// or the wrangler level that level needs, or nothing when the last level is reached.
/// </summary>
public class LABZombieBrainPowerUpgradeController : MonoBehaviour
{
	#region Members

	[SerializeField]
	private ZombieBattleUSeUpgradeController m_brainPowerBar;
	[SerializeField]
	private GameObject m_buttonObj;
	[SerializeField]
	private GameObject m_upgradeEventRoot;
	[SerializeField]
	private UIBuyBtnHandler m_buyBtn;
	[SerializeField]
	private GameObject m_lockUpgradeRoot;
	[SerializeField]
	private UILabel m_labUpgradeLockMsg;
	[SerializeField]
	private GameObject m_upgradeFull;

	private LabZombieStatsController m_statsController;
	private MyDelegates.DelegateVoid m_onUpgradeSelected;
	private bool m_isOwned;
	private bool m_isSelected;

	private LabManager Manager
	{
		get { return m_statsController.LabController.LabManager; }
	}

	private PlayerProfile Profile
	{
		get { return GameManager.Instance.PlayerProfile; }
	}

	#endregion

	#region Mono_Methods

	void Start()
	{
		UIEventListener.Get(m_buttonObj).onClick = OnClicked;
	}

	void OnDestroy()
	{
		m_onUpgradeSelected = null;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Call before any other method: draws the player's brain power, redrawn on each refill until
	/// ResetUpgradePanelOnLeaving, and hides the panel. Upgrades are offered only for an owned
	/// zombie.
	/// </summary>
	public void SetPanel(eStoreItemState a_state, LabZombieStatsController a_statsController, MyDelegates.DelegateVoid a_onUpgradeSelected)
	{
		m_statsController = a_statsController;
		m_onUpgradeSelected = a_onUpgradeSelected;
		m_isOwned = a_state == eStoreItemState.Equiped || a_state == eStoreItemState.OwnedCompatible || a_state == eStoreItemState.OwnedNonCompatible;

		m_brainPowerBar.Initialise(Manager.SelectedZombieConfigOnScreen.MyZombie);
		DeselectPanel();
	}

	public void ResetUpgradePanelOnLeaving()
	{
		m_brainPowerBar.RemoveCallback();
		DeselectPanel();
	}

	/// <summary>
	/// Hides the panel; the stats screen calls it when another bar is tapped.
	/// </summary>
	public void DeselectPanel()
	{
		m_isSelected = false;
		m_upgradeEventRoot.SetActive(false);
		m_lockUpgradeRoot.SetActive(false);
		m_upgradeFull.SetActive(false);
	}

	/// <summary>
	/// The bar's tap: the other panels close and this one opens.
	/// </summary>
	public void OnClicked(GameObject a_obj)
	{
		if (!m_isOwned)
		{
			return;
		}

		if (m_onUpgradeSelected != null)
		{
			m_onUpgradeSelected();
		}
		m_isSelected = true;
		SetUpgradeEventPanel();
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

	private void SetUpgradeEventPanel()
	{
		BattleUseBase l_next = Profile.GetNextBrainPower(Profile.CurrentBrainPowerKey);
		UpdateStates l_state = UpdateStates.UpdatePossible;
		if (Manager.TotalBattleUseEmptyForZombie > 0)
		{
			m_buyBtn.SetPrice(Profile.CurrentBrainPower.RefilTimerCost);
		}
		else if (l_next == null)
		{
			l_state = UpdateStates.UpdateFull;
		}
		else if (l_next.IsLocked)
		{
			l_state = UpdateStates.Lock_Msg;
			m_labUpgradeLockMsg.text = string.Format(ScriptLocalization.Get("KEY_UPGRADE_LOCK_MSG"), l_next.WranglerLevelReq);
		}
		else
		{
			m_buyBtn.SetPrice(l_next.Cost);
		}

		m_upgradeEventRoot.SetActive(l_state == UpdateStates.UpdatePossible);
		m_lockUpgradeRoot.SetActive(l_state == UpdateStates.Lock_Msg);
		m_upgradeFull.SetActive(l_state == UpdateStates.UpdateFull);
	}

	#endregion
}

using System;
using SecureData;
using UnityEngine;

/// <summary>
/// The health bar of the zombie stats screen and, once the bar is tapped, the panel below it: the
/// next health level's price, or its delivery timer and rush price once bought, or the wrangler
/// level it needs, or nothing when the last level is reached.
/// </summary>
public class LabZombieHealthUpgradeController : LabZombieUpgradePanel
{
	#region Members

	[SerializeField]
	private UpgradeBarStructure m_healthBar;
	[SerializeField]
	private GameObject m_buttonObj;
	[SerializeField]
	private UILabel m_labDeliveryTimer;

	private Action m_zombieFtueHealthUpGrade;

	/// <summary>
	/// Raised with the zombie's key when a health level is bought and when one is delivered.
	/// </summary>
	public event Action<string> HealthUpGrade;

	/// <summary>
	/// Called when a health level is bought during the zombie store tutorial.
	/// </summary>
	public Action ZombieFtueHealthUpGrade
	{
		set { m_zombieFtueHealthUpGrade = value; }
	}

	#endregion

	#region Mono_Methods

	void Start()
	{
		UIEventListener.Get(m_buttonObj).onClick = OnClicked;
	}

	/// <summary>
	/// Counts the delivery down, with its rush price, while the panel shows a bought level.
	/// </summary>
	void Update()
	{
		if (m_isSelected && MyZombie.NextHealthUpgrade != null && MyZombie.NextHealthUpgrade.IsPurchased)
		{
			SetUpgradeEventPanel();
		}
	}

	#endregion

	#region Methods

	/// <summary>
	/// Draws the bar of the zombie on screen and hides the panel. An owned zombie's deliveries
	/// redraw the screen until ResetUpgradePanelOnLeaving.
	/// </summary>
	public override void SetPanel(eStoreItemState a_state, LabZombieStatsController a_statsController, MyDelegates.DelegateVoid a_onUpgradeSelected)
	{
		base.SetPanel(a_state, a_statsController, a_onUpgradeSelected);
		SetHealthBar();
		if (m_isOwned)
		{
			MyZombie.UpgradeDeliveredCallback = OnUpgradeDone;
		}
	}

	public override void ResetUpgradePanelOnLeaving()
	{
		if (m_isOwned)
		{
			MyZombie.UpgradeDeliveredCallback = null;
		}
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
	/// The panel's button: buys the next level in its price's currency (gold delivers at once,
	/// silver after the delivery timer), or rushes a bought level for the rest of its delivery
	/// price.
	/// </summary>
	public void OnBuyClicked()
	{
		UpgradeBase l_next = MyZombie.NextHealthUpgrade;
		bool l_isDone;
		if (l_next.IsPurchased)
		{
			l_isDone = Manager.DeliverZombieUpgrade(l_next);
		}
		else
		{
			l_isDone = Manager.UpdateZombieHealth(m_buyBtn.CheckCurrencyType(l_next.Cost));
			if (l_isDone && m_zombieFtueHealthUpGrade != null)
			{
				m_zombieFtueHealthUpGrade();
			}
		}

		if (l_isDone)
		{
			OnUpgradeDone(MyZombie.Key);
		}
	}

	/// <summary>
	/// "Upgrade all": pays, level after level, each health level the player's level allows at its
	/// own price and has it delivered at once; a level waiting for delivery is rushed. Stops at the
	/// first one the player cannot pay (the insufficient currency popup opens).
	/// </summary>
	public void UpgradeFullHealth()
	{
		UpgradeBase l_next = MyZombie.NextHealthUpgrade;
		while (l_next != null && !l_next.IsLocked)
		{
			if (l_next.IsPurchased)
			{
				if (!Manager.DeliverZombieUpgrade(l_next))
				{
					break;
				}
			}
			else
			{
				eCurrencyType l_type = m_buyBtn.CheckCurrencyType(l_next.Cost);
				if (!Manager.PlayerCurrency.ExecutePurchase(l_type, l_next.Cost))
				{
					Manager.CreateInsufficientCoinsPopup(l_type);
					break;
				}
				Manager.UpdateZombieHealth(eCurrencyType.CURRENCY_GOLD_COINS, true);
			}
			l_next = MyZombie.NextHealthUpgrade;
		}
		OnUpgradeDone(MyZombie.Key);
	}

	/// <summary>
	/// Redraws the bar, the open panel and the zombie's level, and tells the listeners.
	/// </summary>
	private void OnUpgradeDone(string a_zombieKey)
	{
		SetHealthBar();
		if (m_isSelected)
		{
			SetUpgradeEventPanel();
		}
		m_statsController.UpdateZombieStats();

		if (HealthUpGrade != null)
		{
			HealthUpGrade(a_zombieKey);
		}
	}

	private void SetHealthBar()
	{
		UpgradeBase l_next = MyZombie.NextHealthUpgrade;
		m_healthBar.SetProgressBar(GameManager.Instance.MenuConfigObj.MaxHealthProgressBarValue, MyZombie.Health, MyZombie.MaxHealthUpgradeValue,
		                           l_next != null ? MyZombie.BaseHealth + l_next.Boost : 0);
	}

	protected override void SetUpgradeEventPanel()
	{
		UpgradeBase l_next = MyZombie.NextHealthUpgrade;
		if (l_next == null)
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
			m_labDeliveryTimer.gameObject.SetActive(l_next.IsPurchased);
			m_labDeliveryTimer.text = TimeSpan.FromSeconds(Math.Ceiling(l_next.DeliveryTimeRemaining)).ToString(@"mm\:ss");
			m_buyBtn.SetPrice(l_next.IsPurchased ? Manager.GetRemainingCost(l_next) : l_next.Cost);
		}
	}

	#endregion
}

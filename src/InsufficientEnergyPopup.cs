/*
 * Popup for low brain power for a zombie. InitialisePopup stores the buy, recharge, free-refill
 * and close callbacks, sets up the brain power controller, and subscribes OnPoupClose to OnClosed.
 * Each action button runs its callback, refreshes the progress bar, and half a second later closes
 * only if the filled slots equal the slot capacity. On close, the action callbacks are cleared,
 * the controller's callback is removed, and the close callback runs once before it is
 * unsubscribed.
 */
using UnityEngine;
using SecureData;

public class InsufficientEnergyPopup : RG.POPUP.PopUp 
{
	[SerializeField]
	private ZombieBattleUSeUpgradeController m_zombieBrainPowerController;

	private Zombie m_zombie;
	private MyDelegates.DelegateVoid m_onBuy;
	private MyDelegates.DelegateVoid m_onRecharge;
	private MyDelegates.DelegateVoid m_onFreeRefill;
	private MyDelegates.DelegateVoid m_onPopupClose;

	public override void Start()
	{
		// Replaced by InitialisePopup's zombie when that method runs after Start.
		m_zombie = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
		base.Start ();
	}

	/// <summary>
	/// Clears only the action callbacks; the close callback stays for OnPoupClose.
	/// </summary>
	void OnDisable()
	{
		m_onBuy = null;
		m_onFreeRefill = null;
		m_onRecharge = null;
	}

	public void InitialisePopup(Zombie a_zombie, MyDelegates.DelegateVoid a_onBuy, MyDelegates.DelegateVoid a_onRecharge, MyDelegates.DelegateVoid a_onFreeRefill, MyDelegates.DelegateVoid a_onPopupClosed)
	{
		m_zombie = a_zombie;
		m_onBuy = a_onBuy;
		m_onRecharge = a_onRecharge;
		m_onFreeRefill = a_onFreeRefill;
		m_onPopupClose = a_onPopupClosed;

		this.OnClosed += OnPoupClose;

		m_zombieBrainPowerController.Initialise (m_zombie);
	}

	public void OnBuyClick()
	{
		if(m_onBuy != null)
		{
			m_onBuy.Invoke();
		}
		m_zombieBrainPowerController.SetProgressBar ();
		// The check runs 0.5 s later; if the slots are still not full, the popup stays open.
		Invoke ("CloseIfEnergyRecharged", 0.5f);
	}

	public void OnFreeRefillClick()
	{
		if(m_onFreeRefill != null)
		{
			m_onFreeRefill.Invoke();
		}
		m_zombieBrainPowerController.SetProgressBar ();
		Invoke ("CloseIfEnergyRecharged", 0.5f);
	}

	public void OnRechargeClick()
	{
		if(m_onRecharge != null)
		{
			m_onRecharge.Invoke();
		}
		m_zombieBrainPowerController.SetProgressBar ();
		Invoke ("CloseIfEnergyRecharged", 0.5f);
	}


	private void OnPoupClose()
	{
		m_onBuy = null;
		m_onRecharge = null;
		m_onFreeRefill = null;
		m_zombieBrainPowerController.RemoveCallback ();

		if(m_onPopupClose != null)
		{
			m_onPopupClose.Invoke ();
		}
		// Unsubscribing and nulling make this handler and the close callback run at most once.
		this.OnClosed -= OnPoupClose;
		m_onPopupClose = null;
	}

	private void CloseIfEnergyRecharged()
	{
		// Closes only at an exact match between filled slots and capacity.
		if(SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots == SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot)
		{
			Close ();
		}
	}
}

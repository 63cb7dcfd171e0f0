/*
 * Popup for managing brain power that shows filled slots against capacity and the gold refill
 * cost, with a paid recharge button and a free refill button. Start wires both buttons through
 * UIEventListener, and InitialisePopup sets the localized header, stores the callbacks, draws the
 * progress and cost, and subscribes the close handler. Both refill paths refresh the bar and close
 * after half a second. The free path does so only when the internet check passes, and otherwise
 * opens a warning popup.
 */
using UnityEngine;
using SecureData;
using I2.Loc;
using RG.POPUP;

public class ManageEnergyPopup : RG.POPUP.PopUp 
{
	[SerializeField]
	private UILabel m_header;
	[SerializeField]
	private GameObject m_refillButton;
	[SerializeField]
	private GameObject m_free;
	[SerializeField]
	private UIProgressBar m_bar;
	[SerializeField]
	private UILabel m_energyLabel;
	[SerializeField]
	private UILabel m_refilleLabel;

	private Zombie m_zombie;
	private MyDelegates.DelegateVoid m_onRecharge;
	private MyDelegates.DelegateVoid m_onFreeRefill;
	private MyDelegates.DelegateVoid m_onPopupClose;

	public override void Start()
	{
		m_zombie = GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig.MyZombie;
		// Wiring is in Start, so the buttons do nothing until the popup has started.
		UIEventListener.Get (m_refillButton).onClick = OnRechargeClick;
		UIEventListener.Get (m_free).onClick = OnFreeRefillClick;
		base.Start ();

	}

	void OnDisable()
	{
		m_onFreeRefill = null;
		m_onRecharge = null;
	}

	public void InitialisePopup( MyDelegates.DelegateVoid a_onRecharge, MyDelegates.DelegateVoid a_onFreeRefill, MyDelegates.DelegateVoid a_onPopupClosed,string a_header)
	{
		m_header.text = ScriptLocalization.Get(a_header);
		m_onRecharge = a_onRecharge;
		m_onFreeRefill = a_onFreeRefill;
		m_onPopupClose = a_onPopupClosed;
		setProgess ();
		SetRefillCost ();
		this.OnClosed += OnPoupClose;
	}

	void SetRefillCost ()
	{
		// Only the gold amount of the refill cost is displayed.
		m_refilleLabel.text  = GameManager.Instance.PlayerProfile.CurrentBrainPower.RefilTimerCost.GoldCoins.ToString ();
	}

	void OnRechargeClick(GameObject _obj)
	{
		if(m_onRecharge != null)
		{
			m_onRecharge.Invoke();
		}
		setProgess();
		Invoke ("Close", 0.5f);
	}

	 public void  OnFreeRefillClick(GameObject _obj)
	{
		// The free-refill callback runs before the connection check, so it fires even when the
		// device is offline.
		if(m_onFreeRefill != null)
		{
			m_onFreeRefill.Invoke();

		}
		if (Utility.CheckInternetConnection ()) 
		{
			FuseBoxxManager.Instance.OnShowAdd("YOUR_AD_ZONE_ID", true);
			setProgess();
			Invoke ("Close", 0.5f);
		} 
		else
		{
						// The popup manager is located by its scene object name.
						PopUpManager popUpMger = GameObject.Find ("PopUpManager").GetComponent<PopUpManager> ();
			if(popUpMger != null)
			{
				// Created as a one-button message with the localized warning title and internet
				// message.
				PopUpMessageOneBtn popUp = (PopUpMessageOneBtn)popUpMger.CreatePop ("PopUpMessageOneBtn", ePopupType.BYUSER, true);
				popUp.SetTitle = ScriptLocalization.Get ("KEY_WARNING");
				popUp.SetMessage = ScriptLocalization.Get ("KEY_INTERNET_MSG");
			}
		}
	}

	private void OnPoupClose()
	{
		m_onRecharge = null;
		m_onFreeRefill = null;

		if(m_onPopupClose != null)
		{
			m_onPopupClose.Invoke ();
		}
		this.OnClosed -= OnPoupClose;
		m_onPopupClose = null;
	}

	private void CloseIfEnergyRecharged()
	{
		if(SecureData.GameManager.Instance.PlayerProfile.BrainPowerFilledSlots == SecureData.GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot)
		{
			Close ();
		}
	}

	private void setProgess () 
	{
		// At full capacity the refill button's collider is turned off, with an off/on cycle of the
		// UIButton so it picks up the change.
		if(	GameManager.Instance.PlayerProfile.BrainPowerFilledSlots >= GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot)
		{
			BoxCollider box = m_refillButton.GetComponent<BoxCollider>();
			box.enabled = false;
			UIButton buttons = m_refillButton.GetComponent<UIButton>();
			buttons.enabled = false;
			buttons.enabled = true;
		}
		
		// Fill ratio of filled slots to capacity: 3 of 5 gives 0.6 and the label "3/5".
		m_bar.value = (float)GameManager.Instance.PlayerProfile.BrainPowerFilledSlots/(float)GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot;
		m_energyLabel.text = GameManager.Instance.PlayerProfile.BrainPowerFilledSlots+"/"+GameManager.Instance.PlayerProfile.CurrentBrainPower.BattleUseSlot;
	}

}

/*
 * Drives the battle-use panel on the lab equipment stats screen. It draws the slot progress meter,
 * then shows a recharge button, a lock message or nothing, depending on empty battle slots and
 * whether a next level exists. SetPanel must run first: it stores the manager and stats controller
 * that the other methods read, and it hooks the refill-timer and level-up callbacks, which
 * ResetUpgradePanelOnLeaving removes again. A click on the meter marks the panel as selected, and
 * later refill or level-up events then redraw the bottom panel as well as the meter.
 */
using I2.Loc;
using SecureData;
using UnityEngine;
using System;

public class LabEquipmentBattleUseUpgradeController : MonoBehaviour
{
	#region Memebers

	[SerializeField]
	private Color m_borderHightLightColor;
	[SerializeField]
	private Color m_borderNormalColor;
	[SerializeField]
	private BattleUseStructure m_upgradeBarStructure;
	[SerializeField]
	private GameObject m_energyEventRoot;
	[SerializeField]
	private UIBuyBtnHandler m_rechargeBtnEnergy;
	[SerializeField]
	private TabController m_tabController;
	public UISprite m_durabilityIcon;
	[SerializeField]
	private GameObject m_lockUpgradeRoot;
	[SerializeField]
	private UILabel m_labUpgradeLockMsg;
	[SerializeField]
	private UILabel m_labLockMsgOnBtn;
	[SerializeField]
	private GameObject m_upgradeFull;
	[SerializeField]
	private GameObject m_bg;

	private LabManager m_manager;
	private LabManagerController m_uiCOntroller = null;
	private BattleUseBase m_currentUpgrade;
	private LabEquipmentStatsScreenController m_statsScreenController;
	private eStoreItemState m_equipStoreState;
	private MyDelegates.DelegateVoid m_onUpgradeSelected;
	/// <summary>
	/// Set by OnClicked and cleared by SetPanel and ResetUpgradePanelOnLeaving; it decides whether
	/// the refresh callbacks redraw only the meter or the bottom panel too.
	/// </summary>
	private bool m_brainPowerSelected = false;

	/// <summary>
	/// Raised at the end of OnClicked, after the panel has been redrawn; it may be null.
	/// </summary>
	public Action WeaponDurabilty;

	#endregion
	#region Mono_Methods
	void Start()
	{
	}

	void OnDestroy()
	{
		m_onUpgradeSelected = null;
	}

	protected void AddEvent(GameObject a_object, UIEventListener.VoidDelegate methodName)
	{
		if (a_object != null)
		{
			// Assigns onClick rather than adding to it, so any earlier click handler on the object
			// is replaced.
			UIEventListener.Get(a_object).onClick = methodName;
		}
	}
	
	protected void DeleteEvent(GameObject a_object)
	{
		if (a_object != null)
		{
			UIEventListener.Get(a_object).onClick = null;
		}
	}

	#endregion
	#region Methods
	/// <summary>
	/// The fields must be stored before drawing, because SetPurchaseProgressBar reads m_manager.
	/// UpdateStates.Max matches no case in SetBottomPanel, so its objects keep whatever active
	/// state they already had.
	/// </summary>
	public void SetPanel(eStoreItemState a_state, LabEquipmentStatsScreenController a_controller, MyDelegates.DelegateVoid a_onUpgradeSelected)
	{
		m_equipStoreState = a_state;
		m_statsScreenController = a_controller;
		m_uiCOntroller = m_statsScreenController.LabController;
		m_manager = m_statsScreenController.LabController.LabManager;
		m_onUpgradeSelected = a_onUpgradeSelected;

		SetUpgradeScreenPurchasedNonPurchased();

		SetBottomPanel(UpdateStates.Max);
		SetBattleUseRefillTimerCallBack();

		m_brainPowerSelected = false;
		// Replaces any level-up handler already on the menu controller; ResetUpgradePanelOnLeaving
		// sets it back to null.
		m_uiCOntroller.MenuUIController.OnWranglerLvlUP = OnWranglerLvlUP;
	}

	public void ResetUpgradePanelOnLeaving()
	{
		RemoveBattleUseRefillTimerCallBack();
		m_uiCOntroller.MenuUIController.OnWranglerLvlUP = null;
		DeActiveUpgradeEventPanel();
		m_brainPowerSelected = false;
	}

	public void ResetScreenOnSelection()
	{
		SetPurchaseProgressBar();
		SetUpgradeEventPanel();
	}

	private void SetUpgradeScreenPurchasedNonPurchased()
	{
		// Owned or equipped items get a live meter, and unpurchased or locked ones hide it; any
		// other state, such as upgrade, leaves the meter as it was.
		switch (m_equipStoreState)
		{
		case eStoreItemState.OwnedCompatible:
		case eStoreItemState.OwnedNonCompatible:
		case eStoreItemState.Equiped:
			SetPurchaseProgressBar();
			break;
		case eStoreItemState.NonPurchased:
		case eStoreItemState.Locked:
			SetNonPurchasedProgressBar();
			break;
		}
	}

	private void SetNonPurchasedProgressBar()
	{
		m_upgradeBarStructure.SetBattleUseVisibility = false;
	}

	private void SetPurchaseProgressBar()
	{
		m_upgradeBarStructure.SetBattleUseVisibility = true;
		// The meter shows unlocked against filled slot counts and sends its click to OnClicked.
		m_upgradeBarStructure.SetBattleUseProgressMeter(m_manager.TotalUnlockBattleSlotsEquipment, m_manager.TotalFilledBattleSlotsEquipment, OnClicked);

		if (m_manager.SelectedTab == eStoreTab.Weapons)
		{
			m_durabilityIcon.spriteName = "icon_weapon_durability";
		}
		else
		{
			m_durabilityIcon.spriteName = "icon_armor_durability";
		}

		m_durabilityIcon.MakePixelPerfect();

	}

	private void SetBattleUseRefillTimerCallBack()
	{
		// Removal uses the same IsPurchased check, so the hook is cleared on whichever equipment
		// is selected when the panel is left.
		if (m_manager.SelectedEquipment.IsPurchased)
		{
			m_manager.SelectedEquipment.RefillTimerCallback = BattleUseRefilledCallBack;
		}
	}

	private void RemoveBattleUseRefillTimerCallBack()
	{
		if (m_manager.SelectedEquipment.IsPurchased)
		{
			m_manager.SelectedEquipment.RefillTimerCallback = null;
		}
	}

	public void BattleUseRefilledCallBack(string a_equipKey)
	{
		if (m_brainPowerSelected)
		{
			ResetScreenOnSelection();
		}
		else
		{
			SetPurchaseProgressBar();
		}
	}

	private void SetUpgradeEventPanel()
	{
		BattleUseBase currentBattleUse = m_manager.CurrentBattleUseEquipment;

		// Any empty slot offers a recharge priced at the current battle use's refill cost. With
		// none empty, UpdateFull shows when no next level exists, and otherwise Lock_Msg, which
		// reads that next level's requirement.
		if (m_manager.TotalEmptyBattleSlotsEquipment > 0)
		{
			SetBottomPanel(UpdateStates.UpdatePossible, false);

			SetBattleUseUpgradeBtnPrices(currentBattleUse.RefilTimerCost);
		}
		else
		{
			if (m_manager.NextLevelEquipmentBattleUse == null)
			{
				SetBottomPanel(UpdateStates.UpdateFull);
			}
			else
			{
				SetBottomPanel(UpdateStates.Lock_Msg);
			}
		}
	}

	private void OnClicked(GameObject a_obj)
	{
		if (m_onUpgradeSelected != null)
		{
			m_onUpgradeSelected();
		}

		SetPurchaseProgressBar();
		SetUpgradeEventPanel();

		// Set after the redraw, so later refill and level-up events redraw the bottom panel as
		// well.
		m_brainPowerSelected = true;

		if(WeaponDurabilty != null)
			WeaponDurabilty();
	}

	public void OnBattleUseRechargeClicked()
	{
		// The equipment level display refreshes only when the recharge succeeds; the panel is
		// redrawn either way.
		if (m_manager.RechargeEquipmentBattleUse()) 
		{
			m_statsScreenController.UpdateEquipmentLevel();
		}
	   
	   ResetScreenOnSelection();
	}

	private void SetBottomPanel(UpdateStates a_currentState, bool a_nextUpgradePossible = true)
	{
		switch (a_currentState)
		{
		case UpdateStates.UpdatePossible:
			if(m_bg != null)
			{
				m_bg.SetActive(true);
			}
			m_energyEventRoot.SetActive(true);
			m_lockUpgradeRoot.SetActive(false);
			m_upgradeFull.SetActive(false);
			break;
			
		case UpdateStates.Lock_Msg:
			
			if(m_bg != null)
			{
				m_bg.SetActive(true);
			}
			m_energyEventRoot.SetActive(false);
			m_upgradeFull.SetActive(false);
			m_lockUpgradeRoot.SetActive(true);
			string upgradeMsg = I2.Loc.ScriptLocalization.Get("KEY_UPGRADE_LOCK_MSG", false);
			// The localized template takes the level requirement as its first argument; with a
			// requirement of 12, the button reads the KEY_LVL text followed by " 12".
			upgradeMsg = String.Format(upgradeMsg, m_manager.NextLevelEquipmentBattleUse.WranglerLevelReq);
			m_labUpgradeLockMsg.text = upgradeMsg;
			m_labLockMsgOnBtn.text = I2.Loc.ScriptLocalization.Get("KEY_LVL", false) + " " + m_manager.NextLevelEquipmentBattleUse.WranglerLevelReq;
			break;
			
		case UpdateStates.UpdateFull:
			
			// Hides the background and all three roots, then resets the tab controller.
			if(m_bg != null)
			{
				m_bg.SetActive(false);
			}
			
			m_upgradeFull.SetActive(false);
			m_energyEventRoot.SetActive(false);
			m_lockUpgradeRoot.SetActive(false);
			m_tabController.ResetTab();
			break;
			
		}
	}

	/// <summary>
	/// Hides the same objects as UpdateFull but leaves the tabs alone.
	/// </summary>
	private void DeActiveUpgradeEventPanel()
	{
		if(m_bg != null)
		{
			m_bg.SetActive(false);
		}
		m_energyEventRoot.SetActive(false);
		m_lockUpgradeRoot.SetActive(false);
		m_upgradeFull.SetActive(false);
	}
	
	private void SetBattleUseUpgradeBtnPrices(CurrencyHolder a_refillSlot)
	{
		m_rechargeBtnEnergy.SetPrice(a_refillSlot);
	}
	
	private void OnWranglerLvlUP(RG.POPUP.PopUp a_popup)
	{
		// Subscribes with +=, so every level-up popup raised while the panel is set gets this
		// handler.
		a_popup.OnClosed += UpdateBattleUseOnLvlUpPopupClose;
	}
	
	private void UpdateBattleUseOnLvlUpPopupClose()
	{
		if (m_brainPowerSelected)
		{
			ResetScreenOnSelection();
		}
		else
		{
			SetPurchaseProgressBar();
		}
	}
	#endregion
}

/*
 * Fills equipment cards in the lab list. It works out each item's store state, writes name, level,
 * icon, stat bar, slot meter, price and offer onto the card's LabEquipmentItemStructure, and wires
 * equip, unequip and click handlers. All three setters must be assigned first: SetEquipmentItem
 * reads the lab controller and the item callback, and the timer methods walk the pool. Equip and
 * unequip clicks redraw the affected cards through SetEquipmentItem. A purchased item whose next
 * upgrade is bought but not yet delivered gets a callback that redraws its pool cards.
 */
using System;
using I2.Loc;
using SecureData;
using UnityEngine;

public class LabEquipmentCardCreator
{
	#region Members

	private LabManagerController m_labMgrController;
	private BetterList<Transform> m_equipItemPool = null;
	/// <summary>
	/// The last card drawn in the Equiped state; OnEquipClicked reads it to redraw the card that
	/// loses its equipped status.
	/// </summary>
	private GameObject m_equipObject;
	private MyDelegates.DelegateVoidSingleParam<LabItemStructure> m_onItemSelected;

	#endregion Members

	#region Properties

	public LabManagerController LabMgrController
	{
		set
		{ 
			m_labMgrController = value;
		}
	}
	
	public BetterList<Transform> EquipmentPool
	{
		set
		{	
			m_equipItemPool = value;
		}
	}

	public MyDelegates.DelegateVoidSingleParam<LabItemStructure> OnItemSelected
	{
		set
		{
			m_onItemSelected = value;
		}
	}

	#endregion Properties



	#region Methods

	/// <summary>
	/// Locked wins over everything. A purchased item with no battle slots becomes upgrade, and with
	/// slots it is Equiped when its key matches the equipped one, else compatible or not. Example:
	/// purchased, 2 slots, another item equipped, compatible gives OwnedCompatible.
	/// </summary>
	private eStoreItemState SetEquipmentState(Equipment a_equipment, eStoreTab a_tab)
	{
		eStoreItemState l_state = eStoreItemState.NonPurchased;

		if (a_equipment.IsLocked)
		{
			l_state = eStoreItemState.Locked;
		}
		else
		{
			if(a_equipment.IsPurchased)
			{
				if (a_equipment.BattleSlots > 0)
				{
					if (m_labMgrController.LabManager.GetEquippedZombiesSelectedEquippment(a_tab) == a_equipment.Key)
					{
						l_state = eStoreItemState.Equiped;
					}
					else if (m_labMgrController.LabManager.IsSelectedEquipmentCompatibilityWithEquippedZombie(a_equipment.Key, a_tab))
					{
						l_state = eStoreItemState.OwnedCompatible;
					}
					else 
					{
						l_state = eStoreItemState.OwnedNonCompatible;
					}
				}
				else
				{
					l_state = eStoreItemState.upgrade;
				}
			}
			else if (!a_equipment.IsPurchased)
			{
				l_state = eStoreItemState.NonPurchased;
			}
		}

		return l_state;
	}

	public LabEquipmentItemStructure SetEquipmentItem(GameObject a_equipmentPref, Equipment a_equipment, eStoreTab a_storeTab)
	{
		LabEquipmentItemStructure l_equipment = a_equipmentPref.GetComponent<LabEquipmentItemStructure>();

		// The state is worked out first because SetItem, the glow colour and the switch below all
		// depend on it.
		eStoreItemState l_state = SetEquipmentState(a_equipment, a_storeTab);
		
		l_equipment.Key = a_equipment.Key;
		l_equipment.Equipment = a_equipment;
		l_equipment.CardType = a_storeTab;

		l_equipment.SetItem(l_state);
		l_equipment.SetBgGlowColor(m_labMgrController, l_state);
		a_equipmentPref.SetActive(true);

		l_equipment.Icon = m_labMgrController.LabManager.GetSelectedEquipmentTexture(a_equipment, a_storeTab);
		l_equipment.Name = ScriptLocalization.Get(a_equipment.Name, false).ToUpper();
		// LevelIndex counts from zero and is shown plus one, so index 0 displays as level 1.
		l_equipment.LVL  = ScriptLocalization.Get("KEY_LVL", false).ToUpper() + " " + (a_equipment.CurrentUpgrade.LevelIndex + 1);

		//if selected tab is weapon
		if (a_storeTab == eStoreTab.Weapons)
		{
			l_equipment.SetZombieName(null);
			l_equipment.GetUpgradeBar(0).SetProgressBar(GameManager.Instance.MenuConfigObj.MaxValueForWeaponDamageBar,
			                                            a_equipment.TotalValue, a_equipment.MaxUpgradeValue, a_equipment.NextUpgradeValue,
			                                            0,
			                                            null);
			((LabEquipmentUpgradeStructure)l_equipment.GetUpgradeBar(0)).SetBarLabel = ScriptLocalization.Get("KEY_DAMAGE", false);

			l_equipment.UltraGoreEnable = a_equipment.IsUltraGore;

		}
		else
		{
			l_equipment.SetZombieName(m_labMgrController.LabManager.GetZombieConfig(a_equipment.ZombieKey).MyZombie);
			l_equipment.GetUpgradeBar(0).SetProgressBar(GameManager.Instance.MenuConfigObj.MaxValueForArmorProgressBar,
			                                            a_equipment.TotalValue, a_equipment.MaxUpgradeValue, a_equipment.NextUpgradeValue,
			                                            0,
			                                            null);
			((LabEquipmentUpgradeStructure)l_equipment.GetUpgradeBar(0)).SetBarLabel = ScriptLocalization.Get("KEY_PROTECTION", false);

			l_equipment.UltraGoreEnable = false;
		}



		// Every state but upgrade draws the slot meter. Locked cards show the level requirement
		// and DirectCost, and unpurchased cards show Cost; only compatible and equipped cards
		// register an equip-button handler.
		switch (l_state)
		{
		case eStoreItemState.Locked:
			l_equipment.UnlockMessage = a_equipment.WranglerLevelReq.ToString();
			l_equipment.SetCostOnCard(m_labMgrController,a_equipment.DirectCost);
			l_equipment.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,a_equipment.BattleSlots,null);

			break;
			
		case eStoreItemState.NonPurchased:
			l_equipment.SetCostOnCard(m_labMgrController,a_equipment.Cost);
			l_equipment.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,a_equipment.BattleSlots,null);
			
			break;

		case eStoreItemState.OwnedCompatible:
			l_equipment.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,a_equipment.BattleSlots,null);

			l_equipment.RegisterEquipEvent(OnEquipClicked);

			break;
			
		case eStoreItemState.Equiped:
			l_equipment.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,a_equipment.BattleSlots,null);
			m_equipObject = a_equipmentPref;
			
			if(a_equipment.BattleSlots > 0)
			{
				l_equipment.SetUnEquipBtn();
			}

			l_equipment.RegisterEquipEvent(OnUnEquipClicked);
			break;
			
		case eStoreItemState.OwnedNonCompatible:
			l_equipment.GetBattleUse(0).SetBattleUseProgressMeter(a_equipment.CurrentLevelTotalSlots,a_equipment.BattleSlots,null);

			break;
		}

		CheckAndSetOffer(l_equipment, a_equipment);

		// The item click handler is registered whatever the state.
		l_equipment.RegisterItemClickedEvent(m_onItemSelected);

		if(a_equipment.IsPurchased)
		{
			SetUpgradeDeliveryTimerCallBack(a_equipment);
		}

		return l_equipment;
	}

	private void OnEquipClicked(LabItemStructure a_structure)
	{
		// Copied before SetEquipmentItem runs, since redrawing the newly equipped card overwrites
		// m_equipObject; the copy still points at the previous card.
		GameObject l_equipObject = m_equipObject;

		Equipment l_equipment = m_labMgrController.LabManager.GetEquipment(a_structure.Key, a_structure.CardType);

		// Nothing changes unless CheckForEquipmentDurabilityPopup returns true.
		if (m_labMgrController.LabManager.CheckForEquipmentDurabilityPopup(l_equipment, a_structure.CardType))
		{
			m_labMgrController.LabManager.SelectedEquipment = l_equipment;
			
			// EquipEquipment receives only the tab, so the item is handed over through
			// SelectedEquipment first.
			m_labMgrController.LabManager.EquipEquipment(a_structure.CardType);

			SetEquipmentItem(a_structure.gameObject, m_labMgrController.LabManager.SelectedEquipment, a_structure.CardType);; 
			
			
			if(l_equipObject != null)
			{
				LabItemStructure l_prevEquipStructure = l_equipObject.GetComponent<LabItemStructure>();
				
				if(l_prevEquipStructure != null)
				{
					Equipment l_prevEquip = m_labMgrController.LabManager.GetEquipment(l_prevEquipStructure.Key,l_prevEquipStructure.CardType);
					
					// Redraws the previously equipped card so it shows its new non-equipped state,
					// using the clicked card's tab.
					SetEquipmentItem(l_equipObject,l_prevEquip,a_structure.CardType);
				}
			}
		}
	}
	
	private void OnUnEquipClicked(LabItemStructure a_structure)
	{
		// As in OnEquipClicked, SelectedEquipment is set first because UnEquipEquipment receives
		// only the tab.
		m_labMgrController.LabManager.SelectedEquipment = m_labMgrController.LabManager.GetEquipment(a_structure.Key, a_structure.CardType);
		
		m_labMgrController.LabManager.UnEquipEquipment(a_structure.CardType);
		
		SetEquipmentItem(a_structure.gameObject, m_labMgrController.LabManager.SelectedEquipment, a_structure.CardType); 
	}

	private void CheckAndSetOffer(LabItemStructure a_structure, Equipment a_equipment)
	{
		// Only unpurchased items with a positive percent show an offer; 25 renders as "25%".
		if(!a_equipment.IsPurchased && a_equipment.OfferPercent > 0)
		{
			a_structure.OfferText = a_equipment.OfferPercent + "%";
			a_structure.SetOfferOnCard(m_labMgrController.OfferColor);
		}
	}

	private void SetUpgradeDeliveryTimerCallBack(Equipment a_equipment)
	{
		// NextUpgrade is null-checked first, and the callback is set only while the bought upgrade
		// is undelivered.
		if(a_equipment.NextUpgrade != null && a_equipment.NextUpgrade.IsPurchased && !a_equipment.NextUpgrade.IsDelivered)
		{
			a_equipment.UpgradeDeliveredCallback = UpdateItem;
		}
	}

	public void RemoveTimerCallBack()
	{
		// Clears the delivery callback on every pool card, skipping cards without the component or
		// without equipment.
		for(int i = 0; i < m_equipItemPool.size;i++)
		{
			LabEquipmentItemStructure l_structure  =  m_equipItemPool[i].gameObject.GetComponent<LabEquipmentItemStructure>();
			
			if (l_structure != null && l_structure.Equipment != null)
			{
				l_structure.Equipment.UpgradeDeliveredCallback = null;
			}
		}
	}

	private void UpdateItem(string a_key)
	{
		for(int i =0; i< m_equipItemPool.size; i++)
		{
			LabEquipmentItemStructure l_item =  m_equipItemPool[i].gameObject.GetComponent<LabEquipmentItemStructure>();

			// Every pool card with a matching key is redrawn, using the manager's selected tab
			// rather than the card's own CardType.
			if(l_item.Key == a_key)
			{			
				SetEquipmentItem(m_equipItemPool[i].gameObject, l_item.Equipment, m_labMgrController.LabManager.SelectedTab);
			}
		}
	}
	
	#endregion Methods
}

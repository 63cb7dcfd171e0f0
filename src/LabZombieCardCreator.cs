using System.Collections.Generic;
using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// Fills the zombie cards of the lab's selection screen: one card a zombie and, after an unlocked
/// zombie not yet owned, one card for each of its melee packs. Set Grid, GridItemsTransform,
/// LabMgrController, ZombiePrefAB and OnItemSelected before building cards.
/// </summary>
public class LabZombieCardCreator
{
	#region Members

	private UIGrid m_grid;
	private BetterList<Transform> m_gridItemsTransform;
	private LabManagerController m_labMgrController;
	private GameObject m_zombiePrefab;
	private MyDelegates.DelegateVoidSingleParam<LabItemStructure> m_onItemSelected;

	#endregion Members

	#region Properties

	public UIGrid Grid
	{
		set { m_grid = value; }
	}

	public BetterList<Transform> GridItemsTransform
	{
		set { m_gridItemsTransform = value; }
	}

	public LabManagerController LabMgrController
	{
		set { m_labMgrController = value; }
	}

	public GameObject ZombiePrefAB
	{
		set { m_zombiePrefab = value; }
	}

	public MyDelegates.DelegateVoidSingleParam<LabItemStructure> OnItemSelected
	{
		set { m_onItemSelected = value; }
	}

	#endregion Properties

	#region Methods

	/// <summary>
	/// A new card from the prefab, appended to the grid.
	/// </summary>
	public GameObject AddItemInGrid()
	{
		GameObject l_card = NGUITools.AddChild(m_grid.gameObject, m_zombiePrefab);
		m_gridItemsTransform.Add(l_card.transform);
		return l_card;
	}

	/// <summary>
	/// Shows a_config's zombie on the card: its state (locked, for sale, owned or equipped), name,
	/// icon, level, stat bars and price, and wires the card's taps. An owned zombie's card is
	/// redrawn when one of its upgrades is delivered.
	/// </summary>
	public void SetZombieItem(GameObject a_zombieCard, AbstractZombieConfig a_config)
	{
		LabZombieItemStructure l_card = a_zombieCard.GetComponent<LabZombieItemStructure>();
		Zombie l_zombie = a_config.MyZombie;
		eStoreItemState l_state = GetZombieState(a_config);

		l_card.Key = l_zombie.Key;
		l_card.Config = a_config;
		l_card.CardType = eStoreTab.Zombies;
		l_card.MeleePackKey = null;
		l_card.SetMeleePaackActive = false;
		l_card.SetItem(l_state);
		l_card.SetBgGlowColor(m_labMgrController, l_state);
		a_zombieCard.SetActive(true);

		l_card.Icon = StringIdentifier.GetZombieTexturePath(a_config);
		l_card.Name = ScriptLocalization.Get(l_zombie.Name).ToUpper();
		l_card.ZombieLevel = l_zombie.ZombieLevel.ToString();
		l_card.SetInfoBgColor = l_state == eStoreItemState.Equiped ? m_labMgrController.ZombieLevelBgEquippedColor : m_labMgrController.ZombieLevelBgUnEquippedColor;

		MenuConfig l_menuConfig = GameManager.Instance.MenuConfigObj;
		l_card.HealthBar.SetProgressBar(l_menuConfig.MaxHealthProgressBarValue, l_zombie.Health, l_zombie.MaxHealthUpgradeValue);
		l_card.DamageBar.SetProgressBar(l_menuConfig.MaxDamageProgressBarValue, l_zombie.Damage, l_zombie.MaxDamageUpgradeValue);
		l_card.SpecialBar.SetProgressBar(l_menuConfig.MaxSPProgressBarValue, l_zombie.GetCurrentValueForAllSP(), l_zombie.GetMaxValueForAllSpecials());

		switch (l_state)
		{
		case eStoreItemState.Locked:
			// A locked zombie is sold outright at DirectCost, as LabManager.BuyZombie charges.
			l_card.UnlockMessage = l_zombie.ReqWranglerLevel.ToString();
			l_card.SetCostOnCard(m_labMgrController, l_zombie.DirectCost);
			break;

		case eStoreItemState.NonPurchased:
			l_card.SetCostOnCard(m_labMgrController, l_zombie.Cost);
			if (l_zombie.OfferPercent > 0)
			{
				l_card.OfferText = l_zombie.OfferPercent + "%";
				l_card.SetOfferOnCard(m_labMgrController.OfferColor);
			}
			break;

		case eStoreItemState.OwnedCompatible:
			l_card.RegisterEquipEvent(OnEquipClicked);
			break;
		}

		l_card.RegisterItemClickedEvent(m_onItemSelected);

		if (l_zombie.IsPurchased)
		{
			l_zombie.UpgradeDeliveredCallback = UpdateItem;
		}
	}

	/// <summary>
	/// After a zombie for sale, one card for each of its melee packs, from a_finalIndex on (reusing
	/// the grid's cards, then adding new ones). Returns the index after the last card used.
	/// </summary>
	public int AddMellePack(AbstractZombieConfig a_config, BetterList<Transform> a_gridItemsTransform, int a_finalIndex)
	{
		if (a_config.MyZombie.IsPurchased)
		{
			return a_finalIndex;
		}

		foreach (KeyValuePair<string, AbstractZombieConfig> l_pack in m_labMgrController.MeleePackManager.GetConfigsForZombieKey(a_config.MyZombie.Key))
		{
			GameObject l_card = a_finalIndex < a_gridItemsTransform.size ? a_gridItemsTransform[a_finalIndex].gameObject : AddItemInGrid();
			SetZombieItem(l_card, l_pack.Value);

			// The pack is sold at its own price and marked as a pack.
			LabZombieItemStructure l_structure = l_card.GetComponent<LabZombieItemStructure>();
			l_structure.MeleePackKey = l_pack.Key;
			l_structure.SetMeleePaackActive = true;
			l_structure.BorderColor = m_labMgrController.MeleePackBorderColor;
			l_structure.GlowBg.color = m_labMgrController.MeleePackBgColor;
			l_structure.SetCostOnCard(m_labMgrController, m_labMgrController.MeleePackManager.MeleePackContainer[l_pack.Key].Cost);
			a_finalIndex++;
		}

		return a_finalIndex;
	}

	/// <summary>
	/// Stops the cards from redrawing on deliveries once the screen is left.
	/// </summary>
	public void RemoveTimerCallBack()
	{
		for (int i = 0; i < m_gridItemsTransform.size; i++)
		{
			LabZombieItemStructure l_card = m_gridItemsTransform[i].GetComponent<LabZombieItemStructure>();
			if (l_card != null && l_card.Config != null)
			{
				l_card.Config.MyZombie.UpgradeDeliveredCallback = null;
			}
		}
	}

	/// <summary>
	/// Locked first, then for sale; an owned zombie is equipped when it is the player's equipped
	/// zombie.
	/// </summary>
	private eStoreItemState GetZombieState(AbstractZombieConfig a_config)
	{
		if (a_config.MyZombie.IsLocked)
		{
			return eStoreItemState.Locked;
		}
		if (!a_config.MyZombie.IsPurchased)
		{
			return eStoreItemState.NonPurchased;
		}
		if (a_config == m_labMgrController.LabManager.PlayerEquippedZombieConfig)
		{
			return eStoreItemState.Equiped;
		}
		return eStoreItemState.OwnedCompatible;
	}

	/// <summary>
	/// Equips the card's zombie, then redraws every card, since the one equipped before loses its
	/// equipped look.
	/// </summary>
	private void OnEquipClicked(LabItemStructure a_structure)
	{
		m_labMgrController.LabManager.SelectedZombieConfigOnScreen = ((LabZombieItemStructure)a_structure).Config;
		m_labMgrController.LabManager.EquipZombie();
		m_labMgrController.TopBarController.LoadSeletedZombieIcon();

		for (int i = 0; i < m_gridItemsTransform.size; i++)
		{
			LabZombieItemStructure l_card = m_gridItemsTransform[i].GetComponent<LabZombieItemStructure>();
			if (l_card.gameObject.activeSelf && l_card.MeleePackKey == null)
			{
				SetZombieItem(l_card.gameObject, l_card.Config);
			}
		}
	}

	/// <summary>
	/// Redraws the zombie card (not the pack cards) of the zombie with key a_key.
	/// </summary>
	private void UpdateItem(string a_key)
	{
		for (int i = 0; i < m_gridItemsTransform.size; i++)
		{
			LabZombieItemStructure l_card = m_gridItemsTransform[i].GetComponent<LabZombieItemStructure>();
			if (l_card.Key == a_key && l_card.MeleePackKey == null && l_card.gameObject.activeSelf)
			{
				SetZombieItem(l_card.gameObject, l_card.Config);
			}
		}
	}

	#endregion Methods
}

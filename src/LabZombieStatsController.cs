using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// The lab's zombie stats screen for LabManager.SelectedZombieConfigOnScreen: its name and level,
/// its health, special and brain power bars with their upgrade panels, "upgrade all", the buttons
/// to buy (or buy the melee pack of the card chosen) or equip it, and its bio.
/// </summary>
public class LabZombieStatsController : MonoBehaviour
{
	#region Members

	[SerializeField]
	private UILabel m_labName;
	[SerializeField]
	private UILabel m_labLevel;
	[SerializeField]
	private GameObject m_statsRoot;
	[SerializeField]
	private ZombieStatsScreenToggleController m_toggleController;
	[SerializeField]
	private LabZombieHealthUpgradeController m_healthUpgrade;
	[SerializeField]
	private LabZombieSpecialHandler m_specialHandler;
	[SerializeField]
	private LABZombieBrainPowerUpgradeController m_brainPowerUpgrade;
	[SerializeField]
	private LabZombieAllUpgradeHandler m_allUpgradeHandler;
	[SerializeField]
	private LabZombieBioController m_bioController;

	private LabManagerController m_labMgrController;
	private eStoreItemState m_state;

	public LabManagerController LabController
	{
		get { return m_labMgrController; }
		set { m_labMgrController = value; }
	}

	private LabManager Manager
	{
		get { return m_labMgrController.LabManager; }
	}

	/// <summary>
	/// The melee pack of the card chosen on the selection screen, or null for a zombie card.
	/// </summary>
	private string MeleePackKey
	{
		get
		{
			LabZombieItemStructure l_card = m_labMgrController.ItemFromSelection as LabZombieItemStructure;
			return l_card != null ? l_card.MeleePackKey : null;
		}
	}

	#endregion

	#region Methods

	/// <summary>
	/// Shows the stats of the zombie on screen (set LabController first), the bio hidden.
	/// </summary>
	public void SetScreen()
	{
		Zombie l_zombie = Manager.SelectedZombieConfigOnScreen.MyZombie;
		m_state = GetState();

		m_bioController.gameObject.SetActive(false);
		m_statsRoot.SetActive(true);
		m_labName.text = ScriptLocalization.Get(l_zombie.Name).ToUpper();

		m_toggleController.SetArmorWeaponIcons(Manager.SelectedZombieConfigOnScreen, m_labMgrController);
		m_toggleController.SelectButtonSet(m_state, MeleePackKey != null);
		if (MeleePackKey != null)
		{
			MeleePackDefination l_pack = m_labMgrController.MeleePackManager.MeleePackContainer[MeleePackKey];
			m_toggleController.SetMeleePackPrices(m_state, Manager.SelectedZombieConfigOnScreen, m_state == eStoreItemState.Locked ? l_pack.DirectCost : l_pack.Cost);
		}
		else
		{
			m_toggleController.SetButtonPrices(m_state, Manager.SelectedZombieConfigOnScreen);
		}
		m_toggleController.RegisterEvent(m_state, OnBioClicked, OnEquipClicked, OnHardBuyClicked, OnSoftBuyClicked);

		m_healthUpgrade.SetPanel(m_state, this, OnUpgradeSelected);
		m_specialHandler.SetPanel(m_state, this, OnUpgradeSelected);
		m_brainPowerUpgrade.SetPanel(m_state, this, OnUpgradeSelected);
		UpdateZombieStats();
	}

	/// <summary>
	/// Stops the panels' redraws and closes the bio.
	/// </summary>
	public void LeaveScreen()
	{
		m_healthUpgrade.ResetUpgradePanelOnLeaving();
		m_specialHandler.ResetUpgradePanelOnLeaving();
		m_brainPowerUpgrade.ResetUpgradePanelOnLeaving();

		if (m_bioController.gameObject.activeSelf)
		{
			m_bioController.LeaveScreen();
			m_bioController.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Redraws the zombie's level and "upgrade all" after an upgrade.
	/// </summary>
	public void UpdateZombieStats()
	{
		m_labLevel.text = Manager.SelectedZombieConfigOnScreen.MyZombie.ZombieLevel.ToString();
		m_allUpgradeHandler.SetPanel(m_state, this, OnUpgradeSelected);
	}

	/// <summary>
	/// A bar was tapped: every panel closes; the tapped bar then opens its own.
	/// </summary>
	private void OnUpgradeSelected()
	{
		m_healthUpgrade.DeselectPanel();
		m_specialHandler.DeselectPanel();
		m_brainPowerUpgrade.DeselectPanel();
	}

	/// <summary>
	/// Locked first, then for sale; an owned zombie is equipped when it is the player's equipped
	/// zombie.
	/// </summary>
	private eStoreItemState GetState()
	{
		Zombie l_zombie = Manager.SelectedZombieConfigOnScreen.MyZombie;
		if (l_zombie.IsLocked)
		{
			return eStoreItemState.Locked;
		}
		if (!l_zombie.IsPurchased)
		{
			return eStoreItemState.NonPurchased;
		}
		return Manager.GetZombieEquipStatus() ? eStoreItemState.Equiped : eStoreItemState.OwnedCompatible;
	}

	private void OnBioClicked(GameObject a_obj)
	{
		m_statsRoot.SetActive(false);
		m_bioController.gameObject.SetActive(true);
		m_bioController.LabController = m_labMgrController;
		m_bioController.SetScreen();
	}

	private void OnEquipClicked(GameObject a_obj)
	{
		Manager.EquipZombie();
		m_labMgrController.TopBarController.LoadSeletedZombieIcon();
		SetScreen();
	}

	private void OnHardBuyClicked(GameObject a_obj)
	{
		if (Manager.BuyZombie(eCurrencyType.CURRENCY_GOLD_COINS, MeleePackKey != null))
		{
			SetScreen();
		}
	}

	private void OnSoftBuyClicked(GameObject a_obj)
	{
		if (Manager.BuyZombie(eCurrencyType.CURRENCY_SILVER_COINS, MeleePackKey != null))
		{
			SetScreen();
		}
	}

	#endregion
}

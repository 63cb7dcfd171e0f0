using SecureData;
using UnityEngine;

/// <summary>
/// What the upgrade panels of the zombie stats screen (health, specials, brain power) share: a tap
/// on the stat opens its panel and closes the others, and the panel shows the buy button, the
/// level the next upgrade needs, or nothing once the last level is reached. Upgrades are offered
/// only for an owned zombie.
/// </summary>
public abstract class LabZombieUpgradePanel : MonoBehaviour
{
	#region Members

	[SerializeField]
	protected GameObject m_upgradeEventRoot;
	[SerializeField]
	protected UIBuyBtnHandler m_buyBtn;
	[SerializeField]
	protected GameObject m_lockUpgradeRoot;
	[SerializeField]
	protected UILabel m_labUpgradeLockMsg;
	[SerializeField]
	protected GameObject m_upgradeFull;

	protected LabZombieStatsController m_statsController;
	protected bool m_isOwned;
	protected bool m_isSelected;
	private MyDelegates.DelegateVoid m_onUpgradeSelected;

	protected LabManager Manager
	{
		get { return m_statsController.LabController.LabManager; }
	}

	/// <summary>
	/// The zombie on screen (LabManager's SelectedZombieConfigOnScreen).
	/// </summary>
	protected Zombie MyZombie
	{
		get { return Manager.SelectedZombieConfigOnScreen.MyZombie; }
	}

	#endregion

	#region Methods

	void OnDestroy()
	{
		m_onUpgradeSelected = null;
	}

	/// <summary>
	/// Call before any other method. a_onUpgradeSelected is called when this panel opens.
	/// </summary>
	public virtual void SetPanel(eStoreItemState a_state, LabZombieStatsController a_statsController, MyDelegates.DelegateVoid a_onUpgradeSelected)
	{
		m_statsController = a_statsController;
		m_onUpgradeSelected = a_onUpgradeSelected;
		m_isOwned = a_state == eStoreItemState.Equiped || a_state == eStoreItemState.OwnedCompatible || a_state == eStoreItemState.OwnedNonCompatible;
		DeselectPanel();
	}

	public virtual void ResetUpgradePanelOnLeaving()
	{
		DeselectPanel();
	}

	/// <summary>
	/// Hides the panel; the stats screen calls it when another stat is tapped.
	/// </summary>
	public void DeselectPanel()
	{
		m_isSelected = false;
		SetBottomPanel(UpdateStates.Max);
	}

	/// <summary>
	/// Opens the panel, for an owned zombie only; the other panels close first. Returns whether it
	/// opened.
	/// </summary>
	protected bool SelectPanel()
	{
		if (!m_isOwned)
		{
			return false;
		}

		if (m_onUpgradeSelected != null)
		{
			m_onUpgradeSelected();
		}
		m_isSelected = true;
		SetUpgradeEventPanel();
		return true;
	}

	/// <summary>
	/// Shows the face of the panel that the stat's next level calls for.
	/// </summary>
	protected abstract void SetUpgradeEventPanel();

	/// <summary>
	/// Shows the lock face with the wrangler level the next upgrade needs.
	/// </summary>
	protected void ShowWranglerLock(int a_wranglerLevelReq)
	{
		SetBottomPanel(UpdateStates.Lock_Msg);
		m_labUpgradeLockMsg.text = string.Format(I2.Loc.ScriptLocalization.Get(StringIdentifier.KEY_UPGRADE_LOCK_MSG), a_wranglerLevelReq);
	}

	protected void SetBottomPanel(UpdateStates a_state)
	{
		m_upgradeEventRoot.SetActive(a_state == UpdateStates.UpdatePossible);
		m_lockUpgradeRoot.SetActive(a_state == UpdateStates.Lock_Msg);
		m_upgradeFull.SetActive(a_state == UpdateStates.UpdateFull);
	}

	#endregion
}

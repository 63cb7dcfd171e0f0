using System;
using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// The special move buttons of the zombie stats screen and, once one is tapped, the panel below
/// them: the price of the special's next level, the zombie level that unlocks the special, or
/// nothing when its last level is reached. A special level is delivered at once.
/// </summary>
public class LabZombieSpecialHandler : LabZombieUpgradePanel
{
	#region DataTypes

	/// <summary>
	/// A special by its index in the zombie's SpecialList.
	/// </summary>
	public enum eSpecialsID
	{
		SP_1,
		SP_2,
		SP_3
	}

	public enum eSpecialStates
	{
		/// <summary>Until the zombie's level reaches the special's ReqZombieLevel.</summary>
		Locked,
		Upgradable,
		/// <summary>The last level is reached.</summary>
		Full
	}

	#endregion

	#region Members

	[SerializeField]
	private LabSpecialStructure[] m_specials;
	[SerializeField]
	private Color32 m_lockedSkullColor = Color.gray;
	[SerializeField]
	private Color32 m_unlockedSkullColor = Color.white;

	private eSpecialsID m_selectedSp;

	/// <summary>
	/// Raised when a special's button is tapped.
	/// </summary>
	public event Action SpecialClick;

	/// <summary>
	/// Raised when a special level is bought.
	/// </summary>
	public event Action SpecialUpGrade;

	#endregion

	#region Methods

	/// <summary>
	/// Draws the specials of the zombie on screen and hides the panel.
	/// </summary>
	public override void SetPanel(eStoreItemState a_state, LabZombieStatsController a_statsController, MyDelegates.DelegateVoid a_onUpgradeSelected)
	{
		base.SetPanel(a_state, a_statsController, a_onUpgradeSelected);
		for (int i = 0; i < m_specials.Length; i++)
		{
			m_specials[i].RegisterDelegate(OnSpClicked);
		}
		SetSpecials();
	}

	public override void ResetUpgradePanelOnLeaving()
	{
		for (int i = 0; i < m_specials.Length; i++)
		{
			m_specials[i].RegisterDelegate(null);
		}
		base.ResetUpgradePanelOnLeaving();
	}

	/// <summary>
	/// A special's button: the other panels close and this special's panel opens.
	/// </summary>
	public void OnSpClicked(eSpecialsID a_spId)
	{
		m_selectedSp = a_spId;
		if (SelectPanel())
		{
			m_specials[(int)a_spId].SetHighlightButton();
			if (SpecialClick != null)
			{
				SpecialClick();
			}
		}
	}

	/// <summary>
	/// The panel's button: buys the selected special's next level in its price's currency.
	/// </summary>
	public void OnBuyClicked()
	{
		if (BuyNextLevel(MyZombie.SpecialList[(int)m_selectedSp]))
		{
			OnUpgradeDone();
		}
	}

	/// <summary>
	/// "Upgrade all": buys every level of every unlocked special, stopping at the first one the
	/// player cannot pay.
	/// </summary>
	public void UpgradeFulllSP()
	{
		for (int i = 0; i < MyZombie.SpecialList.Count; i++)
		{
			SpecialMove l_special = MyZombie.SpecialList[i];
			while (!l_special.IsLocked && l_special.GetNextUpgrade(l_special.CurrentUpgrade.Key) != null)
			{
				if (!BuyNextLevel(l_special))
				{
					OnUpgradeDone();
					return;
				}
			}
		}
		OnUpgradeDone();
	}

	/// <summary>
	/// Pays the special's next level and applies it: the special reaches the level, the zombie
	/// gains its levels and the player its XP, and all is saved. A short purse opens the
	/// insufficient currency popup and buys nothing.
	/// </summary>
	private bool BuyNextLevel(SpecialMove a_special)
	{
		SpecialMoveUpgrade l_next = a_special.GetNextUpgrade(a_special.CurrentUpgrade.Key);
		eCurrencyType l_type = m_buyBtn.CheckCurrencyType(l_next.Cost);
		if (!Manager.PlayerCurrency.ExecutePurchase(l_type, l_next.Cost))
		{
			Manager.CreateInsufficientCoinsPopup(l_type);
			return false;
		}

		a_special.SetUpgradeFromKey(l_next.Key);
		MyZombie.IncrementSelfLevel(l_next.ZombieLevelGained);
		GameManager.Instance.PlayerProfile.XpInfo.IncrementXP(l_next.XP);
		MyZombie.SaveUpgradeStatus();
		m_statsController.LabController.UpdateTopBar();
		return true;
	}

	/// <summary>
	/// Redraws the specials, the open panel and the zombie's level, and tells the listeners.
	/// </summary>
	private void OnUpgradeDone()
	{
		SetSpecials();
		if (m_isSelected)
		{
			SetUpgradeEventPanel();
		}
		m_statsController.UpdateZombieStats();

		if (SpecialUpGrade != null)
		{
			SpecialUpGrade();
		}
	}

	/// <summary>
	/// Each special's button shows how far it is upgraded, and is dimmed while locked.
	/// </summary>
	private void SetSpecials()
	{
		for (int i = 0; i < m_specials.Length; i++)
		{
			SpecialMove l_special = MyZombie.SpecialList[(int)m_specials[i].SPID];
			m_specials[i].SpState = GetState(l_special);
			m_specials[i].SetSpBar(l_special.CurrentUpgrade.Index, 0);
			m_specials[i].SetButtonState(m_specials[i].SpState != eSpecialStates.Locked);
			m_specials[i].SetSkullState(m_specials[i].SpState == eSpecialStates.Locked ? m_lockedSkullColor : m_unlockedSkullColor);
		}
	}

	private eSpecialStates GetState(SpecialMove a_special)
	{
		if (a_special.IsLocked)
		{
			return eSpecialStates.Locked;
		}
		return a_special.GetNextUpgrade(a_special.CurrentUpgrade.Key) == null ? eSpecialStates.Full : eSpecialStates.Upgradable;
	}

	protected override void SetUpgradeEventPanel()
	{
		SpecialMove l_special = MyZombie.SpecialList[(int)m_selectedSp];
		switch (GetState(l_special))
		{
		case eSpecialStates.Upgradable:
			SetBottomPanel(UpdateStates.UpdatePossible);
			m_buyBtn.SetPrice(l_special.GetNextUpgrade(l_special.CurrentUpgrade.Key).Cost);
			break;

		case eSpecialStates.Locked:
			SetBottomPanel(UpdateStates.Lock_Msg);
			m_labUpgradeLockMsg.text = ScriptLocalization.Get(StringIdentifier.KEY_LVL) + " " + l_special.ReqZombieLevel;
			break;

		default:
			SetBottomPanel(UpdateStates.UpdateFull);
			break;
		}
	}

	#endregion
}

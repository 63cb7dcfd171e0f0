using UnityEngine;

/// <summary>
/// The player's side of the fight HUD: its bars and the buttons of the boosts taken into the fight.
/// </summary>
public class PlayerHUDManager : SecureData.IngameHUD
{
	[SerializeField]
	UIButton m_normalBoostButton;

	[SerializeField]
	UIButton m_specialBoostButton;

	/// <summary>The boost buttons can no longer be pressed (the fight is decided).</summary>
	public void DisableBoostButtons()
	{
		m_normalBoostButton.isEnabled = false;
		m_specialBoostButton.isEnabled = false;
	}

	public void OnNormalBoostClicked()
	{
		ActivateBoost(SecureData.GameManager.Instance.PlayerProfile.Inventory.BoostMgr.CurrentNormalBoost, m_normalBoostButton);
	}

	public void OnSpecialBoostClicked()
	{
		ActivateBoost(SecureData.GameManager.Instance.PlayerProfile.Inventory.BoostMgr.CurrentSPBoost, m_specialBoostButton);
	}

	void ActivateBoost(BoostBase a_boost, UIButton a_button)
	{
		if (a_boost != null && !a_boost.IsConsumed)
		{
			a_boost.BoostActivated();
			a_button.isEnabled = false;
		}
	}
}

using UnityEngine;

/// <summary>
/// The boosts on the pre-fight screen: the normal and special-move boosts the player takes into
/// the fight, and those the opponent brings. An icon shows a boost and is hidden without one.
/// </summary>
public class PreFightBoostHandler : MonoBehaviour
{
	[SerializeField]
	private UISprite m_playerNormalBoost;

	[SerializeField]
	private UISprite m_playerSPBoost;

	[SerializeField]
	private UISprite m_oppNormalBoost;

	[SerializeField]
	private UISprite m_oppSPBoost;

	/// <summary>
	/// Shows the player's chosen boosts and the current fight's opponent boosts.
	/// </summary>
	public void SetBoostOnScreen(PreFightUIManager a_uiManager)
	{
		BoostManager l_boostMgr = SecureData.GameManager.Instance.PlayerProfile.Inventory.BoostMgr;
		SecureData.OppZombieConfigDefinition l_opponent = a_uiManager.CurrentFight.OppZombieConfigDefinition;
		SetBoost(m_playerNormalBoost, l_boostMgr.CurrentNormalBoost);
		SetBoost(m_playerSPBoost, l_boostMgr.CurrentSPBoost);
		SetBoost(m_oppNormalBoost, l_boostMgr.GetBoostByStringID(l_opponent.BoostNormal));
		SetBoost(m_oppSPBoost, l_boostMgr.GetBoostByStringID(l_opponent.BoostSpecial));
	}

	/// <summary>
	/// A tap on the player's normal boost slot takes the next normal boost the player owns into the
	/// fight; after the last, none.
	/// </summary>
	public void OnPlayerNormalBoostClicked()
	{
		BoostManager l_boostMgr = SecureData.GameManager.Instance.PlayerProfile.Inventory.BoostMgr;
		l_boostMgr.CurrentNormalBoost = l_boostMgr.GetNextOwnedBoost(l_boostMgr.CurrentNormalBoost, false);
		SetBoost(m_playerNormalBoost, l_boostMgr.CurrentNormalBoost);
	}

	/// <summary>
	/// A tap on the player's special-move boost slot takes the next special-move boost the player
	/// owns into the fight; after the last, none.
	/// </summary>
	public void OnPlayerSPBoostClicked()
	{
		BoostManager l_boostMgr = SecureData.GameManager.Instance.PlayerProfile.Inventory.BoostMgr;
		l_boostMgr.CurrentSPBoost = l_boostMgr.GetNextOwnedBoost(l_boostMgr.CurrentSPBoost, true);
		SetBoost(m_playerSPBoost, l_boostMgr.CurrentSPBoost);
	}

	private void SetBoost(UISprite a_icon, BoostBase a_boost)
	{
		a_icon.gameObject.SetActive(a_boost != null);
		if (a_boost != null)
		{
			a_icon.spriteName = a_boost.BoostIconName;
		}
	}
}

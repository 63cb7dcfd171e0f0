using Custom.UFE;
using I2.Loc;
using UnityEngine;

/// <summary>
/// Puts the fight's events into words on the HUD: the name of each combo the player lands, "BLOCKED"
/// when the player blocks a special, and the score bonuses.
/// </summary>
public class InGameTextSystemController : MonoBehaviour
{
	InGameEventManager m_p1EventMgr;
	InGameEventManager m_p2EventMgr;

	public InGameEventManager P1EventMgr
	{
		set { m_p1EventMgr = value; }
	}

	public InGameEventManager P2EventMgr
	{
		set { m_p2EventMgr = value; }
	}

	public IngameHUDController HUDController { get; set; }

	/// <summary>Adds (true) or removes (false) the handlers on both fighters' events.</summary>
	public void RegisterCallbacksToEventMgr(bool a_register)
	{
		if (a_register)
		{
			m_p1EventMgr.m_HandleIndividualComboAttacks_CollVector += ShowComboName;
			m_p1EventMgr.m_MySpecialBlocked += ShowBlocked;
		}
		else
		{
			m_p1EventMgr.m_HandleIndividualComboAttacks_CollVector -= ShowComboName;
			m_p1EventMgr.m_MySpecialBlocked -= ShowBlocked;
		}
	}

	/// <summary>Shows a score bonus won by the player.</summary>
	public void ShowScoreBonus(int a_bonus)
	{
		HUDController.InGameTextHandler.ShowText("+" + a_bonus);
	}

	void ShowComboName(eAnimationMovesState a_move, Vector3 a_hitPoint)
	{
		string l_nameKey = SecureData.GameManager.Instance.MoveMgr.GetMoveName(a_move, true);
		if (l_nameKey != null)
		{
			HUDController.InGameTextHandler.ShowText(ScriptLocalization.Get(l_nameKey));
		}
	}

	void ShowBlocked()
	{
		HUDController.InGameTextHandler.ShowBlocked();
	}
}

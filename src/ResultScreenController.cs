using SecureData;
using UnityEngine;

/// <summary>
/// The result screen: whether the last fight was won and what it paid, as the scoring manager left
/// them. Its button goes on to the fight's canister reward while it is not collected, else to the
/// league map.
/// </summary>
public class ResultScreenController : UIControllerBase
{
	[SerializeField]
	private UILabel m_resultLabel;

	[SerializeField]
	private UILabel m_goldLabel;

	[SerializeField]
	private UILabel m_silverLabel;

	[SerializeField]
	private UILabel m_xpLabel;

	/// <summary>
	/// Shows the outcome and the reward added to the profile at the fight's end.
	/// </summary>
	public void SetResult()
	{
		ScoringManager l_score = GameManager.Instance.ScoreMgr;
		m_resultLabel.text = I2.Loc.ScriptLocalization.Get(l_score.IsWin ? StringIdentifier.WIN_LOC_KEY : StringIdentifier.LOOSE_LOC_KEY);
		Reward l_reward = l_score.TotalRewardWithFightEndChallengesOnly;
		m_goldLabel.text = l_reward.CurrencyReward.GoldCoins.ToString();
		m_silverLabel.text = l_reward.CurrencyReward.SilverCoins.ToString();
		m_xpLabel.text = l_reward.XpReward.ToString();
	}

	#region UIEventSystem
	public void OnClick_Continue()
	{
		FightModeBase l_fight = GameManager.Instance.CurrentFightMode;
		if (l_fight.GachaReward != "NULL" && !l_fight.IsGachaRewardCollected)
		{
			((MainMenuUIController)m_stateBase.MenuController).GetGameObjectForState(eMenuStates.GATCHA_SCREEN).GetComponent<GachaScreenController>().m_IsResult = true;
			m_onChangeState((int)eMenuStates.GATCHA_SCREEN);
		}
		else
		{
			m_onChangeState((int)eMenuStates.LEAGUE_SELECTION);
		}
	}
	#endregion
}

using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// One row of the fight-selection popup: the win bar or a challenge (secondary objective), with
/// its bullet, description, reward and completion tick.
/// </summary>
public class ChallengeBarHandler : MonoBehaviour
{
	[SerializeField]
	private UISprite m_bullet;

	[SerializeField]
	private UISprite m_tick;

	[SerializeField]
	private UILabel m_description;

	[SerializeField]
	private UILabel m_reward;

	/// <summary>
	/// Currency icon beside the reward; its sprite names are m_goldSpriteName and m_silverSpriteName.
	/// </summary>
	[SerializeField]
	private UISprite m_currencyIcon;

	[SerializeField]
	private string m_goldSpriteName = "gold";

	[SerializeField]
	private string m_silverSpriteName = "silver";

	[SerializeField]
	private UISprite m_background;

	[SerializeField]
	private GameObject m_completedRoot;

	[SerializeField]
	private GameObject m_attemptedRoot;

	/// <summary>
	/// The win bar: the fight's win reward, ticked when the fight is finished. Its description is
	/// the label's own text.
	/// </summary>
	public void SetWonBar(float a_currencyRewardScale, FightModeBase a_fightMode, Color a_bulletColor, Color a_tickColor, Color a_fontColor,
	                      Color a_fontGoldCurrency, Color a_fontSilverCurrency, bool a_isRewardHidden)
	{
		gameObject.SetActive(true);
		m_bullet.color = a_bulletColor;
		m_description.color = a_fontColor;
		SetTick(a_fightMode.IsFinished, a_tickColor);
		SetReward(a_currencyRewardScale, a_fightMode.RewardOnWin.CurrencyReward, a_fontGoldCurrency, a_fontSilverCurrency, a_isRewardHidden);
	}

	/// <summary>
	/// A completed challenge: its description and reward, ticked. a_value is the stars it earned.
	/// </summary>
	public void SetChallengeCOmpleteBar(float a_currencyRewardScale, SecondaryObjective a_objective, int a_value, Color a_bulletColor, Color a_tickColor,
	                                    Color a_fontColor, Color a_fontSilverCurrency, Color a_fontGoldCurrency)
	{
		gameObject.SetActive(true);
		m_bullet.color = a_bulletColor;
		m_description.text = ScriptLocalization.Get(a_objective.TextKeyID);
		m_description.color = a_fontColor;
		SetTick(a_value > 0, a_tickColor);
		SetReward(a_currencyRewardScale, a_objective.SecObjRewardAvailable.CurrencyReward, a_fontGoldCurrency, a_fontSilverCurrency, false);
	}

	/// <summary>
	/// A challenge not yet completed: its description and reward, without the tick.
	/// </summary>
	public void SetChallengeInCompleteBar(float a_currencyRewardScale, SecondaryObjective a_objective, Color a_bulletColor, Color a_fontColor,
	                                      Color a_fontSilverCurrency, Color a_fontGoldCurrency, bool a_isRewardHidden)
	{
		gameObject.SetActive(true);
		m_bullet.color = a_bulletColor;
		m_description.text = ScriptLocalization.Get(a_objective.TextKeyID);
		m_description.color = a_fontColor;
		SetTick(false, Color.white);
		SetReward(a_currencyRewardScale, a_objective.SecObjRewardAvailable.CurrencyReward, a_fontGoldCurrency, a_fontSilverCurrency, a_isRewardHidden);
		SetChallengeCompleteAttemptStatus(m_background.color, false, false);
	}

	/// <summary>
	/// Colours the row's background and shows whether the challenge is completed and attempted.
	/// </summary>
	public void SetChallengeCompleteAttemptStatus(Color a_bgColor, bool a_isCompleted, bool a_isAttempted)
	{
		m_background.color = a_bgColor;
		m_completedRoot.SetActive(a_isCompleted);
		m_attemptedRoot.SetActive(a_isAttempted);
	}

	private void SetTick(bool a_isShown, Color a_tickColor)
	{
		m_tick.gameObject.SetActive(a_isShown);
		m_tick.color = a_tickColor;
	}

	/// <summary>
	/// Shows the gold reward when there is one, otherwise the silver reward, in that currency's
	/// colour. The icon is scaled by a_scale.
	/// </summary>
	private void SetReward(float a_scale, CurrencyHolder a_reward, Color a_fontGold, Color a_fontSilver, bool a_isHidden)
	{
		m_reward.gameObject.SetActive(!a_isHidden);
		m_currencyIcon.gameObject.SetActive(!a_isHidden);
		if (a_reward.GoldCoins > 0)
		{
			m_reward.text = a_reward.GoldCoins.ToString();
			m_reward.color = a_fontGold;
			m_currencyIcon.spriteName = m_goldSpriteName;
		}
		else
		{
			m_reward.text = a_reward.SilverCoins.ToString();
			m_reward.color = a_fontSilver;
			m_currencyIcon.spriteName = m_silverSpriteName;
		}
		m_currencyIcon.transform.localScale = new Vector3(a_scale, a_scale, 1f);
	}
}

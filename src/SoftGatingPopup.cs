using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// Opened by the pre-fight screen's Fight when the opponent is rated far above the player's zombie:
/// it shows both zombies' ratings and offers to upgrade first or to fight anyway.
/// </summary>
public class SoftGatingPopup : RG.POPUP.PopUp
{
	[SerializeField]
	private UILabel m_labPlayerName;

	[SerializeField]
	private UILabel m_labPlayerRating;

	[SerializeField]
	private UILabel m_labOppName;

	[SerializeField]
	private UILabel m_labOppRating;

	private MyDelegates.DelegateVoid m_onFightClicked;

	private MyDelegates.DelegateVoid m_onUpgradeClicked;

	/// <summary>
	/// Shows the player's zombie and the opponent with their ratings.
	/// </summary>
	public void SetItem(Zombie a_playerZombie, Zombie a_oppZombie)
	{
		m_labPlayerName.text = ScriptLocalization.Get(a_playerZombie.Name, false).ToUpper();
		m_labPlayerRating.text = a_playerZombie.ZombieLevel.ToString();
		m_labOppName.text = ScriptLocalization.Get(a_oppZombie.Name, false).ToUpper();
		m_labOppRating.text = a_oppZombie.ZombieLevel.ToString();
	}

	/// <summary>
	/// What Fight and Upgrade lead to.
	/// </summary>
	public void OnRegister(MyDelegates.DelegateVoid a_onFightClicked, MyDelegates.DelegateVoid a_onUpgradeClicked)
	{
		m_onFightClicked = a_onFightClicked;
		m_onUpgradeClicked = a_onUpgradeClicked;
	}

	/// <summary>
	/// Fight anyway.
	/// </summary>
	public void OnFightClicked()
	{
		Close();
		m_onFightClicked();
	}

	/// <summary>
	/// Upgrade the zombie first.
	/// </summary>
	public void OnUpgradeClicked()
	{
		Close();
		m_onUpgradeClicked();
	}
}

using SecureData;
using UnityEngine;

/// <summary>
/// The pre-fight screen's controller in the menu machine: the 3D stage with the player's and the
/// opponent's models, and the screen's transition.
/// </summary>
public class PreFightStateController : UIControllerBase
{
	[SerializeField]
	private GameObject m_3dRoot;

	[SerializeField]
	private Player3DController m_playerController;

	[SerializeField]
	private GameObject m_opponentRoot;

	/// <summary>
	/// The screen's enter transition.
	/// </summary>
	[SerializeField]
	private UIPlayTween m_transitionTween;

	/// <summary>
	/// The player's zombie model.
	/// </summary>
	public Player3DController PlayerController
	{
		get { return m_playerController; }
	}

	public bool Set3DRootActive
	{
		set { m_3dRoot.SetActive(value); }
	}

	public bool PlayerActive
	{
		set { m_playerController.gameObject.SetActive(value); }
	}

	public bool OpponentActive
	{
		set { m_opponentRoot.SetActive(value); }
	}

	/// <summary>
	/// Loads the player's selected zombie on the pre-fight stage.
	/// </summary>
	public void LoadPlayerOpponentZombie()
	{
		m_playerController.LoadZombie(GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig, eUICharLocation.Prefight);
	}

	/// <summary>
	/// Plays the screen's enter transition.
	/// </summary>
	public void PlayTransitionAnim()
	{
		m_transitionTween.Play(true);
	}
}

using UnityEngine;

/// <summary>
/// The fight's HUD scene. When it has loaded it gives itself to the fight's level controller and asks
/// for the arena; its camera is switched on once the arena is there.
/// </summary>
public class InGameFightUIManager : MonoBehaviour
{
	[SerializeField]
	IngameHUDController m_hudController;

	[SerializeField]
	Camera m_uiCamera;

	[SerializeField]
	InGameFtueManager m_inGameFtue;

	[SerializeField]
	RipPopFtueManager m_ripOffFtue;

	public IngameHUDController HUDController
	{
		get { return m_hudController; }
	}

	void Start()
	{
		m_uiCamera.enabled = false;
		LevelController l_levelController = GameObject.Find("(Level Controller)").GetComponent<LevelController>();
		l_levelController.UIManager = this;
		JoinFtue(l_levelController);
		l_levelController.LoadArena();
	}

	/// <summary>
	/// The scene's tutorial managers (inactive until the fight shows them) learn the level controller;
	/// a tutorial fight gets the fight tutorial, another fight the rip-off tutorial until it is done.
	/// </summary>
	void JoinFtue(LevelController a_levelController)
	{
		if (m_inGameFtue != null && SecureData.GameManager.Instance.CurrentFightMode.FightType == eFightType.TUTORIAL_FIGHT)
		{
			m_inGameFtue.LvlController = a_levelController;
			a_levelController.CurrentFTUEMgr = m_inGameFtue;
		}
		else if (m_ripOffFtue != null && SecureData.GameManager.Instance.ISRipOffFTUE)
		{
			m_ripOffFtue.LvlController = a_levelController;
			a_levelController.CurrentFTUEMgr = m_ripOffFtue;
		}
	}

	public void EnableCamera()
	{
		m_uiCamera.enabled = true;
	}
}

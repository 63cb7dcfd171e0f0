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

	public IngameHUDController HUDController
	{
		get { return m_hudController; }
	}

	void Start()
	{
		m_uiCamera.enabled = false;
		LevelController l_levelController = GameObject.Find("(Level Controller)").GetComponent<LevelController>();
		l_levelController.UIManager = this;
		l_levelController.LoadArena();
	}

	public void EnableCamera()
	{
		m_uiCamera.enabled = true;
	}
}

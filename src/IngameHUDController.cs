using UnityEngine;

/// <summary>
/// The fight's HUD: both fighters' bars, the fight texts, the sunshine meter and the clock.
/// </summary>
public class IngameHUDController : MonoBehaviour
{
	[SerializeField]
	InGameTextHandler m_inGameTextHandler;

	[SerializeField]
	PlayerHUDManager m_playerHud;

	[SerializeField]
	OpponentHUDManager m_opponentHud;

	[SerializeField]
	InGameSunShineMeter m_sunShine;

	[SerializeField]
	UILabel m_timerLabel;

	[SerializeField]
	InGamePauseScreen m_pauseScreen;

	public InGameTextHandler InGameTextHandler
	{
		get { return m_inGameTextHandler; }
	}

	public PlayerHUDManager PlayerHud
	{
		get { return m_playerHud; }
	}

	public OpponentHUDManager OpponentHud
	{
		get { return m_opponentHud; }
	}

	public InGameSunShineMeter SunShine
	{
		get { return m_sunShine; }
	}

	public InGamePauseScreen PauseScreen
	{
		get { return m_pauseScreen; }
	}

	/// <summary>Shows the seconds left, rounded up.</summary>
	public void ShowTime(float a_secondsLeft)
	{
		m_timerLabel.text = ((int)System.Math.Ceiling(a_secondsLeft)).ToString();
	}

	/// <summary>The pause button: the fight pauses and the pause screen shows.</summary>
	public void OnPauseClicked(GameObject a_button)
	{
		GameObject.Find("(Level Controller)").GetComponent<LevelController>().PauseGame();
		m_pauseScreen.gameObject.SetActive(true);
	}
}

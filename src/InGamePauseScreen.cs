using UnityEngine;

/// <summary>
/// The fight's pause screen, opened by the HUD's pause button: its resume button hides it and the
/// fight goes on. The tutorial points at that button.
/// </summary>
public class InGamePauseScreen : MonoBehaviour
{
	[SerializeField]
	private CallToAction m_resumeCallToAction;

	/// <summary>Shows or hides the pointer at the resume button.</summary>
	public void EnabledCallToAction(bool a_flag)
	{
		m_resumeCallToAction.gameObject.SetActive(a_flag);
		m_resumeCallToAction.StartCallToAction = a_flag;
	}

	/// <summary>The resume button.</summary>
	public void OnResumeClicked()
	{
		EnabledCallToAction(false);
		gameObject.SetActive(false);
		GameObject.Find("(Level Controller)").GetComponent<LevelController>().ContinueToFight(true);
	}
}

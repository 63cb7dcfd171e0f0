using Custom.UFE;
using UnityEngine;

/// <summary>
/// The HUD hint of the finisher's next gesture: an arrow sprite named after the swipe
/// ("qte_Button2_LeftSwipe"), shown while the gesture is awaited. It registers with the fight's
/// level controller when the HUD starts.
/// </summary>
public class QTE_ShowNextInput : MonoBehaviour
{
	[SerializeField]
	UISprite m_arrow;

	void Start()
	{
		GameObject.Find("(Level Controller)").GetComponent<LevelController>().QTEShowNextInput = this;
		m_arrow.gameObject.SetActive(false);
	}

	public void ShowNextInput(InputReferences a_input, float a_duration)
	{
		m_arrow.spriteName = "qte_" + a_input.engineRelatedButton;
		m_arrow.gameObject.SetActive(true);
	}

	public void HideNextInput()
	{
		m_arrow.gameObject.SetActive(false);
	}
}

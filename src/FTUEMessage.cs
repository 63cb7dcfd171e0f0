using UnityEngine;

/// <summary>
/// A tutorial character's message: the character's portrait, the text, a "tap" label and the
/// animations that bring it in (slot 1) and show its buttons (the slots the phases play).
/// </summary>
public class FTUEMessage : MonoBehaviour
{
	[SerializeField]
	private UILabel m_message;

	[SerializeField]
	private UISprite m_character;

	[SerializeField]
	private GameObject m_tapLabel;

	[SerializeField]
	private PlayAnimationSet m_Animation;

	public PlayAnimationSet GetAnimation
	{
		get { return m_Animation; }
	}

	public string SetMessage
	{
		set { m_message.text = value; }
	}

	/// <summary>The portrait's sprite name (for example "npc1_Lucrezia").</summary>
	public string SetCharacter
	{
		set { m_character.spriteName = value; }
	}

	public bool SetTapLabel
	{
		set { m_tapLabel.SetActive(value); }
	}

	/// <summary>Shows the message and plays its animations from the start.</summary>
	public void ShowMessage()
	{
		gameObject.SetActive(true);
		m_Animation.OnReset();
		m_Animation.ISPlayStart = true;
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	/// <summary>Hides the message, its animations back at their start.</summary>
	public void OnReset()
	{
		m_Animation.OnReset();
		gameObject.SetActive(false);
	}
}

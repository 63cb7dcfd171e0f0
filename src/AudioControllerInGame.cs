using UnityEngine;

/// <summary>
/// The fight's music and stingers: the fight music starts with the fight, and turns to its intense
/// variation while the player's health is low.
/// </summary>
public class AudioControllerInGame : MonoBehaviour
{
	[SerializeField]
	string m_musicGroup = "music_fight";

	[SerializeField]
	float m_lowHealthPercent = 30f;

	bool m_isIntense;

	public void Init()
	{
		m_isIntense = false;
		MasterAudio.PlaySound(m_musicGroup, 1f, null, 0f, "fight");
	}

	/// <summary>The player's health in percent after a hit.</summary>
	public void SetIntensityValue(float a_playerHealth)
	{
		bool l_isIntense = a_playerHealth < m_lowHealthPercent;
		if (l_isIntense != m_isIntense)
		{
			m_isIntense = l_isIntense;
			MasterAudio.PlaySound(m_musicGroup, 1f, null, 0f, m_isIntense ? "fight_intense" : "fight");
		}
	}

	public void PlayCustomSound(string a_group, string a_variation)
	{
		MasterAudio.PlaySound(a_group, 1f, null, 0f, a_variation);
	}
}

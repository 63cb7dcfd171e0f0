using UnityEngine;

/// <summary>
/// Plays the announcer's voice-over lines: each eVOType is a variation of one Master Audio sound
/// group.
/// </summary>
public class VoiceOverHandler : MonoBehaviour
{
	[SerializeField]
	private string m_soundGroup = "voiceover";

	/// <summary>
	/// Plays the line of a_type (NONE plays nothing).
	/// </summary>
	public void FireVo(eVOType a_type)
	{
		if (a_type == eVOType.NONE)
			return;
		MasterAudio.PlaySound(m_soundGroup, 1f, null, 0f, "vo_" + a_type.ToString().ToLower());
	}

	/// <summary>The fighters are in: the announcer welcomes them.</summary>
	public void Init(LevelController a_levelController)
	{
		FireVo(eVOType.WELCOMEFREAK);
	}
}

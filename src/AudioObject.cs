using System;
using UnityEngine;

/// <summary>
/// A sound set in the inspector: a Master Audio sound group, optionally one variation of it, with
/// its volume and delay.
/// </summary>
[Serializable]
public class AudioObject
{
	[SerializeField]
	private string m_soundGroup;
	[SerializeField]
	private string m_variationName;
	[SerializeField]
	private float m_volume = 1f;
	[SerializeField]
	private float m_delay;

	/// <summary>
	/// Plays the sound (nothing when no group is set).
	/// </summary>
	public void Play()
	{
		if (string.IsNullOrEmpty(m_soundGroup))
			return;
		MasterAudio.PlaySound(m_soundGroup, m_volume, null, m_delay, m_variationName);
	}
}

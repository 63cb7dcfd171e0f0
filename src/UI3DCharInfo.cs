using UnityEngine;

/// <summary>
/// How one zombie's model is shown in the menu: its key, where it stands on each screen (by
/// eUICharLocation) and its idle clips.
/// </summary>
[System.Serializable]
public class UI3DCharInfo
{
	public string m_zombieKey;
	public Player3DController.CharPlacement[] m_charPosOrientation;
	public AnimationClip[] m_charClips;

	/// <summary>Lets go of the clips when the menu goes.</summary>
	public void DeleteAllAnimationsOnDestroy()
	{
		m_charClips = null;
	}
}

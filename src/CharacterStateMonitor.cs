/*
 * Reduces the control script's state queries to one state a frame: LateUpdate polls them in
 * priority order, and CurrState returns the last result, which stays NONE until the first
 * LateUpdate.
 */
using Custom.UFE;

/// <summary>
/// Follows what a fighter is doing, read from its control script once a frame (in LateUpdate).
/// </summary>
public class CharacterStateMonitor
{
	public enum eCharacterStates
	{
		NONE,
		Idle,
		Moving,
		Blocking,
		Attacking,
		Reacting
	}

	ControlsScript m_controls;
	eCharacterStates m_currState = eCharacterStates.NONE;

	public CharacterStateMonitor(ControlsScript a_controls)
	{
		m_controls = a_controls;
	}

	public eCharacterStates CurrState
	{
		get { return m_currState; }
	}

	public void LateUpdate()
	{
		// The order sets priority: a fighter both in an action and moving reads as Attacking, and
		// a block reaction counts as Reacting, ahead of the block pose.
		if (m_controls.IsInAction())
			m_currState = eCharacterStates.Attacking;
		else if (m_controls.IsInReaction() || m_controls.IsInBlockReaction())
			m_currState = eCharacterStates.Reacting;
		else if (m_controls.IsInBlockPose())
			m_currState = eCharacterStates.Blocking;
		else if (m_controls.IsInMovement())
			m_currState = eCharacterStates.Moving;
		else if (m_controls.IsInIdle())
			m_currState = eCharacterStates.Idle;
		else
			m_currState = eCharacterStates.NONE;
	}
}

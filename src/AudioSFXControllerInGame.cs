using Custom.UFE;
using UnityEngine;

/// <summary>
/// A fighter's sound effects: each move it starts and each hit it takes plays its sound, named after
/// the zombie and the move.
/// </summary>
public class AudioSFXControllerInGame : MonoBehaviour
{
	[SerializeField]
	string m_sfxGroup = "sfx";

	CharacterController m_controller;

	public void Init(CharacterController a_controller)
	{
		m_controller = a_controller;
		a_controller.CallBackOnMove += PlayMoveSound;
		a_controller.CallBackOnReaction += PlayReactionSound;
	}

	void PlayMoveSound(MoveInfo a_move)
	{
		Play(a_move.m_eAnimationMovesState);
	}

	void PlayReactionSound(BasicMoveInfo a_reaction)
	{
		Play(a_reaction.m_eAnimationMovesState);
	}

	void Play(eAnimationMovesState a_state)
	{
		MasterAudio.PlaySound(m_sfxGroup, 1f, null, 0f, m_controller.MyZombieConfig.MyZombie.Key + "_" + a_state);
	}
}

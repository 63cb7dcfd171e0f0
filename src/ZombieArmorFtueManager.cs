using SecureData;
using UnityEngine;

/// <summary>
/// Runs the armour tutorial's phases in order, saving the phase reached so that a relaunch resumes
/// it; after the last one the armour tutorial is done (its flag saved) and the lab's tabs are free
/// again.
/// </summary>
public class ZombieArmorFtueManager : FtueManagerBase
{
	[SerializeField]
	private ZombieStoreFtue m_zombieStoreFtue;

	protected override void Start()
	{
		GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_ZOMBIE_ARMOR;
		OnReset();
		m_currentPhase = GameManager.Instance.MyFtueManager.FtuePrefData.ZombieArmorPhase;
		SetPhaseToCurrent();
	}

	public override void OnCurrentPhaseEnd()
	{
		NextPhase();
		GameManager.Instance.MyFtueManager.FtuePrefData.ZombieArmorPhase = m_currentPhase;
		if (m_currentPhase < m_phaseList.Count)
		{
			SetPhaseToCurrent();
		}
		else
		{
			FinishArmorFtue();
		}
	}

	/// <summary>Shows the manager; its first call starts the tutorial (Start), later ones the current phase.</summary>
	public override void SetPhaseToCurrent()
	{
		gameObject.SetActive(true);
		if (IsStartCall)
		{
			base.SetPhaseToCurrent();
		}
		IsStartCall = true;
	}

	private void FinishArmorFtue()
	{
		GameManager l_game = GameManager.Instance;
		l_game.ISZombieArmorFTUE = false;
		l_game.MyFtueManager.FtuePrefData.SetGetZombieArmorState = false;
		l_game.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.NONE;
		m_zombieStoreFtue.ISLock = false;
		m_zombieStoreFtue.ResetAll(ZombieStoreFtueState.ZOMBIE_ARMOR);
		m_zombieStoreFtue.SetCurrentState();
		l_game.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
	}
}

using SecureData;

/// <summary>
/// The tutorial fight's wait between the intros and the countdown: the fight tutorial shows (its
/// first phase is the character's popup), or, when the tutorial is no longer to be taught, goes
/// straight to its skipped form, which starts the countdown.
/// </summary>
public class InGameStateFtuePopup : InGameStateBase
{
	public InGameStateFtuePopup(eInGameStates a_stateId, InGameFightModeBase a_fightMode) : base(a_stateId, a_fightMode)
	{
	}

	public override void OnEnter()
	{
		InGameFtueManager l_ftue = LvlController.CurrentFTUEMgr as InGameFtueManager;
		if (l_ftue == null)
		{
			return;
		}
		if (GameManager.Instance.ISInGameFTUE)
		{
			l_ftue.gameObject.SetActive(true);
		}
		else
		{
			l_ftue.OnFtueSkip();
		}
	}
}

using SecureData;

/// <summary>
/// The sunshine animation as a menu screen, shown after a fight that collected sunshine. The fight
/// then skips the result screen's choice, so the result screen follows once the animation is done.
/// </summary>
public class SunshineAnimState : UIStateBase
{
	public SunshineAnimState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData)
		: base(a_stateNumber, a_stateName, a_sharedStateData)
	{
	}

	public override void Init()
	{
		((SunshineAnimation)m_stateController).OnSunshineDone = OnSunshineDone;
		m_stateController.SetActive(false);
	}

	private void OnSunshineDone()
	{
		((MainMenuUIController)m_uiController).StateMachine.ChangeState(eMenuStates.RESULT);
	}
}

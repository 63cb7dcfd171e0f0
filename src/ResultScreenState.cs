using SecureData;

/// <summary>
/// The fight's result as a menu screen. Entering shows what the fight's result calculation left.
/// </summary>
public class ResultScreenState : UIStateBase
{
	public ResultScreenState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData)
		: base(a_stateNumber, a_stateName, a_sharedStateData)
	{
	}

	public override void Init()
	{
		m_stateController.SetActive(false);
	}

	public override void Enter()
	{
		base.Enter();
		((ResultScreenController)m_stateController).SetResult();
	}
}

/// <summary>
/// A state of a state machine: its number, and the steps the machine runs on it.
/// </summary>
public class CZF_StateBase
{
	private uint m_stateNumber;

	public CZF_StateBase(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData)
	{
		m_stateNumber = a_stateNumber;
	}

	/// <summary>
	/// The key of this state in its machine.
	/// </summary>
	public uint StateNumber
	{
		get { return m_stateNumber; }
	}

	/// <summary>
	/// Runs once, when the machine has built all its states.
	/// </summary>
	public virtual void Init()
	{
	}

	/// <summary>
	/// Runs when the machine moves to this state.
	/// </summary>
	public virtual void Enter()
	{
	}

	/// <summary>
	/// Runs when the machine moves from this state to another.
	/// </summary>
	public virtual void Leave()
	{
	}

	/// <summary>
	/// Runs every frame the machine is updated while this state is current.
	/// </summary>
	public virtual void OnUpdate()
	{
	}

	/// <summary>
	/// Runs when the machine's owner is destroyed.
	/// </summary>
	public virtual void OnDestroy()
	{
	}
}

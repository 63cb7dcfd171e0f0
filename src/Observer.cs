/// <summary>
/// Watches one fighter for the others that need to know about it.
/// </summary>
public class Observer
{
	CharacterController m_observed;

	public Observer(CharacterController a_observed)
	{
		m_observed = a_observed;
	}
}

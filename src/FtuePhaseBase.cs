using UnityEngine;

/// <summary>
/// The base of a tutorial phase: shown by its manager, it tells the manager when it ends.
/// </summary>
public abstract class FtuePhaseBase : MonoBehaviour
{
	protected MyDelegates.DelegateVoid m_onEnd;

	public virtual void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
	{
		m_onEnd = a_onEnd;
	}

	public virtual void SetThisPhase()
	{
	}

	/// <summary>The phase hides and tells its manager.</summary>
	protected virtual void EndPhase()
	{
		gameObject.SetActive(false);
		if (m_onEnd != null)
		{
			m_onEnd();
		}
	}
}

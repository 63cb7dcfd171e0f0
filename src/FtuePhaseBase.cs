using UnityEngine;

/// <summary>
/// The base of a tutorial phase: shown by its manager, it tells the manager when it ends. The Unity
/// messages and the On* hooks are the phases' own; the base adds nothing to them.
/// </summary>
public abstract class FtuePhaseBase : MonoBehaviour
{
	protected MyDelegates.DelegateVoid m_onEnd;

	/// <summary>The manager that showed this phase.</summary>
	protected internal FtueManagerBase m_ftueMag;

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual void OnLeave()
	{
	}

	public virtual void OnResetDefault()
	{
	}

	public virtual void OnTap()
	{
	}

	public virtual void RegisterDel(MyDelegates.DelegateVoid a_onEnd)
	{
		m_onEnd = a_onEnd;
	}

	/// <summary>The phase shows; its Start runs before its first frame.</summary>
	public virtual void SetThisPhase()
	{
		gameObject.SetActive(true);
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

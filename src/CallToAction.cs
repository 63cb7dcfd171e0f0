using UnityEngine;

/// <summary>
/// A highlight that draws the player's eye to something (a blinking crown, an FTUE pointer). It
/// plays its tweens while started and, when given a parent object, stays on that object's
/// position.
/// </summary>
public class CallToAction : MonoBehaviour
{
	/// <summary>
	/// The highlight's tweens.
	/// </summary>
	public TweenAnimation m_tweener = new TweenAnimation();

	/// <summary>
	/// The object the highlight points at; null leaves it where it is.
	/// </summary>
	public GameObject m_Parent;

	private bool m_isStarted;

	/// <summary>
	/// True starts the highlight's tweens from the beginning; false stops them and puts them back
	/// to their start.
	/// </summary>
	public bool StartCallToAction
	{
		set
		{
			m_isStarted = value;
			m_tweener.Reset();
			if (value)
			{
				m_tweener.PlayAnimation(true);
			}
		}
	}

	/// <summary>
	/// Stops the highlight and puts its tweens back to their start.
	/// </summary>
	public void OnReset()
	{
		m_isStarted = false;
		m_tweener.Reset();
	}

	/// <summary>
	/// Re-enabling restarts a started highlight from the beginning.
	/// </summary>
	private void OnEnable()
	{
		if (m_isStarted)
		{
			StartCallToAction = true;
		}
	}

	private void OnDisable()
	{
		m_tweener.Reset();
	}

	private void Update()
	{
		if (m_isStarted && m_Parent != null)
		{
			transform.position = m_Parent.transform.position;
		}
	}
}

using System;
using UnityEngine;

/// <summary>
/// One step of an AnimationsCustom timeline: at AnimStartTime seconds its object animates as
/// AnimType says and its event fires.
/// </summary>
[Serializable]
public class Anim
{
	[SerializeField]
	private GameObject m_animGO;

	[SerializeField]
	private float m_animStartTime;

	[SerializeField]
	private eAnimationType m_animType;

	private EventDelegate m_eventToFire;

	private AnimationsCustom m_parent;

	private bool m_isFired;

	/// <summary>The object this step animates.</summary>
	public GameObject AnimGO
	{
		get { return m_animGO; }
		set { m_animGO = value; }
	}

	/// <summary>Seconds from the start of the timeline.</summary>
	public float AnimStartTime
	{
		get { return m_animStartTime; }
		set { m_animStartTime = value; }
	}

	public eAnimationType AnimType
	{
		get { return m_animType; }
		set { m_animType = value; }
	}

	/// <summary>Fired when the step's time comes.</summary>
	public EventDelegate EventToFire
	{
		get { return m_eventToFire; }
		set { m_eventToFire = value; }
	}

	/// <summary>The timeline this step belongs to.</summary>
	public AnimationsCustom Parent
	{
		get { return m_parent; }
		set { m_parent = value; }
	}

	/// <summary>True once the step has run in the current play.</summary>
	public bool IsFired
	{
		get { return m_isFired; }
	}

	/// <summary>
	/// Makes the step wait for its time again; a tweened object goes back to its tween start.
	/// </summary>
	public void Reset()
	{
		m_isFired = false;
		if (m_animType == eAnimationType.Tween && m_animGO != null)
		{
			UITweener[] l_tweens = m_animGO.GetComponents<UITweener>();
			for (int i = 0; i < l_tweens.Length; i++)
			{
				l_tweens[i].ResetToBeginning();
				l_tweens[i].enabled = false;
			}
		}
	}

	/// <summary>
	/// Runs the step: shows its object, plays its tweens when it is a Tween step, then fires its
	/// event.
	/// </summary>
	public void Fire()
	{
		m_isFired = true;
		if (m_animGO != null)
		{
			m_animGO.SetActive(true);
			if (m_animType == eAnimationType.Tween)
			{
				UITweener[] l_tweens = m_animGO.GetComponents<UITweener>();
				for (int i = 0; i < l_tweens.Length; i++)
				{
					l_tweens[i].PlayForward();
				}
			}
		}
		if (m_eventToFire != null)
		{
			m_eventToFire.Execute();
		}
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A timeline of Anim steps. PlayAnimation runs each step when its start time is reached, and
/// once every step has run and TotalTimeInSeconds has passed, the timeline stops and calls
/// CallBackOnDone.
/// </summary>
public class AnimationsCustom : MonoBehaviour
{
	[SerializeField]
	private List<Anim> m_tweenAnimList;

	[SerializeField]
	private float m_totalTimeInSeconds = 1f;

	private float m_time;

	private bool m_isPlaying;

	/// <summary>
	/// Called once when a play ends.
	/// </summary>
	public Action CallBackOnDone { get; set; }

	/// <summary>
	/// The timeline's length in seconds; it ends no earlier than this.
	/// </summary>
	public float TotalTimeInSeconds
	{
		get { return m_totalTimeInSeconds; }
		set { m_totalTimeInSeconds = value; }
	}

	/// <summary>
	/// The steps, in any order; each runs at its own start time.
	/// </summary>
	public List<Anim> TweenAnimList
	{
		get { return m_tweenAnimList; }
		set { m_tweenAnimList = value; }
	}

	/// <summary>
	/// Stops the timeline and sets every step back to waiting.
	/// </summary>
	public void Reset()
	{
		m_isPlaying = false;
		m_time = 0f;
		if (m_tweenAnimList != null)
		{
			for (int i = 0; i < m_tweenAnimList.Count; i++)
			{
				if (m_tweenAnimList[i] != null)
				{
					m_tweenAnimList[i].Reset();
				}
			}
		}
	}

	/// <summary>
	/// Starts the timeline from its current time. Steps due at 0 run at once.
	/// </summary>
	public void PlayAnimation()
	{
		m_isPlaying = true;
		Step();
	}

	private void Update()
	{
		if (!m_isPlaying)
		{
			return;
		}
		m_time += Time.deltaTime;
		Step();
	}

	/// <summary>
	/// Runs the steps that are due, and ends the play when all have run and the time is up.
	/// </summary>
	private void Step()
	{
		bool l_isAllFired = true;
		if (m_tweenAnimList != null)
		{
			for (int i = 0; i < m_tweenAnimList.Count; i++)
			{
				Anim l_anim = m_tweenAnimList[i];
				if (l_anim == null || l_anim.IsFired)
				{
					continue;
				}
				if (l_anim.AnimStartTime <= m_time)
				{
					l_anim.Fire();
				}
				else
				{
					l_isAllFired = false;
				}
			}
		}

		if (l_isAllFired && m_time >= m_totalTimeInSeconds)
		{
			m_isPlaying = false;
			if (CallBackOnDone != null)
			{
				CallBackOnDone();
			}
		}
	}
}

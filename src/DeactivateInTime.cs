using System;
using UnityEngine;

/// <summary>
/// A timer on an object: once enabled, after Duration seconds it calls CallBack.
/// </summary>
public class DeactivateInTime : MonoBehaviour
{
	float m_timeLeft;
	bool m_isRunning;

	public event Action CallBack;

	public float Duration { get; set; }

	public void EnableTimer()
	{
		m_timeLeft = Duration;
		m_isRunning = true;
	}

	void Update()
	{
		if (!m_isRunning)
		{
			return;
		}
		m_timeLeft -= Time.deltaTime;
		if (m_timeLeft <= 0f)
		{
			m_isRunning = false;
			if (CallBack != null)
			{
				CallBack();
			}
		}
	}
}

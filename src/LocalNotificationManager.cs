using System;
using System.Collections.Generic;
using UnityEngine;
using SecureData;

/// <summary>
/// Local reminders for the running timers (deliveries, refills, deals). The device has no
/// notification service here, so a scheduled reminder is kept in a list and printed.
/// </summary>
public class LocalNotificationManager
{
	private GameManager m_gameManager;

	private List<KeyValuePair<string, DateTime>> m_scheduled = new List<KeyValuePair<string, DateTime>>();

	/// <summary>
	/// Takes the game manager directly, as it is built inside GameManager's constructor.
	/// </summary>
	public LocalNotificationManager(GameManager a_gameManager)
	{
		m_gameManager = a_gameManager;
	}

	/// <summary>
	/// On pause, schedules a reminder for the end of each running timer; on resume, cancels them.
	/// </summary>
	public void OnApplicationPause(bool a_pauseStatus)
	{
		CancelAll();

		if (a_pauseStatus)
		{
			foreach (Timeobject l_timer in m_gameManager.TimerMgr.m_timerList)
			{
				if (!l_timer.m_isTimerUp && l_timer.TimeRemainingInSeconds > 0)
				{
					DateTime l_fireTime = DateTime.Now.AddSeconds(l_timer.TimeRemainingInSeconds);
					m_scheduled.Add(new KeyValuePair<string, DateTime>(l_timer.m_key, l_fireTime));
					Debug.Log("Local notification scheduled: " + l_timer.m_key + " at " + l_fireTime.ToString("yyyy-MM-dd HH:mm:ss"));
				}
			}
		}
	}

	private void CancelAll()
	{
		if (m_scheduled.Count > 0)
		{
			Debug.Log("Local notifications cancelled: " + m_scheduled.Count);
			m_scheduled.Clear();
		}
	}
}

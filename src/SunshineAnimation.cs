using System;
using UnityEngine;

/// <summary>
/// The sunshine meter's animation after a fight that collected sunshine, the screen of the menu's
/// SUNSHINE_ANIM state. The first time it shows, the sunshine tutorial shows over it and its last tap
/// ends it; otherwise it ends by itself once played. Either way OnSunshineDone is called, so the screen
/// that showed it can go on.
/// </summary>
public class SunshineAnimation : SecureData.UIControllerBase
{
	/// <summary>Called when the animation is over.</summary>
	public Action OnSunshineDone;

	[SerializeField]
	private FtueSunshineManager m_sunshineFtue;

	/// <summary>Seconds the animation plays when no tutorial ends it.</summary>
	[SerializeField]
	private float m_duration = 2.0f;

	void OnEnable()
	{
		if (SecureData.GameManager.Instance.ISSunshineFTUE)
		{
			m_sunshineFtue.gameObject.SetActive(true);
		}
		else
		{
			Invoke("EndAnimation", m_duration);
		}
	}

	private void EndAnimation()
	{
		if (OnSunshineDone != null)
		{
			OnSunshineDone();
		}
	}
}

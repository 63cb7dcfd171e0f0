using System;
using UnityEngine;

/// <summary>
/// The sunshine meter's animation after a fight that collected sunshine. The first time it shows, the
/// sunshine tutorial shows over it. Whoever ends it (the sunshine tutorial's last tap) calls
/// OnSunshineDone, so the screen that showed it can go on.
/// </summary>
public class SunshineAnimation : MonoBehaviour
{
	/// <summary>Called when the animation is over.</summary>
	public Action OnSunshineDone;

	[SerializeField]
	private FtueSunshineManager m_sunshineFtue;

	void OnEnable()
	{
		if (SecureData.GameManager.Instance.ISSunshineFTUE)
		{
			m_sunshineFtue.gameObject.SetActive(true);
		}
	}
}

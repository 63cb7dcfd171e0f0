using System.Collections;
using UnityEngine;

/// <summary>
/// The HUD's sunshine meter. After a rip-off that won sunshine it fills up to the player's new
/// share of the leagues' sunshine over a second, then says it is done.
/// </summary>
public class InGameSunShineMeter : MonoBehaviour
{
	[SerializeField]
	UIProgressBar m_meter;

	[SerializeField]
	float m_fillTime = 1f;

	/// <summary>Fills the meter after a_delay seconds, then calls a_onDone.</summary>
	public void StartSunShineFilling(MyDelegates.DelegateVoid a_onDone, float a_delay)
	{
		StartCoroutine(Fill(a_onDone, a_delay));
	}

	IEnumerator Fill(MyDelegates.DelegateVoid a_onDone, float a_delay)
	{
		yield return new WaitForSeconds(a_delay);
		SecureData.GameManager l_game = SecureData.GameManager.Instance;
		int l_total = ((SecureData.LeagueManager)l_game.CurrentGameModeManager).GetTotalSunShineForLeagues();
		float l_target = l_total > 0 ? Mathf.Clamp01((float)l_game.PlayerProfile.SunShine.Collected / l_total) : 1f;
		float l_start = m_meter.value;
		for (float l_time = 0f; l_time < m_fillTime; l_time += Time.deltaTime)
		{
			m_meter.value = Mathf.Lerp(l_start, l_target, l_time / m_fillTime);
			yield return null;
		}
		m_meter.value = l_target;
		a_onDone();
	}
}

using I2.Loc;
using UnityEngine;

/// <summary>
/// The big texts of the fight ("FIGHT!", "RIP NOW!", "BLOCKED", move names, bonuses): one at a time,
/// shown for a moment on the HUD's label.
/// </summary>
public class InGameTextHandler : MonoBehaviour
{
	[SerializeField]
	UILabel m_label;

	[SerializeField]
	float m_showTime = 1f;

	float m_timeLeft;

	public void ShowFight() { ShowText(ScriptLocalization.Get("KEY_INGAME_FIGHT")); }
	public void ShowRIPNow() { ShowText(ScriptLocalization.Get("KEY_INGAME_RIP_NOW")); }
	public void ShowRIP() { ShowText(ScriptLocalization.Get("KEY_INGAME_RIP")); }
	public void ShowBlocked() { ShowText(ScriptLocalization.Get("KEY_INGAME_BLOCKED")); }
	public void ShowMissed() { ShowText(ScriptLocalization.Get("KEY_INGAME_MISSED")); }

	public void ShowText(string a_text)
	{
		m_label.text = a_text;
		m_label.gameObject.SetActive(true);
		m_timeLeft = m_showTime;
	}

	void Update()
	{
		if (m_timeLeft <= 0f)
		{
			return;
		}
		m_timeLeft -= Time.deltaTime;
		if (m_timeLeft <= 0f)
		{
			m_label.gameObject.SetActive(false);
		}
	}
}

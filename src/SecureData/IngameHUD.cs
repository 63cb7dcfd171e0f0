using UnityEngine;

namespace SecureData
{
	/// <summary>
	/// One fighter's bars on the fight HUD: health, and the three special bars, which fill one after
	/// another.
	/// </summary>
	public class IngameHUD : MonoBehaviour
	{
		[SerializeField]
		UIProgressBar m_healthBar;

		[SerializeField]
		UIProgressBar[] m_spBars;

		/// <summary>The health the full bar stands for.</summary>
		public float MaxHealth { get; set; }

		/// <summary>Shows a_currentHealth; a_isHit is false for health given back.</summary>
		public void CurrentHealth(float a_currentHealth, bool a_isHit)
		{
			m_healthBar.value = Mathf.Clamp01(a_currentHealth / MaxHealth);
		}

		/// <summary>Shows the fill of the three special bars (0 to 1).</summary>
		public void ShowSP(float a_sp1, float a_sp2, float a_sp3, bool a_isOpponent, bool a_showGradual)
		{
			m_spBars[0].value = a_sp1;
			m_spBars[1].value = a_sp2;
			m_spBars[2].value = a_sp3;
		}
	}
}

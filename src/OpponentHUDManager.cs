using UnityEngine;

/// <summary>
/// The opponent's side of the fight HUD: its bars and the icons of the boosts it brings.
/// </summary>
public class OpponentHUDManager : SecureData.IngameHUD
{
	[SerializeField]
	UISprite[] m_aiBoostIcons;

	/// <summary>The opponent's boost icons go (the fight is decided).</summary>
	public void DisableAIBoostButtons()
	{
		foreach (UISprite l_icon in m_aiBoostIcons)
		{
			l_icon.gameObject.SetActive(false);
		}
	}
}

/*
 * Shows or hides a gold or silver pack card's root and amount together, and resizes the pack
 * sprite to its native pixel size whenever visibility or the sprite name changes.
 */
using UnityEngine;

public class IAPGoldSilverTypeIconController : MonoBehaviour {
	
	#pragma warning disable 649
	#pragma warning disable 169

	[SerializeField] private GameObject m_root;
	[SerializeField] private UISprite m_packIcon;
	[SerializeField] private GameObject m_Amount;


	#pragma warning restore 649
	#pragma warning restore 169
	
	public bool SetVisibility
	{
		set{
			m_root.SetActive(value);
			m_Amount.SetActive(value);
			m_packIcon.MakePixelPerfect();
		}
	}

	public string PackIcon
	{
		set
		{
			m_packIcon.spriteName = value;
			m_packIcon.MakePixelPerfect();
		}
	}

}

/*
 * Shows one gacha result item, either as a texture or as a named sprite, each with its own
 * optional tween. The two icon setters exclude each other: each one enables its own widget and
 * disables the other, so the last one set is the one that shows. SetTextureSize then sizes the
 * widget that suits the item category, and PlayTween restarts the tween for the given sprite type.
 */
using UnityEngine;
using SecureData;
#pragma warning disable 618
public class CommonGacha:MonoBehaviour
{
	[SerializeField]
	private UITweener m_tweenerICon;
	[SerializeField]
	private UITweener m_tweenerSprit;
	#region Exposed To Inspector 
	[SerializeField]
	private UILabel m_commonHeader;
	[SerializeField]
	private UILabel m_commonText;
	[SerializeField]
	private UITexture m_commonIcon;
	[SerializeField]
	private UISprite m_spriteIcon;

	#endregion
	#region Set Properties
	public Texture  SetCommonIcon
	{
		set{ 
			m_commonIcon.mainTexture=value;
			m_spriteIcon.enabled=false;
			m_commonIcon.enabled=true;
		}
	}
	public string SetSpriteIcon 
	{
		set{ 
			m_spriteIcon.spriteName=value;
			m_spriteIcon.enabled=true;
			m_commonIcon.enabled=false;
		}
	}
	#endregion
	// Use this for initialization
	void Start ()
	{
		// Both tweeners are set to their start values so nothing shows mid-animation before
		// PlayTween runs; either one may be left unassigned.
		if(m_tweenerICon!=null)
		{
			m_tweenerICon.ResetToBeginning();
		}
		if(m_tweenerSprit!=null)
		{
			m_tweenerSprit.ResetToBeginning();
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void PlayTween(bool _isPlay,eSpriteType _type)
	{
		// ICON plays the icon tweener and any other type plays the sprite tweener. Resetting
		// first makes each call restart from the beginning.
		if (_type == eSpriteType.ICON)
		{
			if (m_tweenerICon != null)
			{
				m_tweenerICon.ResetToBeginning();
				m_tweenerICon.enabled = true;
				m_tweenerICon.Play(_isPlay);
			}
		}
		else if (m_tweenerSprit != null)
		{
			m_tweenerSprit.ResetToBeginning();
			m_tweenerSprit.enabled = true;
			m_tweenerSprit.Play(_isPlay);
		}
	}

	/// <summary>
	/// Zombie, weapon and armor size the texture to 150x150, the two energy categories size the
	/// sprite to 75x118, and any other category sizes the texture to 180x180.
	/// </summary>
	public void SetTextureSize(eGachaItemCategory _type)
	{
		switch(_type)
		{
		case eGachaItemCategory.ZOMBIE:
			m_commonIcon.SetDimensions(150,150);
			break;
		case eGachaItemCategory.WEAPON:
			m_commonIcon.SetDimensions(150,150);
			break;
		case eGachaItemCategory.ARMOR:
			m_commonIcon.SetDimensions(150,150);
			break;
		case eGachaItemCategory.BOOST:
			// Sizes the sprite from its atlas entry, so the sprite name should already be set
			// through SetSpriteIcon.
			m_spriteIcon.MakePixelPerfect();
			break;
		case eGachaItemCategory.ENERGY_FILL:
		case eGachaItemCategory.ENERGY_SLOTS:
			m_spriteIcon.SetDimensions(75,118);
			break;
		default :
			m_commonIcon.SetDimensions(180,180);
			break;
		}
	}
}

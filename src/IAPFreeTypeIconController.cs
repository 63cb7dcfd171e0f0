/*
 * Fills the free-offer part of a store card. SetFreeTypeCard shows the free root, chooses which
 * currency root stays visible, sets the cost label to the localized free text and adds an icon
 * prefab chosen by the product's free type. Currency roots are hidden for offerwall products and
 * for Facebook-like, YouTube and Twitter products whose saved flag is set. Otherwise the currency
 * type picks gold, silver or neither.
 */
using UnityEngine;

public class IAPFreeTypeIconController : MonoBehaviour {

	#pragma warning disable 649
	#pragma warning disable 169

	[SerializeField] private GameObject m_freeRoot;
	[SerializeField] private GameObject m_OfferWall;
	[SerializeField] private GameObject m_youTubePrefab;
	[SerializeField] private GameObject m_faceBookLike;
	[SerializeField] private GameObject m_watchVideo;
	[SerializeField] private GameObject m_twitterPreab;
	[SerializeField] private GameObject m_rateUsPrefab;
	[SerializeField] private GameObject m_earnNowSliverPrefab;
	[SerializeField] private GameObject m_earnNowGoldPrefab;
	[SerializeField] private UILabel m_originalCostLab;
	[SerializeField] private GameObject m_freeIconRoot;
	[SerializeField] private GameObject m_goldRoot;
	[SerializeField] private GameObject m_silverRoot;
	[SerializeField] private GameObject m_FreeCostRoot;


	#pragma warning restore 649
	#pragma warning restore 169
	
	public bool FreeVisibility
	{
		set{
			m_freeRoot.SetActive(value);
		}
	}

	public void SetFreeTypeCard(UFZStroeProduct a_product)
	{
		m_freeRoot.SetActive(true);
		// Saved flags are looked up by the enum name, such as "TWITTER". When a flag is unset,
		// those products fall through to the currency checks.
		if(a_product.m_freeIapTYpe == FreeIAPType.OFFERWALL ||
		   (a_product.m_freeIapTYpe == FreeIAPType.FACEBOOK_LIKE && DataSaveUtility.Instance.GetBool(FreeIAPType.FACEBOOK_LIKE.ToString()))||
		   (a_product.m_freeIapTYpe == FreeIAPType.YOU_TUBE && DataSaveUtility.Instance.GetBool(FreeIAPType.YOU_TUBE.ToString()))||
		   (a_product.m_freeIapTYpe == FreeIAPType.TWITTER && DataSaveUtility.Instance.GetBool(FreeIAPType.TWITTER.ToString())))
		{
			m_silverRoot.SetActive(false);
			m_goldRoot.SetActive(false);
		}
		else if (a_product.m_eCurrencyType == SecureData.eCurrencyType.CURRENCY_GOLD_COINS)
		{
			m_goldRoot.SetActive(true);
			m_silverRoot.SetActive(false);
		}
		else if (a_product.m_eCurrencyType == SecureData.eCurrencyType.CURRENCY_SILVER_COINS)
		{
			m_silverRoot.SetActive(true);
			m_goldRoot.SetActive(false);
		}
		else
		{
			m_silverRoot.SetActive(false);
			m_goldRoot.SetActive(false);
		}


		m_FreeCostRoot.SetActive(true);

		m_originalCostLab.text = I2.Loc.ScriptLocalization.Get("KEY_FREE");
		// Fixed font size for the free text.
		m_originalCostLab.fontSize = 25;

		SetIcon(a_product);
	}

	/// <summary>
	/// Each call adds a new child under m_freeIconRoot. EARN_NOW picks the silver or gold prefab
	/// from the product type. Any type without a case adds nothing, so the null check skips
	/// activation.
	/// </summary>
	void SetIcon(UFZStroeProduct _product)
	{
		GameObject gameObject = null;

		switch (_product.m_freeIapTYpe)
		{
		case FreeIAPType.YOU_TUBE:
			gameObject = NGUITools.AddChild(m_freeIconRoot, m_youTubePrefab);
			break;
		case FreeIAPType.TWITTER:
			gameObject = NGUITools.AddChild(m_freeIconRoot, m_twitterPreab);
			break;
		case FreeIAPType.EARN_NOW:
			if(_product.m_productType == ProductType.SILVER)
			{
				gameObject = NGUITools.AddChild(m_freeIconRoot, m_earnNowSliverPrefab);
			}
			else
			{
				gameObject = NGUITools.AddChild(m_freeIconRoot, m_earnNowGoldPrefab);

			}
			break;
		case FreeIAPType.FACEBOOK_LIKE:
			gameObject = NGUITools.AddChild(m_freeIconRoot, m_faceBookLike);
			break;
		case FreeIAPType.RATEUS:
			gameObject = NGUITools.AddChild(m_freeIconRoot, m_rateUsPrefab);
			break;
		case FreeIAPType.WATCHVIDEO:
			gameObject = NGUITools.AddChild(m_freeIconRoot, m_watchVideo);
			break;
		case FreeIAPType.OFFERWALL:
			gameObject = NGUITools.AddChild(m_freeIconRoot, m_OfferWall);
			break;
		
		}
		if(gameObject != null)
		{
			gameObject.SetActive(true);
		}

	}

	/// <summary>
	/// Maps each free type to a fixed English caption and returns an empty string for any other
	/// type.
	/// </summary>
	string GetText(UFZStroeProduct _product)
	{
		string loc_freeText = string.Empty;

		switch (_product.m_freeIapTYpe)
		{
		case FreeIAPType.FACEBOOK_LIKE:
			loc_freeText = "LIKE US";
			break;
		case FreeIAPType.YOU_TUBE:
			loc_freeText = "YOU TUBE";
			break;
		case FreeIAPType.TWITTER:
			loc_freeText = "SHOWOFFER";
			break;
		case FreeIAPType.RATEUS:
			loc_freeText = "RATE US";
			break;
		case FreeIAPType.WATCHVIDEO:
			loc_freeText = "WATCH VIEDO";
			break;
		case FreeIAPType.OFFERWALL:
			loc_freeText = "FREE COINS!";
			break;
		case FreeIAPType.EARN_NOW:
			loc_freeText = "EARN NOW";
			break;
		default:
			break;
		}



		return loc_freeText;
	}

}

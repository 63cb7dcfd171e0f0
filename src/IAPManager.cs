/*
 * Survives scene loads. On Start it hands the serialized product list to the GameManager and asks
 * its IAP store to refresh pricing data.
 */
using UnityEngine;
using SecureData;


public class IAPManager : MonoBehaviour {

	#pragma warning disable 169
	#pragma warning disable 649
	[SerializeField] UFZProductsdata m_productsData;
	#pragma warning restore 649
	#pragma warning restore 169

	GameManager m_gameManager;
	void	Start () 
	{
		Utility.PrintDebugMsg("UZF Debug : IAP Manager Init Start " + Time.realtimeSinceStartup);
		DontDestroyOnLoad(this);
		m_gameManager = GameManager.Instance;
		Initialise ();
		Utility.PrintDebugMsg("UZF Debug : IAP Manager Init Done " + Time.realtimeSinceStartup);

	}
	
	void	Update () 
	{
	}	

	/// <summary>
	/// Relies on m_gameManager cached in Start, and does nothing when no product data asset is
	/// assigned.
	/// </summary>
	public void Initialise()
	{			
		if(m_productsData!=null)
		{
			m_gameManager.GetStoreProductList = m_productsData.Products;
			m_gameManager.GetIAPStore.UpdatePricingToolData();
		
		}
			
	}


		

}

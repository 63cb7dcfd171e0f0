using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The products asset of the store: every product the store can sell, as IAPManager hands them to
/// GameManager.GetStoreProductList.
/// </summary>
public class UFZProductsdata : ScriptableObject
{
	[SerializeField]
	private List<UFZStroeProduct> m_products = new List<UFZStroeProduct>();

	/// <summary>The products, in the order the store lists them.</summary>
	public List<UFZStroeProduct> Products
	{
		get { return m_products; }
	}
}

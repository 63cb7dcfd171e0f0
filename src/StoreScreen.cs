using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tab of the store screen: a grid with a cell per product of its list. A cell is filled by
/// its own view component (SetSilverGoldItem, or SetFreeTypeCard on the free tab, and
/// SetPackImage for packs), and a tap on it buys the product.
/// </summary>
public class StoreScreen : MonoBehaviour
{
	#region Variables
	/// <summary>The tab this screen shows.</summary>
	public eIAPTabs m_ScreenType;
	/// <summary>Root shown while this tab is selected.</summary>
	public GameObject m_Root;
	/// <summary>Plays the cells in.</summary>
	public PlayAnimation m_playAnimation;

	[SerializeField]
	private UIGrid m_grid;
	[SerializeField]
	private GameObject m_itemPrefab;

	private List<UFZStroeProduct> m_productList = new List<UFZStroeProduct>();
	private List<GameObject> m_items = new List<GameObject>();
	private Action<eIAPTabs> m_callPlacementAction;
	#endregion

	#region Properties
	/// <summary>The products shown; CreateList builds their cells.</summary>
	public List<UFZStroeProduct> SetProductList
	{
		set { m_productList = value; }
	}

	/// <summary>Called with this tab when it is shown.</summary>
	public Action<eIAPTabs> CallPlacementAction
	{
		set { m_callPlacementAction = value; }
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Adds a cell for each product under the grid, named by the product id.
	/// </summary>
	public void CreateList()
	{
		foreach (UFZStroeProduct l_product in m_productList)
		{
			GameObject l_item = NGUITools.AddChild(m_grid.gameObject, m_itemPrefab);
			l_item.name = l_product.productID;
			UIEventListener.Get(l_item).onClick = OnItemClicked;
			m_items.Add(l_item);
			SetItem(l_item, l_product);
		}
		m_grid.Reposition();
	}

	/// <summary>
	/// Refills the cells with their products' current prices.
	/// </summary>
	public void UpdtaeList()
	{
		for (int i = 0; i < m_items.Count && i < m_productList.Count; i++)
		{
			SetItem(m_items[i], m_productList[i]);
		}
	}

	/// <summary>
	/// Removes every cell.
	/// </summary>
	public void Remove()
	{
		foreach (GameObject l_item in m_items)
		{
			Destroy(l_item);
		}
		m_items.Clear();
	}

	/// <summary>Lays the cells out again.</summary>
	public void RepostionList()
	{
		m_grid.Reposition();
	}

	/// <summary>
	/// Plays the cells in and reports that the tab is shown.
	/// </summary>
	public void playAnimation()
	{
		m_playAnimation.OnInitialised();
		if (m_callPlacementAction != null)
			m_callPlacementAction(m_ScreenType);
	}
	#endregion

	#region Private methods
	void SetItem(GameObject a_item, UFZStroeProduct a_product)
	{
		if (m_ScreenType == eIAPTabs.FreeCoins)
		{
			a_item.GetComponent<IAPFreeTypeIconController>().SetFreeTypeCard(a_product);
		}
		else
		{
			LimitedDealItem l_cell = a_item.GetComponent<LimitedDealItem>();
			l_cell.SetSilverGoldItem(a_product);
			if (a_product.m_productType == ProductType.PACK)
				l_cell.SetPackImage(SecureData.GameManager.Instance.GetIAPStore.GetPackImage(a_product));
		}
	}

	void OnItemClicked(GameObject a_item)
	{
		int l_index = m_items.IndexOf(a_item);
		if (l_index >= 0 && l_index < m_productList.Count)
			SecureData.GameManager.Instance.GetIAPStore.BuyProduct(m_productList[l_index]);
	}
	#endregion
}

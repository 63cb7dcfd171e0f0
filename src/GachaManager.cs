using System;
using System.Collections.Generic;
using SecureData;

/// <summary>
/// The gacha ("mystery draw") tables, read from GachaConfig/: GachaPrices ("DrawType,Gold,Silver"),
/// GachaProb ("DrawType,CatID,Probability": the chance in percent that a draw of that canister
/// comes from that category) and one item table per canister, Bronze/Silver/Gold
/// ("CatID,Category,ItemID,Quantity,SellPrice,SellPriceType,Probability,Icon"). '#' lines are
/// skipped. A draw first lists the canister's prizes, one item of each category picked by the
/// items' weights (DrawGachaItemList), then wins one of them, its category picked by the category
/// chances (ItemSelection).
/// </summary>
public class GachaManager
{
	#region Variables
	Dictionary<eDrawType, CurrencyHolder> m_gachaPricing = new Dictionary<eDrawType, CurrencyHolder>();
	Dictionary<eDrawType, Dictionary<string, int>> m_categoryProbability = new Dictionary<eDrawType, Dictionary<string, int>>();
	Dictionary<eDrawType, List<GachaItemBase>> m_canisterItems = new Dictionary<eDrawType, List<GachaItemBase>>();
	List<GachaItemBase> m_gachaDrawList = new List<GachaItemBase>();
	#endregion

	#region Properties
	/// <summary>The price of one draw of each canister.</summary>
	public Dictionary<eDrawType, CurrencyHolder> GachaPricing
	{
		get { return m_gachaPricing; }
	}

	/// <summary>The prizes of the current draw, from the last DrawGachaItemList.</summary>
	public List<GachaItemBase> GachaDrawList
	{
		get { return m_gachaDrawList; }
	}
	#endregion

	#region Public methods
	/// <summary>
	/// Reads the prices, the category chances and the three canister tables.
	/// </summary>
	public void InitilizeGachaManager()
	{
		m_gachaPricing.Clear();
		foreach (string[] l_row in ReadTable(StringIdentifier.FILE_GACHA_PRICE_INFO))
		{
			m_gachaPricing[Utility.ParseEnum<eDrawType>(eDrawType.Bronze, l_row[0])] =
				new CurrencyHolder(Utility.ParseStrToInt(l_row[1], 0), Utility.ParseStrToInt(l_row[2], 0));
		}

		m_categoryProbability.Clear();
		foreach (string[] l_row in ReadTable(StringIdentifier.FILE_GACHA_PROB_INFO))
		{
			eDrawType l_drawType = Utility.ParseEnum<eDrawType>(eDrawType.Bronze, l_row[0]);
			if (!m_categoryProbability.ContainsKey(l_drawType))
				m_categoryProbability[l_drawType] = new Dictionary<string, int>();
			m_categoryProbability[l_drawType][l_row[1]] = Utility.ParseStrToInt(l_row[2], 0);
		}

		m_canisterItems.Clear();
		ReadCanister(eDrawType.Bronze, StringIdentifier.FILE_GACHA_BRONZE_INFO);
		ReadCanister(eDrawType.Silver, StringIdentifier.FILE_GACHA_SILVER_INFO);
		ReadCanister(eDrawType.Gold, StringIdentifier.FILE_GACHA_GOLD_INFO);
	}

	/// <summary>
	/// Lists the prizes of a draw of a_drawType's canister: for each of its categories, one of the
	/// category's items picked by the items' weights. A post-fight reward (a_isResult) is listed
	/// alone, as the featured prize, from the reward's values.
	/// </summary>
	public void DrawGachaItemList(eDrawType a_drawType, bool a_isResult = false, eGachaItemCategory a_gachaItemCat = eGachaItemCategory.BOOST,
		string a_gachaItemID = null, int a_sellPrice = 0, eCurrencyType a_sellPriceType = eCurrencyType.NONE, int a_quantitativeValue = 0, int a_probValue = 0)
	{
		m_gachaDrawList.Clear();
		if (a_isResult)
		{
			m_gachaDrawList.Add(GachaItemBase.Create(new GachaCategory(GachaCatIDs.GachaCat1, 100), a_gachaItemCat, a_gachaItemID, a_quantitativeValue,
				a_sellPrice, a_sellPriceType, a_probValue, GameManager.Instance.FightGachaRwdMgr.GetRewardIcon(a_gachaItemCat, a_gachaItemID)));
			return;
		}

		foreach (string l_catID in m_categoryProbability[a_drawType].Keys)
		{
			GachaItemBase l_item = PickByWeight(m_canisterItems[a_drawType].FindAll(i => i.MyGachaCategory.CatID == l_catID), i => i.ProbValue);
			if (l_item != null)
			{
				m_gachaDrawList.Add(l_item);
			}
		}
	}

	/// <summary>
	/// The prize won: an item of the draw list, its category picked by the category's chance. The
	/// list already holds a_drawType's draw, or the post-fight reward alone when a_isResult.
	/// </summary>
	public GachaItemBase ItemSelection(eDrawType a_drawType, bool a_isResult)
	{
		return PickByWeight(m_gachaDrawList, i => i.MyGachaCategory.Probability);
	}

	/// <summary>
	/// The rows of a GachaConfig table, each split on ',' with its cells trimmed; blank and '#'
	/// lines left out.
	/// </summary>
	public static List<string[]> ReadTable(string a_fileName)
	{
		return TextReaderBase.ReadRows(StringIdentifier.PATH_GACHA_INFO + a_fileName);
	}
	#endregion

	#region Private methods
	/// <summary>
	/// The items of a canister's table, each in its category with the category's chance.
	/// </summary>
	void ReadCanister(eDrawType a_drawType, string a_fileName)
	{
		Dictionary<string, int> l_chances;
		m_categoryProbability.TryGetValue(a_drawType, out l_chances);
		List<GachaItemBase> l_items = new List<GachaItemBase>();
		foreach (string[] l_row in ReadTable(a_fileName))
		{
			int l_chance = 0;
			if (l_chances != null)
			{
				l_chances.TryGetValue(l_row[0], out l_chance);
			}
			l_items.Add(GachaItemBase.Create(new GachaCategory(l_row[0], l_chance), l_row));
		}
		m_canisterItems[a_drawType] = l_items;
	}

	/// <summary>
	/// One entry picked at random, each with the chance of its weight over the total; null for
	/// an empty list.
	/// </summary>
	static T PickByWeight<T>(List<T> a_list, Func<T, int> a_weight) where T : class
	{
		int l_total = 0;
		foreach (T l_entry in a_list)
		{
			l_total += a_weight(l_entry);
		}

		int l_roll = UnityEngine.Random.Range(0, l_total);
		foreach (T l_entry in a_list)
		{
			l_roll -= a_weight(l_entry);
			if (l_roll < 0)
			{
				return l_entry;
			}
		}
		return a_list.Count > 0 ? a_list[a_list.Count - 1] : null;
	}
	#endregion
}

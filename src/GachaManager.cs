using System.Collections.Generic;
using SecureData;

/// <summary>
/// The gacha ("mystery draw") tables, read from GachaConfig/: GachaPrices ("DrawType,Gold,Silver"),
/// GachaProb ("DrawType,CatID,Probability": the chance in percent that a draw of that canister
/// comes from that category) and one item table per canister, Bronze/Silver/Gold
/// ("CatID,Category,ItemID,Quantity,SellPrice,SellPriceType,Probability,Icon"). '#' lines are
/// skipped.
/// </summary>
public class GachaManager
{
	#region Variables
	Dictionary<eDrawType, CurrencyHolder> m_gachaPricing = new Dictionary<eDrawType, CurrencyHolder>();
	Dictionary<eDrawType, Dictionary<string, int>> m_categoryProbability = new Dictionary<eDrawType, Dictionary<string, int>>();
	Dictionary<eDrawType, List<string[]>> m_canisterItems = new Dictionary<eDrawType, List<string[]>>();
	#endregion

	#region Properties
	/// <summary>The price of one draw of each canister.</summary>
	public Dictionary<eDrawType, CurrencyHolder> GachaPricing
	{
		get { return m_gachaPricing; }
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
		m_canisterItems[eDrawType.Bronze] = ReadTable(StringIdentifier.FILE_GACHA_BRONZE_INFO);
		m_canisterItems[eDrawType.Silver] = ReadTable(StringIdentifier.FILE_GACHA_SILVER_INFO);
		m_canisterItems[eDrawType.Gold] = ReadTable(StringIdentifier.FILE_GACHA_GOLD_INFO);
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
}

using System.Collections.Generic;
using SecureData;

/// <summary>
/// The canister rewards fights give, read from GachaConfig/FightRewardGacha
/// ("RewardID,Category,ItemID,Quantity,SellPrice,SellPriceType,Probability,Icon"). A fight names
/// its reward by RewardID in its gacha_reward node ("NULL" for none). A reward is the featured
/// prize of its draw, so it stands in GachaCat1, with all the draw's chance.
/// </summary>
public class FightGachaRewardManager
{
	Dictionary<string, GachaItemBase> m_rewards = new Dictionary<string, GachaItemBase>();

	/// <summary>
	/// Reads the reward table.
	/// </summary>
	public void InitializeFightGachaRwdMgr()
	{
		m_rewards.Clear();
		foreach (string[] l_row in GachaManager.ReadTable(StringIdentifier.FILE_GACHA_FIGHT_RWD_INFO))
		{
			m_rewards[l_row[0]] = GachaItemBase.Create(new GachaCategory(GachaCatIDs.GachaCat1, 100), l_row);
		}
	}

	/// <summary>
	/// The reward with the id a fight names; null for an id the table lacks.
	/// </summary>
	public GachaItemBase GetGachaRewardByStringID(string a_gachaReward)
	{
		GachaItemBase l_reward;
		m_rewards.TryGetValue(a_gachaReward, out l_reward);
		return l_reward;
	}

	/// <summary>
	/// The icon of the reward that gives a_itemID of a_category; "" when none does.
	/// </summary>
	public string GetRewardIcon(eGachaItemCategory a_category, string a_itemID)
	{
		foreach (GachaItemBase l_reward in m_rewards.Values)
		{
			if (l_reward.eGachaItemCat == a_category && l_reward.GachaItemID == a_itemID)
			{
				return l_reward.IconFullPath;
			}
		}
		return string.Empty;
	}
}

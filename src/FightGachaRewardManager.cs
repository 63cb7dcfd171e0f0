using System.Collections.Generic;

/// <summary>
/// The canister rewards fights give, read from GachaConfig/FightRewardGacha
/// ("RewardID,Category,ItemID,Quantity,SellPrice,SellPriceType,Probability,Icon"). A fight names
/// its reward by RewardID in its gacha_reward node ("NULL" for none).
/// </summary>
public class FightGachaRewardManager
{
	Dictionary<string, string[]> m_rewards = new Dictionary<string, string[]>();

	/// <summary>
	/// Reads the reward table.
	/// </summary>
	public void InitializeFightGachaRwdMgr()
	{
		m_rewards.Clear();
		foreach (string[] l_row in GachaManager.ReadTable(StringIdentifier.FILE_GACHA_FIGHT_RWD_INFO))
		{
			m_rewards[l_row[0]] = l_row;
		}
	}
}

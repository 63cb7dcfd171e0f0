using System.Collections.Generic;
using Custom.UFE;
using SecureData;
using UnityEngine;

/// <summary>
/// Makes one fighter's character for the fighting engine from a zombie config: a copy of the
/// zombie's character asset (its armed or unarmed variant) with the zombie's model and mesh controller,
/// the moves the player has not unlocked yet, and its specials' damage for this fight; the copy is put
/// in the engine's config for player 1 or 2.
/// </summary>
public class ZombieAssetMaker
{
	const string m_engineConfigPath = "global_config/UFE_Config";

	AbstractZombieConfig m_config;
	CharacterInfo m_sourceAsset;
	CharacterInfo m_dummyAsset;
	GameObject m_dummyPrefab;

	public ZombieAssetMaker(AbstractZombieConfig a_config, Player a_player)
	{
		m_config = a_config;
		m_sourceAsset = (CharacterInfo)AssetBundles.LoadResource(StringIdentifier.GetZombieCharacterAssetPath(a_config), typeof(CharacterInfo));
		m_dummyAsset = (CharacterInfo)Object.Instantiate(m_sourceAsset);
		m_dummyAsset.characterName = a_config.MyZombie.Key;
		m_dummyAsset.lockedMoves = a_player == Player.Player1 ? GetLockedMoves(a_config.MyZombie) : new List<eAnimationMovesState>();

		// A special deals the zombie's damage times its level's boost.
		foreach (SpecialMove l_special in a_config.MyZombie.SpecialList)
		{
			l_special.TotalDamage = l_special.CurrentUpgrade != null ? a_config.MyZombie.Damage * l_special.CurrentUpgrade.Boost : 0f;
		}

		m_dummyPrefab = (GameObject)Object.Instantiate(AssetBundles.LoadResource(StringIdentifier.GetZombiePrefabPath(a_config)));
		m_dummyPrefab.SetActive(false);
		m_dummyPrefab.AddComponent<UfeMeshController>();
		m_dummyAsset.characterPrefab = m_dummyPrefab;

		GlobalInfo l_engineConfig = (GlobalInfo)AssetBundles.LoadResource(m_engineConfigPath, typeof(ScriptableObject));
		if (a_player == Player.Player1)
		{
			l_engineConfig.player1Character = m_dummyAsset;
		}
		else
		{
			l_engineConfig.player2Character = m_dummyAsset;
		}
	}

	/// <summary>The character made for the fight.</summary>
	public CharacterInfo CharacterAsset
	{
		get { return m_dummyAsset; }
	}

	/// <summary>The cinematic reactions come from the opponent's character.</summary>
	public void SetOpponentOverride(ZombieAssetMaker a_opponent)
	{
		m_dummyAsset.opponentOverrideName = a_opponent.CharacterAsset.characterName;
	}

	public void DeleteSourceCharacterAssetAfterCopying()
	{
		Resources.UnloadAsset(m_sourceAsset);
		m_sourceAsset = null;
	}

	public void DeleteAllOnDestroy()
	{
		Object.Destroy(m_dummyPrefab);
		m_dummyPrefab = null;
		m_dummyAsset = null;
	}

	/// <summary>The moves of the zombie's class the player has not unlocked.</summary>
	static List<eAnimationMovesState> GetLockedMoves(Zombie a_zombie)
	{
		List<eAnimationMovesState> l_locked = new List<eAnimationMovesState>();
		foreach (KeyValuePair<eAnimationMovesState, bool> l_pair in GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.GetLockListOfType(a_zombie.Type))
		{
			if (l_pair.Value)
			{
				l_locked.Add(l_pair.Key);
			}
		}
		return l_locked;
	}
}

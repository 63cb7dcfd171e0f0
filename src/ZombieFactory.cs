using Custom.UFE;
using UnityEngine;

/// <summary>
/// Makes the zombies of a fight (their characters for the fighting engine) and the zombie models of
/// the menu.
/// </summary>
public class ZombieFactory
{
	public ZombieAssetMaker PopulatePlayerDummyAsset(AbstractZombieConfig a_player1Zombie, AbstractZombieConfig a_opponentsZombie)
	{
		return new ZombieAssetMaker(a_player1Zombie, Player.Player1);
	}

	public ZombieAssetMaker PopulateOpponentDummyAsset(AbstractZombieConfig a_player1Zombie, AbstractZombieConfig a_opponentsZombie)
	{
		return new ZombieAssetMaker(a_opponentsZombie, Player.Player2);
	}

	/// <summary>Each character plays its cinematic reactions as the other's moves ask.</summary>
	public static void PopulateOpponentOverrideSectionInfo(ZombieAssetMaker a_player1AssetMaker, ZombieAssetMaker a_player2AssetMaker)
	{
		a_player1AssetMaker.SetOpponentOverride(a_player2AssetMaker);
		a_player2AssetMaker.SetOpponentOverride(a_player1AssetMaker);
	}

	/// <summary>The model of an opponent's zombie.</summary>
	public GameObject GetPrefab(OpponentZombieConfig a_oppConfig)
	{
		return (GameObject)AssetBundles.LoadResource(StringIdentifier.GetZombiePrefabPath(a_oppConfig));
	}
}

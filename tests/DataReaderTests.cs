/*
 * Checks what the game's readers build from its data after a fresh data folder and a launch. The
 * areas covered are fallback values for fight nodes that hold null, objectives typed by their
 * category, a store pack's type and items, and the canister path taken from remote variables. Each
 * test calls GameBoot.NewDataFolder and GameBoot.Launch, so the readers run from the start every
 * time. The canister test rewrites the remote-variables resource and restores it in a finally
 * block, so later tests read the original text.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SecureData;
using Xunit;

/// <summary>The readers the start-up rests on: defaults for empty nodes, categories, pack items, remote variables.</summary>
public class DataReaderTests
{
    [Fact]
    public void FightNodesHoldingNullFallBackToTheReadersDefaults()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        // The expected defaults are MAX for the arena and the zombie class and ANY for the
        // equipment permission, while the opponent and the objective keys still come from the
        // data.
        FightModeBase l_fight = GameManager.Instance.CurrentGameModeManager.ModeList[0].AllFights[1];

        Assert.Equal(eScene.MAX, l_fight.ArenaID);
        Assert.Equal(eZombieType.MAX, l_fight.ZombieClass);
        Assert.Equal(eFightEquipmentPermission.ANY, l_fight.KnucklesOnly);
        Assert.Equal("brute_1", l_fight.OppZombieConfigDefinition.ZombieKey);
        // Assert.Equal compares the two sequences in order, so the objective collection must keep
        // its keys in the order they were read.
        Assert.Equal(new[] { "OBJ_BLOCK_3", "OBJ_BITE_1" }, new List<string>(l_fight.ObjCollection.Keys));
    }

    [Fact]
    public void ObjectivesAreBuiltByTheirCategoryAndCommentLinesAreSkipped()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        Dictionary<string, SecondaryObjective> l_all = GameManager.Instance.SecObjMgr.CollectionAllSecObj;

        SecondaryObjective l_block = l_all["OBJ_BLOCK_3"];
        Assert.IsType<SecObjCatBlocks>(l_block);
        Assert.Equal(3, l_block.IntParam);
        Assert.Equal(100, l_block.SecObjRewardAvailable.CurrencyReward.SilverCoins);
        Assert.Equal(10, l_block.SecObjRewardAvailable.XpReward);
        Assert.IsType<SecObjCatBites>(l_all["OBJ_BITE_1"]);
        // No key in the collection starts with #, which shows the reader skipped the comment
        // lines.
        Assert.DoesNotContain(l_all.Keys, k => k.StartsWith("#"));
    }

    [Fact]
    public void PacksAreReadWithTheirTypeAndItems()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(1);
        IAPStorePackDefination l_pack = GameManager.Instance.IAPStorePackManager.GetPackData("StarterPackA");

        Assert.Equal(IAPStorePackType.NonConsumable, l_pack.StorePackType);
        Assert.Equal(3, l_pack.PackItemList.Count);
        Assert.Equal(IAPStorePackItemCatagery.ZOMBIE, l_pack.PackItemList[2].ItemCatagary);
        Assert.Equal("brute_2", l_pack.PackItemList[2].ItemKey);
        Assert.Equal(5000, l_pack.PackItemList[1].ItemQuantity);
    }

    [Fact]
    public void CanisterTypeFallsBackToNormalWhenTheServerHasNoValue()
    {
        string l_file = Path.Combine(System.AppContext.BaseDirectory, "Resources", "RemoteConfig", "RemoteVariables.txt");
        string l_original = File.ReadAllText(l_file);
        try
        {
            // Renaming the key leaves no CanisterType at all, and the test expects the Normal
            // fallback for that case.
            SetRemoteVariables(l_file, l_original.Replace("CanisterType=", "UnusedType="));
            GameBoot.NewDataFolder();
            GameBoot.Launch(1);
            Assert.Equal("Normal", GameManager.Instance.CanisterPath);

            // A value other than Normal shows that the path follows the variable whenever one is
            // present.
            SetRemoteVariables(l_file, l_original.Replace("CanisterType=Normal", "CanisterType=Turkey"));
            GameBoot.NewDataFolder();
            GameBoot.Launch(1);
            Assert.Equal("Turkey", GameManager.Instance.CanisterPath);
        }
        finally
        {
            // Restoring the text and clearing the cached variables keeps the altered file from
            // reaching later tests.
            SetRemoteVariables(l_file, l_original);
        }
    }

    /// <summary>
    /// Writes the resource, then nulls PluginsManager's private static m_variables through
    /// reflection so the next launch reads the file again.
    /// </summary>
    private static void SetRemoteVariables(string a_file, string a_text)
    {
        File.WriteAllText(a_file, a_text);
        // The server's answer is fetched once a run.
        typeof(RGPlugins.PluginsManager).GetField("m_variables", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }
}

using System.Collections.Generic;
using RG.POPUP;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>J12: the lab's zombie store, zombie upgrades, equipment store and upgrades, and durability recharge.</summary>
public class LabTests
{
    /// <summary>A player past the tutorial, with a_gold and a_silver, at the lab on a_tab.</summary>
    private static LabScene OpenLab(int a_gold, int a_silver, eStoreTab a_tab)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
        GameManager.Instance.PlayerProfile.Currency.GoldCoins = a_gold;
        GameManager.Instance.PlayerProfile.Currency.SilverCoins = a_silver;
        GameManager.Instance.MenuConfigObj.SelectTabInStore = a_tab;
        GameManager.Instance.MenuConfigObj.ZombieTypeToBeSelectedInStore = eZombieType.BRUTE;
        return new LabScene().Open();
    }

    [Fact]
    public void ZombieStoreListsAClassAndBuysAZombie()
    {
        LabScene l_lab = OpenLab(100, 1000, eStoreTab.Zombies);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;

        List<LabZombieItemStructure> l_cards = l_lab.ZombieCards();
        Assert.Equal(new[] { "brute_1", "brute_2", "brute_3" }, l_cards.ConvertAll(c => c.Key));
        Assert.Equal("900", Scene.Get<UILabel>(l_cards[0], "m_silverCostLabel").text);
        Assert.Equal("4", Scene.Get<UILabel>(l_cards[1], "m_labUnlockMsg").text);

        NGUIStandIn.Click(l_cards[0].gameObject);
        Assert.Equal(LabZombieScreenController.eZombieLabStates.StatsScreen, l_lab.Store.LabZombieScreenController.ZombieState);
        ZombieStatsScreenToggleController l_statsButtons = Scene.Get<ZombieStatsScreenToggleController>(l_lab.ZombieStats, "m_toggleController");
        NGUIStandIn.Click(Scene.Get<GameObject>(l_statsButtons, "m_bioNonPurchased"));
        LabZombieBioController l_bio = l_lab.Part<LabZombieBioController>();
        Assert.True(l_bio.gameObject.activeSelf);
        Assert.Equal("Boulder Toss", Scene.Get<UILabel>(l_bio, "m_labFavProjectileMove").text);

        LabZombieBioToggleController l_bioButtons = Scene.Get<LabZombieBioToggleController>(l_bio, "m_taggleScreenController");
        NGUIStandIn.Click(Scene.Get<UIBuyBtnHandler>(l_bioButtons, "m_softNonPurchased").gameObject);
        Assert.Equal(100, l_profile.Currency.SilverCoins);
        Assert.True(l_profile.Inventory.ZombieMgr.GetZombieByKey("brute_1").IsPurchased);
        Assert.Equal("brute_1", l_profile.ZombieConfigMgr.SelectedZombieConfig.MyZombie.Key);
        Assert.IsType<MoveUnlockPopupController>(l_lab.Menu.Popups.CurrentPopup);
    }
}

using SecureData;
using UnityEngine;
using Xunit;

/// <summary>J21: the store suggestion the menu opens after a lost fight, set up as the menu scene holds it.</summary>
public class SuggestionTests
{
    /// <summary>brute_1 owned and equipped, a fight scored (won or lost), and the menu with its home and lab screens
    /// and the suggestion popup's prefab (a zombie and an equipment card), opened on the home screen.</summary>
    private static MenuScene OpenAfterFight(bool a_won, bool a_equipped)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        l_profile.Inventory.ZombieMgr.GetZombieByKey("brute_1").IsPurchased = true;
        l_profile.ZombieConfigMgr.SelectedZombieConfig = l_profile.ZombieConfigMgr.GetZombieConfigByKey("brute_1");
        if (a_equipped)
        {
            l_profile.ZombieConfigMgr.SelectedZombieConfig.SetEquippedWeaponFromKey("weapon_1");
            l_profile.ZombieConfigMgr.SelectedZombieConfig.SetEquippedArmorFromKey("armor_1");
        }

        ScoringManager l_score = GameManager.Instance.ScoreMgr;
        l_score.CurrentFightMode = GameManager.Instance.CurrentFightMode;
        l_score.ResetAllScores();
        GameBoot.Step(3);
        l_score.FightEndCalculations();
        if (a_won)
        {
            l_score.FightWinCalculations();
        }
        else
        {
            l_score.FightLoseCalculations();
        }

        MenuScene l_menu = new MenuScene();
        RedeemTests.HomeScreen(l_menu);
        LabController l_lab = l_menu.Screen<LabController>(eMenuStates.LAB);
        l_lab.m_labManagerController = Scene.Create<LabManagerController>("LabStore", l_lab);
        Scene.Set(l_lab.m_labManagerController, "m_zombieScreenController", Scene.Create<LabZombieScreenController>("Zombies", l_lab));
        Scene.Set(l_lab.m_labManagerController, "m_equipmentController", Scene.Create<LabEquipmentController>("Equipment", l_lab));
        Scene.Set(l_lab.m_labManagerController, "m_newStateController", Scene.Create<NewStateController>("New", l_lab));

        SuggestionPopupController l_popup = l_menu.Popup<SuggestionPopupController>(StringIdentifier.POPUP_STORE_SUGGESTION);
        LabZombieItemStructure l_zombieCard = Scene.Create<LabZombieItemStructure>("ZombieCard", l_popup);
        foreach (string l_bar in new[] { "m_healthBar", "m_damageBar", "m_specialBar" })
        {
            Scene.Set(l_zombieCard, l_bar, Scene.Create<ZombieBattleUSeUpgradeController>(l_bar, l_zombieCard));
        }
        Scene.Set(l_popup, "m_ZombieCard", l_zombieCard);
        LabEquipmentItemStructure l_equipmentCard = Scene.Create<LabEquipmentItemStructure>("EquipmentCard", l_popup);
        Scene.Set(l_equipmentCard, "m_upgradeBar", new UpgradeBarStructure[] { Scene.Create<LabEquipmentUpgradeStructure>("Bar", l_equipmentCard) });
        Scene.Set(l_popup, "m_EquipmentCard", l_equipmentCard);

        return l_menu.Open(eMenuStates.HOME_SCREEN);
    }

    [Fact]
    public void TakeMeThereRoutesTheStoreToTheSuggestedItem()
    {
        MenuScene l_menu = OpenAfterFight(false, false);
        SuggestionPopupController l_popup = Assert.IsType<SuggestionPopupController>(l_menu.Popups.CurrentPopup);
        Assert.Equal(eMenuStates.NONE, l_menu.Menu.CurrentMenuState);
        Assert.Equal("Weapon Needed", l_popup.m_titleText.text);
        Assert.Equal("Buy and equip a weapon to hit harder.", l_popup.m_bodyText.text);
        LabEquipmentItemStructure l_card = Scene.Get<LabEquipmentItemStructure>(l_popup, "m_EquipmentCard");
        Assert.True(l_card.gameObject.activeSelf);
        Assert.Equal("weapon_1", l_card.Key);
        Assert.Equal("500", Scene.Get<UILabel>(l_card, "m_silverCostLabel").text);

        l_popup.OnTakeMeThereClicked();
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);
        Assert.Null(l_menu.Popups.CurrentPopup);
        MenuConfig l_config = GameManager.Instance.MenuConfigObj;
        Assert.Equal(eStoreTab.Weapons, l_config.SelectTabInStore);
        Assert.Equal(LabEquipmentController.eEquipmentStates.SelectionScreen, l_config.m_equipmentState);
    }

    [Fact]
    public void NoThanksGoesOnAndNoSuggestionFollowsAWin()
    {
        // With weapon and armor on, the unlocked stalker not yet bought is suggested; no thanks goes on with the
        // store's defaults.
        MenuScene l_menu = OpenAfterFight(false, true);
        SuggestionPopupController l_popup = Assert.IsType<SuggestionPopupController>(l_menu.Popups.CurrentPopup);
        Assert.Equal("Stalker Needed", l_popup.m_titleText.text);
        Assert.Equal("stalker_1", Scene.Get<LabZombieItemStructure>(l_popup, "m_ZombieCard").Key);
        GameManager.Instance.MenuConfigObj.SelectTabInStore = eStoreTab.Zombies;
        l_popup.OnNoThanksClicked();
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);
        Assert.Null(l_menu.Popups.CurrentPopup);
        Assert.Equal(eStoreTab.Max, GameManager.Instance.MenuConfigObj.SelectTabInStore);

        l_menu = OpenAfterFight(true, false);
        Assert.Null(l_menu.Popups.CurrentPopup);
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);
    }
}

using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The store suggestion the menu opens after a lost fight, set up as the menu scene holds it.</summary>
public class SuggestionTests
{
    /// <summary>brute_1 owned and equipped (with weapon and armor when asked), a fight scored, and the menu with its
    /// result screen, lab and the suggestion popup's prefab with its zombie and equipment cards, opened on the result
    /// screen as the fight leaves it.</summary>
    private static LabScene OpenAfterFight(bool a_won, bool a_equipped)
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

        LabScene l_lab = new LabScene();
        l_lab.Menu.Screen<ResultScreenController>(eMenuStates.RESULT);
        SuggestionPopupController l_popup = l_lab.Menu.Popup<SuggestionPopupController>(StringIdentifier.POPUP_STORE_SUGGESTION);
        LabZombieItemStructure l_zombieCard = Scene.Create<LabZombieItemStructure>("ZombieCard", l_popup);
        foreach (string l_bar in new[] { "m_healthBar", "m_damageBar", "m_specialBar" })
        {
            Scene.Set(l_zombieCard, l_bar, Scene.Create<ZombieBattleUSeUpgradeController>(l_bar, l_zombieCard));
        }
        Scene.Set(l_popup, "m_ZombieCard", l_zombieCard);
        LabEquipmentItemStructure l_equipmentCard = Scene.Create<LabEquipmentItemStructure>("EquipmentCard", l_popup);
        Scene.Set(l_equipmentCard, "m_upgradeBar", new UpgradeBarStructure[] { Scene.Create<LabEquipmentUpgradeStructure>("Bar", l_equipmentCard) });
        Scene.Set(l_popup, "m_EquipmentCard", l_equipmentCard);

        l_lab.Menu.Open(eMenuStates.RESULT);
        return l_lab;
    }

    [Fact]
    public void TakeMeThereOpensTheStoreOnTheSuggestedItem()
    {
        LabScene l_lab = OpenAfterFight(false, false);
        SuggestionPopupController l_popup = Assert.IsType<SuggestionPopupController>(l_lab.Menu.Popups.CurrentPopup);
        Assert.Equal(eMenuStates.RESULT, l_lab.Menu.Menu.CurrentMenuState);
        Assert.Equal("Defeat", Scene.Get<UILabel>(l_lab.Menu.Menu.GetGameObjectForState(eMenuStates.RESULT).GetComponent<ResultScreenController>(), "m_resultLabel").text);
        Assert.Equal("Weapon Needed", l_popup.m_titleText.text);
        Assert.Equal("Buy and equip a weapon to hit harder.", l_popup.m_bodyText.text);
        LabEquipmentItemStructure l_card = Scene.Get<LabEquipmentItemStructure>(l_popup, "m_EquipmentCard");
        Assert.True(l_card.gameObject.activeSelf);
        Assert.Equal("weapon_1", l_card.Key);
        Assert.Equal("500", Scene.Get<UILabel>(l_card, "m_silverCostLabel").text);

        // The popup goes on to the lab, which opens on the weapons.
        l_popup.OnTakeMeThereClicked();
        GameBoot.Step(2);
        Assert.Equal(eMenuStates.LAB, l_lab.Menu.Menu.CurrentMenuState);
        Assert.Null(l_lab.Menu.Popups.CurrentPopup);
        Assert.Equal(eStoreTab.Weapons, l_lab.Store.LabManager.SelectedTab);
        Assert.Equal(LabManagerController.eLabScreenStates.Equipment, l_lab.Store.LabStateMachine.CurrentState);
    }

    [Fact]
    public void NoThanksGoesOnAndNoSuggestionFollowsAWin()
    {
        // With weapon and armor on, the unlocked stalker not yet bought is suggested; no thanks goes on to the lab
        // with the store's defaults.
        LabScene l_lab = OpenAfterFight(false, true);
        SuggestionPopupController l_popup = Assert.IsType<SuggestionPopupController>(l_lab.Menu.Popups.CurrentPopup);
        Assert.Equal("Stalker Needed", l_popup.m_titleText.text);
        Assert.Equal("stalker_1", Scene.Get<LabZombieItemStructure>(l_popup, "m_ZombieCard").Key);
        GameManager.Instance.MenuConfigObj.SelectTabInStore = eStoreTab.Weapons;
        l_popup.OnNoThanksClicked();
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.LAB, l_lab.Menu.Menu.CurrentMenuState);
        Assert.Null(l_lab.Menu.Popups.CurrentPopup);
        Assert.NotEqual(eStoreTab.Weapons, l_lab.Store.LabManager.SelectedTab);

        l_lab = OpenAfterFight(true, false);
        Assert.Null(l_lab.Menu.Popups.CurrentPopup);
        Assert.Equal(eMenuStates.RESULT, l_lab.Menu.Menu.CurrentMenuState);
    }
}

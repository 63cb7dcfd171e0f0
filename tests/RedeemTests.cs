/*
 * Tests the redeem screen reached from the home screen. OpenRedeem starts a new data folder and
 * launches, wires the home and redeem screens with the NGUI parts the tests touch, registers the
 * reward item and no-reward popup prefabs, and clicks the home screen's redeem button. Submit
 * types a code and clicks submit, Back presses and releases Escape, and Shown lists the reward
 * items under the grid. The tests check that codes grant and show their rewards, and that used,
 * unknown or empty codes, or being offline, grant nothing and open a popup.
 */
using System.Linq;
using RG.POPUP;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>Promo codes on the redeem screen, entered from the home screen as the menu scene holds both.</summary>
public class RedeemTests
{
    /// <summary>The home and redeem screens and the redeem popups' prefabs; the menu opened on the home screen and the
    /// redeem button clicked.</summary>
    private static RedeemRewardsScreenController OpenRedeem(out MenuScene a_menu)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        a_menu = new MenuScene();
        HomeScreenStateController l_home = HomeTests.HomeScreen(a_menu);

        RedeemRewardsScreenController l_redeem = a_menu.Screen<RedeemRewardsScreenController>(eMenuStates.REDEEM);
        // The real top bar is given to the screen, so it can be hidden on entry and shown again on
        // leaving.
        Scene.Set(l_redeem, "m_objTopBarptr", a_menu.TopBar.gameObject);
        // Fill left m_ObjRewardGrid as a bare child object, so a UIGrid is added to it and used as
        // the grid that Shown then searches.
        Scene.Set(l_redeem, "m_RewardGrid", Scene.Get<GameObject>(l_redeem, "m_ObjRewardGrid").AddComponent<UIGrid>());
        RedeemRewardItem l_item = Scene.Prefab<RedeemRewardItem>("RedeemRewardItem");
        // Fill gives GameObject fields a bare child, so the icon's sprite and texture components
        // are added by hand.
        Scene.Get<GameObject>(l_item, "m_objBoostIcon").AddComponent<UISprite>();
        Scene.Get<GameObject>(l_item, "m_objZombie_Wepon_ArmorIcon").AddComponent<UITexture>();
        Scene.Set(l_redeem, "m_RedeenRewardPrefab", l_item.gameObject);
        // The popup shown for a code that grants nothing.
        a_menu.Popup<RedeemScreen_NoReward>("RedeemScreen_Noreward");

        a_menu.Open(eMenuStates.HOME_SCREEN);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_home, "m_RedeemBtn"));
        // The click's change of state takes effect on the stepped frame.
        GameBoot.Step(1);
        return l_redeem;
    }

    private static void Submit(RedeemRewardsScreenController a_redeem, string a_code)
    {
        Scene.Get<UIInput>(a_redeem, "m_TextInput").value = a_code;
        NGUIStandIn.Click(Scene.Get<GameObject>(a_redeem, "m_SubmittBtn"));
    }

    private static void Back()
    {
        // Escape is held for one frame and released for the next, so it counts as a single press.
        Input.SetKey(KeyCode.Escape, true);
        GameBoot.Step(1);
        Input.SetKey(KeyCode.Escape, false);
        GameBoot.Step(1);
    }

    private static RedeemRewardItem[] Shown(RedeemRewardsScreenController a_redeem)
    {
        // GetComponentsInChildren without includeInactive finds only active items, so hidden items
        // are not counted.
        return Scene.Get<GameObject>(a_redeem, "m_ObjRewardGrid").GetComponentsInChildren<RedeemRewardItem>();
    }

    [Fact]
    public void ACodeGrantsEachOfItsRewardsAndShowsThem()
    {
        MenuScene l_menu;
        RedeemRewardsScreenController l_redeem = OpenRedeem(out l_menu);
        Assert.Equal(eMenuStates.REDEEM, l_menu.Menu.CurrentMenuState);
        Assert.False(l_menu.TopBar.gameObject.activeSelf);
        Assert.NotNull(Scene.Get<UITexture>(l_redeem, "m_Right_NPC").mainTexture);

        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        // One slot is filled before the code, and the code brings it to 3 below.
        l_profile.BrainPowerFilledSlots = 1;
        int l_gold = l_profile.Currency.GoldCoins;
        Submit(l_redeem, "FULLKIT");

        // FULLKIT adds 50 gold, and the first item shown reads "x50".
        Assert.Equal(l_gold + 50, l_profile.Currency.GoldCoins);
        Zombie l_zombie = l_profile.Inventory.ZombieMgr.GetZombieByKey("brute_2");
        Assert.True(l_zombie.IsPurchased && !l_zombie.IsLocked);
        Assert.Equal("brute_2_HealthUpgrade_level_5", l_zombie.CurrentHealthUpgradeLevel.LevelIdentifier);
        Equipment l_armor = l_profile.Inventory.ArmorMgr.GetArmorFromKey("armor_1");
        Assert.True(l_armor.IsPurchased);
        Assert.Equal("armor_1", l_profile.ZombieConfigMgr.GetZombieConfigByKey("brute_1").MyArmor.Key);
        Assert.True(l_profile.Inventory.WeaponMgr.GetWeaponFromKey("weapon_4").IsPurchased);
        Assert.Equal(2, DataUtility.GetInt("DOUBLE_DAMAGE_boostCount", 0));
        Assert.Equal(3, l_profile.BrainPowerFilledSlots);

        Assert.True(Scene.Get<GameObject>(l_redeem, "m_ObjRewardContaner").activeSelf);
        RedeemRewardItem[] l_shown = Shown(l_redeem);
        // Six items are shown for the code's rewards.
        Assert.Equal(6, l_shown.Length);
        Assert.Equal("x50", Scene.Get<UILabel>(l_shown[0], "m_itemQuantity").text);
        // The top bar's gold label has to match the new total.
        Assert.Equal(l_menu.TopBar.m_labCashGold.text, l_profile.Currency.GoldCoins.ToString());

        // OK empties the list; the energy fill of another code fills every slot.
        NGUIStandIn.Click(Scene.Get<GameObject>(l_redeem, "m_RewardPopupOkBtn"));
        GameBoot.Step(1);
        Assert.Empty(Shown(l_redeem));
        Submit(l_redeem, "ZOMBIEFRIEND");
        // ZOMBIEFRIEND fills every slot and shows two items.
        Assert.Equal(l_profile.CurrentLevelTotalSlots, l_profile.BrainPowerFilledSlots);
        Assert.Equal(2, Shown(l_redeem).Length);
    }

    [Fact]
    public void UsedUnknownAndEmptyCodesAndOfflineGiveNothingAndSaySo()
    {
        MenuScene l_menu;
        RedeemRewardsScreenController l_redeem = OpenRedeem(out l_menu);
        CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
        // The lower-case code is redeemed first, so in the loop its upper-case form counts as
        // already used: codes are expected to match without regard to case.
        Submit(l_redeem, "welcome100");
        NGUIStandIn.Click(Scene.Get<GameObject>(l_redeem, "m_RewardPopupOkBtn"));
        GameBoot.Step(1);
        // The gold after the first, valid code is the baseline that the failed codes must leave
        // unchanged.
        int l_gold = l_currency.GoldCoins;

        foreach (string l_code in new[] { "WELCOME100", "NOSUCHCODE", "" })
        {
            Submit(l_redeem, l_code);
            Assert.Equal(l_gold, l_currency.GoldCoins);
            Assert.Empty(Shown(l_redeem));
            PopUp l_popup = Assert.IsType<RedeemScreen_NoReward>(l_menu.Popups.CurrentPopup);

            // While it is open the back key stays on the screen; its OK closes it and gives the back key back.
            Back();
            // The back key does not leave the redeem screen while the popup is open.
            Assert.Equal(eMenuStates.REDEEM, l_menu.Menu.CurrentMenuState);
            NGUIStandIn.Click(Scene.Get<GameObject>(l_popup, "m_okBtn"));
            GameBoot.Step(1);
            Assert.Null(l_menu.Popups.CurrentPopup);
        }

        EngineLoop.IsOffline = true;
        Submit(l_redeem, "ZOMBIEFRIEND");
        RedeemScreen_OneBtnPopup l_offline = Assert.IsType<RedeemScreen_OneBtnPopup>(l_menu.Popups.CurrentPopup);
        Assert.Equal("You are offline.", Scene.Get<string>(l_offline, "m_message"));
        // Offline, the code's zombie is not granted.
        Assert.False(GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.GetZombieByKey("mauler_1").IsPurchased);

        // Back on line, the code was kept for later; the back key returns home and the top bar comes back.
        EngineLoop.IsOffline = false;
        l_offline.Close();
        Submit(l_redeem, "ZOMBIEFRIEND");
        Assert.True(GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.GetZombieByKey("mauler_1").IsPurchased);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_redeem, "m_RewardPopupOkBtn"));
        // The reward list is closed by OK first, so this press leaves the screen.
        Back();
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Menu.CurrentMenuState);
        Assert.True(l_menu.TopBar.gameObject.activeSelf);
    }
}

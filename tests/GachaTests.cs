using System.Collections.Generic;
using System.Linq;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The gacha screen, set up as the menu scene holds it, and the draws under it.</summary>
public class GachaTests
{
    /// <summary>The gacha screen: the three 3D canisters (tween, collider, positions), the spin's canister slots,
    /// the prize display with its common-prize cycle, the card of the prize won with its zombie model, the blur.</summary>
    public static GachaScreenController GachaScreen(MenuScene a_menu)
    {
        GachaScreenController.m_currentState = eGachaState.Object3D;
        GachaScreenController l_gacha = a_menu.Screen<GachaScreenController>(eMenuStates.GATCHA_SCREEN);
        Gacha3DObj l_3d = Scene.Create<Gacha3DObj>("Object3D", l_gacha);
        GachaSpin l_spin = Scene.Create<GachaSpin>("Spin", l_gacha);
        l_3d.m_canisterObj = new GameObject[3];
        l_spin.m_canisterObj = new GameObject[3];
        l_spin.m_canisterRender = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            Position l_canister = Scene.Create<Position>("Canister" + i, l_3d);
            l_canister.gameObject.AddComponent<TweenPosition>();
            l_canister.gameObject.AddComponent<BoxCollider>();
            l_3d.m_canisterObj[i] = Scene.Activate(l_canister).gameObject;
            l_spin.m_canisterObj[i] = new GameObject("Slot" + i);
            l_spin.m_canisterObj[i].transform.parent = l_spin.transform;
        }
        GachaDisplay l_display = Scene.Create<GachaDisplay>("Display", l_gacha);
        SelectedCard l_card = Scene.Create<SelectedCard>("Card", l_gacha);
        Scene.Set(l_card, "m_Player", Scene.Activate(Scene.Create<Player3DController>("Player", l_card)));
        Scene.Set(l_display, "m_commonGacha", Scene.Activate(Scene.Create<CommonGacha>("Common", l_display)));
        Scene.Set(l_display, "m_selectCard", l_card);
        Scene.Set(l_gacha, "m_topBarController", a_menu.TopBar);
        Scene.Set(l_gacha, "m_object3D", Scene.Activate(l_3d));
        Scene.Set(l_gacha, "m_gachDisplay", Scene.Activate(l_display));
        Scene.Set(l_gacha, "m_gachaSpin", Scene.Activate(l_spin));
        Scene.Set(l_gacha, "m_gachaSelection", Scene.Activate(l_card));
        Scene.Set(l_gacha, "m_glassPostProcessing", Scene.Activate(Scene.Create<GlassPostProcessing>("Glass", l_gacha)));
        Scene.Set(l_gacha, "m_MainUIController", a_menu.Menu);
        return l_gacha;
    }

    /// <summary>A started game past its tutorial, the menu open on the home screen with the gacha screen.</summary>
    private static MenuScene OpenHome(out HomeScreenStateController a_home, out GachaScreenController a_gacha)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GameManager.Instance.MyFtueManager.CurrentStage = eFtuePhases.FTUE_COMPLET;
        MenuScene l_menu = new MenuScene();
        a_home = HomeTests.HomeScreen(l_menu);
        a_gacha = GachaScreen(l_menu);
        return l_menu.Open(eMenuStates.HOME_SCREEN);
    }

    /// <summary>Picks a canister as a tap on its model does.</summary>
    public static void PickCanister(GachaScreenController a_gacha, eDrawType a_drawType)
    {
        a_gacha.DrawType = a_drawType;
        a_gacha.SetState(eGachaState.GachaUi);
    }

    [Fact]
    public void PaidDrawTakesThePriceAndClaimGivesThePrize()
    {
        HomeScreenStateController l_home;
        GachaScreenController l_gacha;
        MenuScene l_menu = OpenHome(out l_home, out l_gacha);
        l_home.OnClick_Gacha();
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.GATCHA_SCREEN, l_menu.Machine.CurrentState);
        Assert.NotNull(Scene.Get<GachaSpin>(l_gacha, "m_gachaSpin").m_canisterRender[2].GetComponent<MeshRenderer>());

        // Each canister shows its price in its currency, and its featured prize.
        GachaDisplay l_display = l_gacha.m_gachDisplay;
        foreach (string[] l_price in GachaManager.ReadTable("GachaPrices"))
        {
            PickCanister(l_gacha, (eDrawType)System.Enum.Parse(typeof(eDrawType), l_price[0]));
            bool l_inGold = l_price[1] != "0";
            Assert.Equal(l_inGold ? l_price[1] : l_price[2], Scene.Get<UILabel>(l_display, "m_buttonText").text);
            Assert.Equal(l_inGold, Scene.Get<UISprite>(l_display, "m_buttonGoldIcon").enabled);
            Assert.True(Scene.Get<GameObject>(l_display, "m_button").activeSelf);
        }

        // The silver canister costs 4000 silver; the player has 1000: the popup offers the silver store.
        PickCanister(l_gacha, eDrawType.Silver);
        Assert.False(string.IsNullOrEmpty(Scene.Get<UILabel>(l_display, "m_legendaryName").text));
        CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
        NGUIStandIn.Click(Scene.Get<GameObject>(l_display, "m_button"));
        Assert.IsType<InsufficientCurrencyPopup>(l_menu.Popups.CurrentPopup);
        Assert.Equal(1000, l_currency.SilverCoins);

        // With enough silver the price is taken, the canister spins and the card shows a prize of the silver table.
        l_menu.Popups.CurrentPopup.Close();
        l_currency.SilverCoins = 5000;
        NGUIStandIn.Click(Scene.Get<GameObject>(l_display, "m_button"));
        Assert.Equal(1000, l_currency.SilverCoins);
        Assert.True(Scene.Get<GachaSpin>(l_gacha, "m_gachaSpin").gameObject.activeInHierarchy);
        GameBoot.Step(100);
        Assert.Equal(eGachaState.GachaSelection, GachaScreenController.m_currentState);
        SelectedCard l_card = Scene.Get<SelectedCard>(l_gacha, "m_gachaSelection");
        Assert.True(l_card.gameObject.activeInHierarchy);
        GachaItemBase l_prize = l_card.GItemBase;
        Assert.Contains(GachaManager.ReadTable("Silver"), r => r[2] == l_prize.GachaItemID);

        // Claim gives it and goes back to the canisters.
        string l_before = Holding(l_prize);
        NGUIStandIn.Click(Scene.Get<GameObject>(l_card, "m_claimButton"));
        Assert.NotEqual(l_before, Holding(l_prize));
        Assert.Equal(eGachaState.Object3D, GachaScreenController.m_currentState);

        // The top bar's back (the handler the screen gave it) leaves for the home screen and unloads the canisters.
        l_menu.TopBar.m_onBackClicked(MenuTopBarController.eStateMachineEnum.MenuStateMachine);
        GameBoot.Step(1);
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Machine.CurrentState);
        Assert.Equal(0, Scene.Get<GachaSpin>(l_gacha, "m_gachaSpin").m_canisterObj[2].transform.childCount);
    }

    /// <summary>What the player holds of the prize's kind.</summary>
    private static string Holding(GachaItemBase a_prize)
    {
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        return l_profile.Currency.GoldCoins + "/" + l_profile.Currency.SilverCoins + "/" + l_profile.BrainPowerFilledSlots + "/"
            + DataUtility.GetInt(a_prize.GachaItemID + "_boostCount", 0) + "/"
            + l_profile.Inventory.ZombieMgr.GetZombieByKey(a_prize.GachaItemID)?.IsPurchased + "/"
            + l_profile.Inventory.WeaponMgr.GetWeaponFromKey(a_prize.GachaItemID)?.IsPurchased + "/"
            + l_profile.Inventory.ArmorMgr.GetArmorFromKey(a_prize.GachaItemID)?.IsPurchased;
    }

    [Fact]
    public void PostFightRewardIsAFreeDrawSavedAsGiven()
    {
        HomeScreenStateController l_home;
        GachaScreenController l_gacha;
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = new MenuScene();
        l_home = HomeTests.HomeScreen(l_menu);
        l_gacha = GachaScreen(l_menu);

        // The fight won names the weapon reward; the player owns that weapon already, so it is a duplicate.
        FightModeBase l_fight = GameManager.Instance.CurrentGameModeManager.ModeList.SelectMany(m => m.AllFights).First(f => f.GachaReward == "FGR_WEAPON");
        GameManager.Instance.CurrentGameMode.CurrentFight = l_fight;
        GameManager.Instance.PlayerProfile.Inventory.WeaponMgr.GetWeaponFromKey("weapon_3").IsPurchased = true;
        l_gacha.m_IsResult = true;
        l_menu.Open(eMenuStates.GATCHA_SCREEN);

        // Any canister tapped gives the reward's gold draw, free.
        PickCanister(l_gacha, eDrawType.Bronze);
        Assert.Equal(eDrawType.Gold, l_gacha.DrawType);
        GachaDisplay l_display = l_gacha.m_gachDisplay;
        Assert.False(Scene.Get<GameObject>(l_display, "m_button").activeSelf);
        Assert.Equal("CLAIM", Scene.Get<UILabel>(l_display, "m_buttonFreeText").text);
        CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
        int l_gold = l_currency.GoldCoins;
        int l_silver = l_currency.SilverCoins;
        NGUIStandIn.Click(Scene.Get<GameObject>(l_display, "m_buttonFree"));
        GameBoot.Step(100);
        Assert.Equal(l_gold, l_currency.GoldCoins);
        Assert.Equal(l_silver, l_currency.SilverCoins);

        // The card offers the duplicate for its price; claim sells it, saves the reward as given and goes home.
        SelectedCard l_card = Scene.Get<SelectedCard>(l_gacha, "m_gachaSelection");
        Assert.Equal("weapon_3", l_card.GItemBase.GachaItemID);
        Assert.True(Scene.Get<UILabel>(l_card, "m_duplicateText").enabled);
        Assert.Equal("500", Scene.Get<UILabel>(l_card, "m_duplicateValue").text);
        Assert.False(DataUtility.GetBool(l_fight.Key + "_isGachaRewardCollected", false));
        NGUIStandIn.Click(Scene.Get<GameObject>(l_card, "m_claimButton"));
        GameBoot.Step(1);
        Assert.Equal(l_silver + 500, l_currency.SilverCoins);
        Assert.True(DataUtility.GetBool(l_fight.Key + "_isGachaRewardCollected", false));
        Assert.Equal(eMenuStates.HOME_SCREEN, l_menu.Machine.CurrentState);

        // Given once: the gacha entered again from home is paid.
        l_home.OnClick_Gacha();
        GameBoot.Step(1);
        PickCanister(l_gacha, eDrawType.Gold);
        Assert.True(Scene.Get<GameObject>(l_display, "m_button").activeSelf);
        Assert.False(Scene.Get<GameObject>(l_display, "m_buttonFree").activeSelf);
    }

    [Fact]
    public void DrawsFollowTheCategoryChancesAndTheItemWeights()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        GachaManager l_gacha = GameManager.Instance.GachaMgr;
        const int c_draws = 20000;
        Dictionary<string, int> l_wins = new Dictionary<string, int>();
        for (int i = 0; i < c_draws; i++)
        {
            // A draw lists one prize of each of the canister's categories, then one of them wins.
            l_gacha.DrawGachaItemList(eDrawType.Gold);
            Assert.Equal(new[] { "GachaCat1", "GachaCat2", "GachaCat3", "GachaCat4" }, l_gacha.GachaDrawList.Select(p => p.MyGachaCategory.CatID));
            GachaItemBase l_prize = l_gacha.ItemSelection(eDrawType.Gold, false);
            string l_key = l_prize.MyGachaCategory.CatID + "," + l_prize.GachaItemID;
            l_wins[l_key] = l_wins.GetValueOrDefault(l_key) + 1;
        }

        // Each row wins with its category's chance times its share of the category's weights.
        Dictionary<string, int> l_chances = GachaManager.ReadTable("GachaProb").Where(r => r[0] == "Gold").ToDictionary(r => r[1], r => int.Parse(r[2]));
        List<string[]> l_rows = GachaManager.ReadTable("Gold");
        foreach (string[] l_row in l_rows)
        {
            double l_weights = l_rows.Where(r => r[0] == l_row[0]).Sum(r => int.Parse(r[6]));
            double l_expected = l_chances[l_row[0]] / 100.0 * int.Parse(l_row[6]) / l_weights;
            Assert.InRange(l_wins.GetValueOrDefault(l_row[0] + "," + l_row[2]) / (double)c_draws, l_expected - 0.015, l_expected + 0.015);
        }
    }

    [Fact]
    public void PrizesGoToTheProfileAndOwnedOnesAreSoldAsDuplicates()
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        CurrencyHolder l_currency = l_profile.Currency;
        GachaCategory l_category = new GachaCategory(GachaCatIDs.GachaCat1, 100);

        // A zombie, weapon or armour is owned once; won again it is a duplicate, sold for its price.
        foreach (var l_owned in new[] { (eGachaItemCategory.ZOMBIE, "mauler_2"), (eGachaItemCategory.WEAPON, "weapon_3"), (eGachaItemCategory.ARMOR, "armor_4") })
        {
            GachaItemBase l_item = GachaItemBase.Create(l_category, l_owned.Item1, l_owned.Item2, 1, 700, eCurrencyType.CURRENCY_SILVER_COINS, 100, "");
            Assert.False(l_item.CheckIfThisItemAlreadyExists());
            l_item.UseThisGachaItem();
            Assert.True(l_item.CheckIfThisItemAlreadyExists());
            int l_silver = l_currency.SilverCoins;
            l_item.SellDuplicateItem();
            Assert.Equal(l_silver + 700, l_currency.SilverCoins);
        }

        // Amounts add up and are never duplicates: coins, boosts, stars, sunshine.
        int l_gold = l_currency.GoldCoins;
        int l_boosts = DataUtility.GetInt("DOUBLE_DAMAGE_boostCount", 0);
        int l_stars = l_profile.StarsCollected;
        foreach (var l_amount in new[] { (eGachaItemCategory.CASH_GOLD, "CASH_GOLD"), (eGachaItemCategory.BOOST, "DOUBLE_DAMAGE"), (eGachaItemCategory.STAR, "STAR"), (eGachaItemCategory.SUNSHINE, "SUNSHINE") })
        {
            GachaItemBase l_item = GachaItemBase.Create(l_category, l_amount.Item1, l_amount.Item2, 3, 0, eCurrencyType.NONE, 100, "");
            l_item.UseThisGachaItem();
            Assert.False(l_item.CheckIfThisItemAlreadyExists());
        }
        Assert.Equal(l_gold + 3, l_currency.GoldCoins);
        Assert.Equal(l_boosts + 3, DataUtility.GetInt("DOUBLE_DAMAGE_boostCount", 0));
        Assert.Equal(l_stars + 3, l_profile.StarsCollected);
        Assert.Equal(3, DataUtility.GetInt("SunShine_collected", 0));

        // Brain power: on a full bar energy is a duplicate; slots fill up to the bar, a fill fills it.
        GachaItemBase l_slots = GachaItemBase.Create(l_category, eGachaItemCategory.ENERGY_SLOTS, "ENERGY_SLOTS", 2, 5, eCurrencyType.CURRENCY_GOLD_COINS, 100, "");
        GachaItemBase l_fill = GachaItemBase.Create(l_category, eGachaItemCategory.ENERGY_FILL, "ENERGY_FILL", 1, 5, eCurrencyType.CURRENCY_GOLD_COINS, 100, "");
        int l_total = l_profile.CurrentLevelTotalSlots;
        Assert.True(l_slots.CheckIfThisItemAlreadyExists());
        l_profile.BrainPowerFilledSlots = l_total - 3;
        Assert.False(l_fill.CheckIfThisItemAlreadyExists());
        l_slots.UseThisGachaItem();
        Assert.Equal(l_total - 1, l_profile.BrainPowerFilledSlots);
        l_fill.UseThisGachaItem();
        Assert.Equal(l_total, l_profile.BrainPowerFilledSlots);
    }
}

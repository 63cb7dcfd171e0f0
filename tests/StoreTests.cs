/*
 * Builds the in-app store by hand in a MenuScene, then each test boots a new data folder, opens
 * the store on one tab and clicks product cells. The store gets one StoreScreen per tab, each with
 * its cell prefab. Each tab also gets a button, and a tab control holds all the buttons. Item
 * finds a product cell by its ID in a tab's grid, so the tests use it both to read prices and to
 * click purchases. The assertions check the profile's currency, which tab root is active, the
 * current popup and the store's pack list.
 */
using System.Linq;
using SecureData;
using UnityEngine;
using Xunit;

/// <summary>The in-app store, set up as the menu scene holds it.</summary>
public class StoreTests
{
    /// <summary>
    /// This array and c_tabButtons are parallel, so index i pairs a tab with its button's field
    /// name. The order also fixes the screen indexes the tests use: 0 is gold, 1 is silver and 3 is
    /// packs.
    /// </summary>
    private static readonly eIAPTabs[] c_tabs = { eIAPTabs.GoldCoins, eIAPTabs.SilverCoins, eIAPTabs.FreeCoins, eIAPTabs.Packs };
    private static readonly string[] c_tabButtons = { "m_GoldButton", "m_SilverButton", "m_FreeButton", "m_PackButton" };

    /// <summary>The store screen: a tab button and a StoreScreen with its grid and cell prefab per tab.</summary>
    internal static IAPStateController StoreScreen(MenuScene a_menu)
    {
        // The rest of this method wires the controller's fields by name, so each string passed to
        // Scene.Set or Scene.Get has to match a field name.
        IAPStateController l_store = a_menu.Screen<IAPStateController>(eMenuStates.IN_APP_PURCHASE_SERVER);
        StoreScreen[] l_screens = new StoreScreen[c_tabs.Length];
        IAPTabButton[] l_buttons = new IAPTabButton[c_tabs.Length];
        for (int i = 0; i < c_tabs.Length; i++)
        {
            l_screens[i] = Scene.Create<StoreScreen>(c_tabs[i].ToString(), l_store);
            l_screens[i].m_ScreenType = c_tabs[i];
            l_screens[i].m_playAnimation = Scene.Activate(Scene.Create<PlayAnimation>("Animation", l_screens[i]));
            // Only the FreeCoins tab gets the free cell prefab; every other tab gets a deal cell
            // with its three icon views.
            Scene.Set(l_screens[i], "m_itemPrefab", Cell(c_tabs[i] == eIAPTabs.FreeCoins));
            Scene.Activate(l_screens[i]);
            // The button is added to a GameObject the store already holds under the name taken
            // from c_tabButtons.
            l_buttons[i] = Scene.Get<GameObject>(l_store, c_tabButtons[i]).AddComponent<IAPTabButton>();
            Scene.Fill(l_buttons[i]);
            Scene.Set(l_buttons[i], "m_tabButton", c_tabs[i]);
        }
        // The screens are stored in c_tabs order, which is why the tests can index them directly.
        Scene.Set(l_store, "m_storeScreen", l_screens);
        IAPTabControl l_tabControl = Scene.Create<IAPTabControl>("Tabs", l_store);
        Scene.Set(l_tabControl, "m_tabs", l_buttons);
        Scene.Set(l_store, "m_IAPTabcontrol", Scene.Activate(l_tabControl));
        return l_store;
    }

    /// <summary>A product cell as the store's prefab holds it.</summary>
    private static GameObject Cell(bool a_free)
    {
        if (a_free)
        {
            return Scene.Prefab<IAPFreeTypeIconController>("FreeCell").gameObject;
        }
        return DealCell(Scene.Prefab<LimitedDealItem>("Cell")).gameObject;
    }

    /// <summary>A pack or coin cell with its icon views.</summary>
    internal static LimitedDealItem DealCell(LimitedDealItem a_cell)
    {
        // A deal cell gets one icon controller for gold, one for silver and one for a pack.
        Scene.Set(a_cell, "m_goldIconController", Scene.Create<IAPGoldSilverTypeIconController>("Gold", a_cell));
        Scene.Set(a_cell, "m_silverIconController", Scene.Create<IAPGoldSilverTypeIconController>("Silver", a_cell));
        Scene.Set(a_cell, "m_PackIconController", Scene.Create<IAPPackTypeIconController>("Pack", a_cell));
        return a_cell;
    }

    /// <summary>
    /// a_store is returned through out because the tests need the store controller to find cells,
    /// while the menu is returned for its popups and top bar.
    /// </summary>
    private static MenuScene OpenStore(eIAPTabs a_tab, out IAPStateController a_store)
    {
        GameBoot.NewDataFolder();
        GameBoot.Launch(3);
        MenuScene l_menu = new MenuScene();
        a_store = StoreScreen(l_menu);
        // The menu is opened on the home screen first, so the change below moves from home into
        // the store.
        l_menu.Open(eMenuStates.HOME_SCREEN);
        ((IAPState)l_menu.Machine.GetState(eMenuStates.IN_APP_PURCHASE_SERVER)).SelectIAPTab = a_tab;
        l_menu.Machine.ChangeState(eMenuStates.IN_APP_PURCHASE_SERVER);
        GameBoot.Step(2);
        return l_menu;
    }

    private static GameObject Item(IAPStateController a_store, eIAPTabs a_tab, string a_productID)
    {
        StoreScreen l_screen = Scene.Get<StoreScreen[]>(a_store, "m_storeScreen").First(s => s.m_ScreenType == a_tab);
        return Scene.Get<UIGrid>(l_screen, "m_grid").transform.Find(a_productID)?.gameObject;
    }

    [Fact]
    public void StoreListsTheProductsWithTheirPricesAndBuysThem()
    {
        IAPStateController l_store;
        MenuScene l_menu = OpenStore(eIAPTabs.SilverCoins, out l_store);
        StoreScreen[] l_screens = Scene.Get<StoreScreen[]>(l_store, "m_storeScreen");
        // Opened on SilverCoins, so only screen 1 is active and screen 0 (gold) is not.
        Assert.True(l_screens[1].m_Root.activeSelf);
        Assert.False(l_screens[0].m_Root.activeSelf);

        // Prices come from the pricing file: gold for real money, silver for gold; sale tags where a product is on offer.
        LimitedDealItem l_gold = Item(l_store, eIAPTabs.GoldCoins, "gold_pack_2").GetComponent<LimitedDealItem>();
        Assert.Equal("$4.99", l_gold.RealCostLabel);
        Assert.Equal("20", Item(l_store, eIAPTabs.SilverCoins, "silver_pack_1").GetComponent<LimitedDealItem>().GoldCostLabel);
        Assert.True(Scene.Get<GameObject>(l_store, "m_GoldSaleTag").activeSelf);
        Assert.NotNull(Item(l_store, eIAPTabs.FreeCoins, "free_youtube"));
        Assert.NotNull(Item(l_store, eIAPTabs.Packs, "pack_starter_a"));

        // Tabs switch.
        NGUIStandIn.Click(Scene.Get<GameObject>(l_store, "m_PackButton"));
        Assert.True(l_screens[3].m_Root.activeSelf);
        Assert.False(l_screens[1].m_Root.activeSelf);

        // Real money: unpaid gives nothing; paid adds the coins.
        CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
        int l_goldBefore = l_currency.GoldCoins;
        // Purchases are not approved yet, so this click leaves the gold unchanged.
        NGUIStandIn.Click(Item(l_store, eIAPTabs.GoldCoins, "gold_pack_1"));
        Assert.Equal(l_goldBefore, l_currency.GoldCoins);
        Unibiller.TestApprovePurchases = true;
        NGUIStandIn.Click(Item(l_store, eIAPTabs.GoldCoins, "gold_pack_1"));
        // Once purchases are approved, the same click adds gold_pack_1's 100 gold.
        Assert.Equal(l_goldBefore + 100, l_currency.GoldCoins);
        Assert.Equal(l_currency.GoldCoins.ToString(), l_menu.TopBar.m_labCashGold.text);

        // Priced in gold: the gold is taken and the silver given.
        int l_silverBefore = l_currency.SilverCoins;
        NGUIStandIn.Click(Item(l_store, eIAPTabs.SilverCoins, "silver_pack_1"));
        Assert.Equal(l_goldBefore + 80, l_currency.GoldCoins);
        Assert.Equal(l_silverBefore + 5000, l_currency.SilverCoins);
    }

    [Fact]
    public void WithoutEnoughGoldThePopupOffersTheGoldTab()
    {
        IAPStateController l_store;
        MenuScene l_menu = OpenStore(eIAPTabs.SilverCoins, out l_store);
        CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
        // Taking away all the gold but 10 leaves exactly 10, which is not enough for
        // silver_pack_3.
        l_currency.SubtractCurrency(new CurrencyHolder(l_currency.GoldCoins - 10, 0));
        int l_silver = l_currency.SilverCoins;

        NGUIStandIn.Click(Item(l_store, eIAPTabs.SilverCoins, "silver_pack_3"));
        // The failed buy takes no gold and gives no silver; it only shows the popup.
        Assert.Equal(10, l_currency.GoldCoins);
        Assert.Equal(l_silver, l_currency.SilverCoins);
        InsufficientCurrencyPopup l_popup = Assert.IsType<InsufficientCurrencyPopup>(l_menu.Popups.CurrentPopup);
        l_popup.OnStoreClicked();
        // The popup's store button switches the store to screen 0, the gold tab.
        Assert.True(Scene.Get<StoreScreen[]>(l_store, "m_storeScreen")[0].m_Root.activeSelf);
    }

    [Fact]
    public void PacksGrantEveryItemAndOneTimePacksLeaveTheList()
    {
        IAPStateController l_store;
        OpenStore(eIAPTabs.Packs, out l_store);
        PlayerProfile l_profile = GameManager.Instance.PlayerProfile;
        int l_gold = l_profile.Currency.GoldCoins;
        Unibiller.TestApprovePurchases = true;

        // Gold, a zombie at level 5 and a weapon (StarterPackB), once only.
        NGUIStandIn.Click(Item(l_store, eIAPTabs.Packs, "pack_starter_b"));
        // StarterPackB's gold is 80.
        Assert.Equal(l_gold + 80, l_profile.Currency.GoldCoins);
        Zombie l_zombie = (Zombie)l_profile.Inventory.ZombieMgr.GetZombieByKey("mauler_2");
        Assert.True(l_zombie.IsPurchased);
        Assert.False(l_profile.Inventory.WeaponMgr.GetWeaponFromKey("weapon_2").IsLocked);
        // A frame has to pass before the bought one-time pack is gone from the grid.
        GameBoot.Step(1);
        Assert.Null(Item(l_store, eIAPTabs.Packs, "pack_starter_b"));
        // The pack is also removed from the store's pack list, not just from the screen.
        Assert.DoesNotContain(GameManager.Instance.GetIAPStore.GetPackList, p => p.productID == "pack_starter_b");

        // An armour is equipped on its zombie; boosts are added; a consumable pack stays.
        NGUIStandIn.Click(Item(l_store, eIAPTabs.Packs, "pack_starter_c"));
        GameBoot.Step(1);
        Equipment l_armor = l_profile.Inventory.ArmorMgr.GetArmorFromKey("armor_3");
        Assert.True(l_armor.IsPurchased);
        Assert.Same(l_armor, l_profile.ZombieConfigMgr.GetZombieConfigByKey("brute_3").MyArmor);
        int l_boosts = DataUtility.GetInt("REFLEXES_boostCount", 0);
        // Silver is added first so that the boost pack can be bought.
        l_profile.Currency.AddCurrency(eCurrencyType.CURRENCY_SILVER_COINS, 12000);
        NGUIStandIn.Click(Item(l_store, eIAPTabs.Packs, "pack_boost"));
        Assert.Equal(l_boosts + 3, DataUtility.GetInt("REFLEXES_boostCount", 0));
        // A consumable pack stays in the grid after it is bought.
        Assert.NotNull(Item(l_store, eIAPTabs.Packs, "pack_boost"));
    }

    [Fact]
    public void FreeOffersOpenTheirPageAndPayOnce()
    {
        IAPStateController l_store;
        OpenStore(eIAPTabs.FreeCoins, out l_store);
        CurrencyHolder l_currency = GameManager.Instance.PlayerProfile.Currency;
        int l_gold = l_currency.GoldCoins;
        NGUIStandIn.Click(Item(l_store, eIAPTabs.FreeCoins, "free_youtube"));
        // The second click pays nothing, so the gold rises by 10 only once, and the YOU_TUBE flag
        // is saved.
        NGUIStandIn.Click(Item(l_store, eIAPTabs.FreeCoins, "free_youtube"));
        Assert.Equal(l_gold + 10, l_currency.GoldCoins);
        Assert.True(DataSaveUtility.Instance.GetBool("YOU_TUBE"));
    }
}

using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// The menu scene as it holds the menu: MainMenuUIController with its top bar (tab buttons with their
/// colliders), popup manager and voice-overs, and the screens a test gives, each on its own root.
/// </summary>
public class MenuScene
{
    public readonly MainMenuUIController Menu;
    public readonly MenuTopBarController TopBar;
    public readonly PopUpManager Popups;
    private readonly GameObject[] m_screens = new GameObject[System.Enum.GetValues(typeof(eMenuStates)).Length];

    /// <summary>Builds the menu's objects, inactive until Open; the game must have started.</summary>
    public MenuScene()
    {
        Menu = Scene.Create<MainMenuUIController>("MainMenu");
        TopBar = Scene.Create<MenuTopBarController>("TopBar", Menu);
        Popups = Scene.Create<PopUpManager>("PopUpManager", Menu);
        Scene.Set(Menu, "m_menuStateObjects", m_screens);
        Scene.Set(Menu, "m_topBarController", TopBar);
        Scene.Set(Menu, "m_popupManager", Popups);
        Scene.Set(Menu, "m_voiceOverHandler", Scene.Activate(Scene.Create<VoiceOverHandler>("VoiceOver", Menu)));

        Scene.Set(TopBar, "m_uiController", Menu);
        TopBar.m_labCashGold.text = "0";
        TopBar.m_labCashSilver.text = "0";
        UILabel l_inboxCount = Scene.Get<UILabel>(TopBar, "m_NewRewardCount");
        l_inboxCount.transform.parent = new GameObject("InboxBadge").AddComponent<UISprite>().transform;
        l_inboxCount.transform.parent.parent = TopBar.transform;
        string[] l_buttons = { "m_playerProfileBtn", "m_backBtn", "m_achievementsBtn", "m_storeBtn", "m_InboxBtn", "m_energyButton" };
        HudTabButton[] l_tabs = new HudTabButton[l_buttons.Length];
        for (int i = 0; i < l_buttons.Length; i++)
        {
            GameObject l_button = Scene.Get<GameObject>(TopBar, l_buttons[i]);
            l_button.AddComponent<UIButton>();
            l_tabs[i] = l_button.AddComponent<HudTabButton>();
            Scene.Fill(l_tabs[i]);
            Scene.Set(l_tabs[i], "m_colider", l_button.AddComponent<BoxCollider>());
            Scene.Set(l_tabs[i], "m_GameObj", new[] { new GameObject("Icon") });
            Scene.Set(l_tabs[i], "m_unselectedColor", new Color32[1]);
            Scene.Set(l_tabs[i], "m_selectedColor", new Color32[1]);
            Scene.Set(l_tabs[i], "m_disabledColor", new Color32[1]);
            l_tabs[i].m_hudTab = l_buttons[i] == "m_backBtn" ? HudTabButton.HudTab.BACK : HudTabButton.HudTab.NONE;
        }
        HudTabControl l_hud = Scene.Create<HudTabControl>("HudTabs", TopBar);
        Scene.Set(l_hud, "m_tabs", l_tabs);
        Scene.Set(TopBar, "m_hudControl", Scene.Activate(l_hud));
        Scene.Activate(TopBar);
        Scene.Activate(Popups);
    }

    /// <summary>A screen's controller on its root, inactive, under the menu; the test sets its game references.</summary>
    public T Screen<T>(eMenuStates a_state) where T : UIControllerBase
    {
        T l_screen = Scene.Create<T>(a_state.ToString(), Menu);
        m_screens[(int)a_state] = l_screen.gameObject;
        return l_screen;
    }

    /// <summary>A popup's prefab, named by its popup id, given to the popup manager as the scene gives it.</summary>
    public T Popup<T>(string a_popupID) where T : PopUp
    {
        T l_prefab = Scene.Prefab<T>(a_popupID);
        Scene.Get<System.Collections.Generic.List<GameObject>>(Popups, "m_popupPrefabs").Add(l_prefab.gameObject);
        return l_prefab;
    }

    /// <summary>Loads the menu on a_start, as the fight or the start-up leave it, and runs its first frame.</summary>
    public MenuScene Open(eMenuStates a_start)
    {
        GameManager.Instance.MenuConfigObj.StartStateForMenu = a_start;
        Scene.Activate(Menu);
        GameBoot.Step(1);
        return this;
    }

    /// <summary>The menu's state machine.</summary>
    public MenuStateMachine Machine
    {
        get { return Menu.StateMachine; }
    }
}

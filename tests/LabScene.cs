using System;
using System.Collections.Generic;
using System.Reflection;
using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// The menu scene with its lab (the LAB screen) as the scene holds it: LabController on the screen's
/// root, the lab store (LabManagerController) with its zombie, equipment and New tabs, tab and class
/// buttons, 3D stage, card prefabs and upgrade panels. Each of the game's objects the scene holds is
/// built with its engine and NGUI children; the references to the store, the class selector, the 3D
/// model, the popups and the top bar point at the one object the scene has.
/// </summary>
public class LabScene
{
    public readonly MenuScene Menu;
    public readonly LabManagerController Store;
    private readonly Dictionary<Type, Component> m_shared = new Dictionary<Type, Component>();

    /// <summary>Builds the menu and its lab, inactive until Open; the game must have started.</summary>
    public LabScene()
    {
        Menu = new MenuScene();
        m_shared[typeof(PopUpManager)] = Menu.Popups;
        m_shared[typeof(MenuTopBarController)] = Menu.TopBar;
        m_shared[typeof(MainMenuUIController)] = Menu.Menu;
        foreach (Type l_type in new[] { typeof(LabManagerController), typeof(LabClassSelector), typeof(LabScrollController), typeof(Player3DController),
            typeof(LabZombieHealthUpgradeController), typeof(LabZombieSpecialHandler), typeof(LABZombieBrainPowerUpgradeController) })
        {
            m_shared[l_type] = null;
        }
        Build(Menu.Screen<LabController>(eMenuStates.LAB));
        Store = (LabManagerController)m_shared[typeof(LabManagerController)];

        Scene.Set(Store.LabZombieScreenController, "m_zombieScreens", new[] { Part<LabSelectionScreenController>().gameObject, ZombieStats.gameObject });
        Scene.Set(Store.LabEquipmentScreenController, "m_EquipmentScreens", new[] { Part<LabEquipmentselectionScreen>().gameObject, EquipmentStats.gameObject });
        Scene.Set(Part<LabSelectionScreenController>(), "m_zombiePrefAbs", Prefab<LabZombieItemStructure>());
        GameObject l_equipmentCard = Prefab<LabEquipmentItemStructure>();
        Scene.Set(l_equipmentCard.GetComponent<LabItemStructure>(), "m_upgradeBar", new UpgradeBarStructure[] { Child<LabEquipmentUpgradeStructure>(l_equipmentCard, "Bar") });
        Scene.Set(l_equipmentCard.GetComponent<LabItemStructure>(), "m_battleUseBar", new[] { Child<BattleUseStructure>(l_equipmentCard, "Durability") });
        Scene.Set(Part<LabEquipmentselectionScreen>(), "m_equipmentPrefAbs", l_equipmentCard);

        LabClassButton[] l_classes = new LabClassButton[3];
        for (int i = 0; i < l_classes.Length; i++)
        {
            l_classes[i] = Child<LabClassButton>(m_shared[typeof(LabClassSelector)].gameObject, ((eZombieType)i).ToString());
            Scene.Set(l_classes[i], "m_type", (eZombieType)i);
            Scene.Set(Scene.Get<LabClassSelector.AnimTweener>(l_classes[i], "m_animTweener"), "m_tweener", new UITweener[0]);
        }
        Scene.Set(m_shared[typeof(LabClassSelector)], "m_classBtnGO", l_classes);

        LabTabButton[] l_tabs = new LabTabButton[(int)eStoreTab.Max];
        for (int i = 0; i < l_tabs.Length; i++)
        {
            l_tabs[i] = Child<LabTabButton>(Store.OptionsController.gameObject, ((eStoreTab)i).ToString());
            Scene.Set(l_tabs[i], "m_labItemType", (eStoreTab)i);
        }
        Scene.Set(Store.OptionsController, "m_labButtons", l_tabs);

        LabSpecialStructure[] l_specials = new LabSpecialStructure[3];
        for (int i = 0; i < l_specials.Length; i++)
        {
            l_specials[i] = Child<LabSpecialStructure>(Part<LabZombieSpecialHandler>().gameObject, "sp_" + (i + 1));
            l_specials[i].SPID = (LabZombieSpecialHandler.eSpecialsID)i;
        }
        Scene.Set(Part<LabZombieSpecialHandler>(), "m_specials", l_specials);

        // The popups the lab opens, as the scene gives their prefabs.
        Build(Menu.Popup<MoveUnlockPopupController>("MoveUnlock"));
        Build(Menu.Popup<MoveControlsController>("MoveControls"));
        Build(Menu.Popup<InsufficientDurabilityAlert>(StringIdentifier.POPUP_INSUFFICIENT_DURABILITY_EQUIPMENT));
    }

    /// <summary>The zombie stats screen.</summary>
    public LabZombieStatsController ZombieStats
    {
        get { return Part<LabZombieStatsController>(); }
    }

    /// <summary>The equipment stats screen.</summary>
    public LabEquipmentStatsScreenController EquipmentStats
    {
        get { return Part<LabEquipmentStatsScreenController>(); }
    }

    /// <summary>Loads the menu on the lab, as a store button leaves it, and runs its first frames.</summary>
    public LabScene Open()
    {
        Menu.Open(eMenuStates.LAB);
        GameBoot.Step(2);
        return this;
    }

    /// <summary>The lab's one object of type T (the first one the scene holds).</summary>
    public T Part<T>() where T : Component
    {
        return Store.transform.parent.gameObject.GetComponentsInChildren<T>(true)[0];
    }

    /// <summary>The cards the zombie list shows, in order.</summary>
    public List<LabZombieItemStructure> ZombieCards()
    {
        List<LabZombieItemStructure> l_cards = new List<LabZombieItemStructure>();
        foreach (Transform l_child in Scene.Get<UIGrid>(Part<LabSelectionScreenController>(), "m_gridZombies").transform)
        {
            if (l_child.gameObject.activeSelf)
            {
                l_cards.Add(l_child.GetComponent<LabZombieItemStructure>());
            }
        }
        return l_cards;
    }

    /// <summary>The cards the weapon or armor list shows, in order.</summary>
    public List<LabEquipmentItemStructure> EquipmentCards()
    {
        List<LabEquipmentItemStructure> l_cards = new List<LabEquipmentItemStructure>();
        foreach (Transform l_child in Scene.Get<UIGrid>(Part<LabEquipmentselectionScreen>(), "m_gridEquipment").transform)
        {
            if (l_child.gameObject.activeSelf)
            {
                l_cards.Add(l_child.GetComponent<LabEquipmentItemStructure>());
            }
        }
        return l_cards;
    }


    /// <summary>A card prefab of the list, built like the scene's objects.</summary>
    private GameObject Prefab<T>() where T : Component
    {
        T l_card = Scene.Prefab<T>(typeof(T).Name);
        Build(l_card);
        return l_card.gameObject;
    }

    private T Child<T>(GameObject a_parent, string a_name) where T : Component
    {
        GameObject l_child = new GameObject(a_name);
        l_child.transform.parent = a_parent.transform;
        T l_component = l_child.AddComponent<T>();
        Build(l_component);
        return l_component;
    }

    /// <summary>
    /// Fills a_component's serialized fields as the scene does: engine and NGUI references, then each of
    /// the game's objects it refers to, built the same way (the shared ones once). A tab group gets a tab.
    /// </summary>
    private void Build(Component a_component)
    {
        Scene.Fill(a_component);
        for (Type l_type = a_component.GetType(); l_type != typeof(MonoBehaviour); l_type = l_type.BaseType)
        {
            foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type l_fieldType = l_field.FieldType;
                if (!(l_field.IsPublic || l_field.IsDefined(typeof(SerializeField), false)) || !typeof(MonoBehaviour).IsAssignableFrom(l_fieldType)
                    || l_fieldType.IsAbstract || l_field.GetValue(a_component) != null)
                {
                    continue;
                }
                Component l_shared;
                if (m_shared.TryGetValue(l_fieldType, out l_shared) && l_shared != null)
                {
                    l_field.SetValue(a_component, l_shared);
                    continue;
                }
                GameObject l_child = new GameObject(l_field.Name);
                l_child.transform.parent = a_component.transform;
                Component l_value = l_child.AddComponent(l_fieldType);
                if (m_shared.ContainsKey(l_fieldType))
                {
                    m_shared[l_fieldType] = l_value;
                }
                l_field.SetValue(a_component, l_value);
                Build(l_value);
            }
        }
        // Objects whose label the game reads with GetComponent<UILabel>.
        string[] l_labels = a_component is LabItemStructure ? new[] { "m_equipBtnLabel" }
            : a_component is LabZombieBioController ? new[] { "m_itemNameLabGO", "m_labZOmbieLevel" } : new string[0];
        foreach (string l_label in l_labels)
        {
            Scene.Get<GameObject>(a_component, l_label).AddComponent<UILabel>();
        }
        if (a_component is TabController)
        {
            Scene.Set(a_component, "m_tabs", new[] { Child<TabButton>(a_component.gameObject, "Tab") });
        }
    }
}

using SecureData;
using System;
using UnityEngine;
using RG.POPUP;

/// <summary>
/// View Model for ZombieBio page.
/// </summary>
public class LabZombieBioController : MonoBehaviour
{
    #region Members
    /// <summary>
    /// The player controller.
    /// </summary>
    [SerializeField]
    private Player3DController m_playerController;

    /// <summary>
    /// The item name lab go.
    /// </summary>
    [SerializeField]
    private GameObject m_itemNameLabGO;

    /// <summary>
    /// The lab zombie speed go.
    /// </summary>
    [SerializeField]
    private GameObject m_labZOmbieLevel;

    /// <summary>
    /// The zombie speed.
    /// </summary>
    [SerializeField]
    private GameObject m_zombieSpeed;

    /// <summary>
    /// The melee pack label.
    /// </summary>
    [SerializeField]
    private GameObject m_meleePackLabel;

    /// <summary>
    /// The lab fav weapon.
    /// </summary>
    [SerializeField]
    private UILabel m_labFavWeapon;

    /// <summary>
    /// The lab fav secret move.
    /// </summary>
    [SerializeField]
    private UILabel m_labFavSecretMove;

    /// <summary>
    /// The lab fav projectile move.
    /// </summary>
    [SerializeField]
    private UILabel m_labFavProjectileMove;

    /// <summary>
    /// The lab fav rip move.
    /// </summary>
    [SerializeField]
    private UILabel m_labFavRipMove;

    /// <summary>
    /// The lab zombie info.
    /// </summary>
    [SerializeField]
    private UILabel m_labZombieInfo;

    /// <summary>
    /// The m_3d root.
    /// </summary>
    [SerializeField]
    private GameObject m_3dRoot;

    /// <summary>
    /// The M_common root.
    /// </summary>
    [SerializeField]
    private GameObject m_commonRoot;

    /// <summary>
    /// The M_taggle screen controller.
    /// </summary>
    [SerializeField]
    private LabZombieBioToggleController m_taggleScreenController;

    /// <summary>
    /// The m_zombie detail bio animation curve.
    /// </summary>
    [SerializeField]
    private AnimationCurve m_zombieDetailBioAnimationCurve;

    /// <summary>
    /// The lab manager controller.
    /// </summary>
    protected LabManagerController m_labMgrController;

    /// <summary>
    /// The zombie config.
    /// </summary>
    private AbstractZombieConfig m_zombieConfig;

    /// <summary>
    /// The m_is to keep demo button on.
    /// </summary>
    private bool m_isToKeepDemoBtnOn;

    /// <summary>
    /// The m_is zombie animation played.
    /// </summary>
    private bool m_isZombieAnimationPlayed;

    /// <summary>
    /// The store item current state.
    /// </summary>
    private eStoreItemState m_currentState = eStoreItemState.Max;

    #endregion Members

    #region Accessors
    /// <summary>
    /// Sets the lab controller.
    /// </summary>
    public LabManagerController LabController
    {
        set
        {
            m_labMgrController = value;
        }
    }
    #endregion
    #region Public

    /// <summary>
    /// Raises the close event.
    /// </summary>
    public void LeaveScreen()
    {
        // The animation flag is cleared before the reverse animation runs.
        m_isZombieAnimationPlayed = false;
        m_playerController.PlayZombieBioReverseAnimation();
    }

    /// <summary>
    /// Sets the zombie state.
    /// </summary>
    private void SetZombieState()
    {
        // Locked is checked first, so a locked zombie never reads as owned. This method never
        // produces OwnedNonCompatible. The final check always holds when it is reached.
        if (m_labMgrController.LabManager.SelectedZombieConfigOnScreen.MyZombie.IsLocked)
        {
            m_currentState = eStoreItemState.Locked;
        }
        else if (m_labMgrController.LabManager.SelectedZombieConfigOnScreen.MyZombie.IsPurchased)
        {
            if (m_labMgrController.LabManager.SelectedZombieConfigOnScreen == m_labMgrController.LabManager.PlayerEquippedZombieConfig)
            {
                m_currentState = eStoreItemState.Equiped;
            }
            else
            {
                m_currentState = eStoreItemState.OwnedCompatible;
            }
        }
        else if (!m_labMgrController.LabManager.SelectedZombieConfigOnScreen.MyZombie.IsPurchased)
        {
            m_currentState = eStoreItemState.NonPurchased;
        }
    }

    /// <summary>
    /// Sets the screen.
    /// </summary>
    public void SetScreen()
    {
        // The config must be set before Set3DZombie and SetZombieBio read it. SetZombieState must
        // run before the button sets, which take m_currentState.
        m_commonRoot.SetActive(false);

        //set zombie configuration
        m_zombieConfig = m_labMgrController.LabManager.SelectedZombieConfigOnScreen;

        // Set the 3D model folder.
        Set3DZombie();

        SetZombieState();
        SetNameInfoLabel();
        SetZombieBio();
        m_isToKeepDemoBtnOn = true;

        //set Icons and prices
        m_taggleScreenController.SetArmorWeaponIcons(m_zombieConfig, m_labMgrController);


        // For a melee pack card, m_zombieConfig is replaced with the pack's zombie after the bio
        // has already been filled from the selected config. The pack key must exist in
        // MeleePackContainer, or meleeDefination stays null.
        if (null != m_labMgrController.ItemFromSelection as LabZombieItemStructure && (m_labMgrController.ItemFromSelection as LabZombieItemStructure).MeleePackKey != null)
        {
            m_taggleScreenController.SelectButtonSet(m_currentState, true);

            MeleePackDefination meleeDefination;
            string meleePackKey = (m_labMgrController.ItemFromSelection as LabZombieItemStructure).MeleePackKey;
            m_labMgrController.MeleePackManager.MeleePackContainer.TryGetValue(meleePackKey, out meleeDefination);
            m_zombieConfig = m_labMgrController.LabManager.GetZombieConfig(meleeDefination.ZombieKey);
            // A locked zombie is priced with DirectCost, and every other state with Cost.
            if (m_currentState == eStoreItemState.Locked)
            {
                m_taggleScreenController.SetMeleePackPrices(m_currentState, m_zombieConfig, meleeDefination.DirectCost);
            }
            else
            {
                m_taggleScreenController.SetMeleePackPrices(m_currentState, m_zombieConfig, meleeDefination.Cost);
            }
        }
        else
        {
            m_taggleScreenController.SelectButtonSet(m_currentState);
            m_taggleScreenController.SetButtonPrices(m_currentState, m_zombieConfig);
        }

        m_isZombieAnimationPlayed = true;
        // Events are registered after the state is settled, so the buttons match m_currentState.
        m_taggleScreenController.RegisterEvent(m_currentState,OnEquipClicked, OnHardBuyClicked, OnSoftBuyClicked);
    }

    /// <summary>
    /// Sets the zombie bio.
    /// </summary>
    private void SetZombieBio()
    {
        Zombie nZombie = m_zombieConfig.MyZombie;
        m_labFavProjectileMove.text = Utility.ToCamelCase(I2.Loc.ScriptLocalization.Get(nZombie.ProjectileMoveKey));
        m_labFavRipMove.text = Utility.ToCamelCase(I2.Loc.ScriptLocalization.Get(nZombie.RipMoveKey));

        //Moves
        if (nZombie.LockedMoveList.Count > 0)
        {
            m_labFavSecretMove.text = Utility.ToCamelCase(I2.Loc.ScriptLocalization.Get(nZombie.LockedMoveList[0].TextKey));
        }
        else
        {
            m_labFavSecretMove.text = Utility.ToCamelCase("#####");
        }

        //weapon
        m_labFavWeapon.text = Utility.ToCamelCase(I2.Loc.ScriptLocalization.Get(nZombie.FavWeaponKey));
        m_labZombieInfo.text = I2.Loc.ScriptLocalization.Get(nZombie.InfoKey);
    }

    /// <summary>
    /// Sets the lock screen message if the zombie has to be unlocked
    /// </summary>
    private void SetLockScreenMsg()
    {
        // The message is set only for the Locked state and shows the required wrangler level.
        if (m_currentState == eStoreItemState.Locked)
        {
             m_taggleScreenController.SetLockMessage(m_labMgrController.LabManager.SelectedZombieConfigOnScreen.MyZombie.ReqWranglerLevel);
        }
    }

    /// <summary>
    /// Trigger to prepare and set a 3D Zombie from the configurations.
    /// </summary>
    private void Set3DZombie()
    {
        m_3dRoot.SetActive(true);
        m_playerController.SetVisible = true;

        m_playerController.SetZombieBioTweenPositionAnimation(m_zombieConfig, eUICharLocation.Store, eUICharLocation.Bio , m_zombieDetailBioAnimationCurve);
    }

    /// <summary>
    /// Sets the label.
    /// </summary>
    /// <param name="a_labelGO">The label game object.</param>
    /// <param name="a_textKey">The text key</param>
    private void SetLabel(GameObject a_labelGO, string a_textKey)
    {
        // The label object must carry a UILabel. The label is shown whenever it is set.
        a_labelGO.GetComponent<UILabel>().text = a_textKey;
        a_labelGO.SetActive(true);
    }

    /// <summary>
    /// Sets the name info label.
    /// </summary>
    private void SetNameInfoLabel()
    {
        SetLabel(m_itemNameLabGO, I2.Loc.ScriptLocalization.Get(m_labMgrController.LabManager.SelectedZombieConfigOnScreen.MyZombie.Name).ToUpper());

        SetLabel(m_labZOmbieLevel, m_labMgrController.LabManager.SelectedZombieConfigOnScreen.MyZombie.ZombieLevel.ToString() );
        // The speed label is always hidden on this screen.
        m_zombieSpeed.SetActive(false);

        //melee pack
        if (CheckForMellePack())
        {
            m_meleePackLabel.SetActive(true);
        }
        else
        {
            m_meleePackLabel.SetActive(false);
        }
    }

    /// <summary>
    /// Checks for melle pack.
    /// </summary>
    /// <returns><c>true</c>, if for melle pack was checked, <c>false</c> otherwise.</returns>
    private bool CheckForMellePack()
    {
        bool isMellePack = false;
        // This is the same melee pack test as in SetScreen. BuyZombie also receives it, so the
        // purchase matches what the screen priced.
        if (m_labMgrController.ItemFromSelection as LabZombieItemStructure != null && (m_labMgrController.ItemFromSelection as LabZombieItemStructure).MeleePackKey != null)
        {
            isMellePack = true;
        }

        return isMellePack;
    }

    /// <summary>
    /// Refreshs the button set.
    /// </summary>
    private void RefreshZombieButtonSet()
    {
        SetZombieState();
        m_taggleScreenController.SelectButtonSet(m_currentState);
    }

    /// <summary>
    /// Refreshs the complete screen.
    /// </summary>
    private void RefreshCompleteScreen()
    {
        SetZombieState();
        SetScreen();
    }

    /// <summary>
    /// Raises the soft buy clicked event.
    /// </summary>
    /// <param name="a_clickedObject">A_clicked object.</param>
    protected void OnSoftBuyClicked(GameObject a_clickedObject)
    {
        // The screen is rebuilt only when the purchase succeeds.
        if (m_labMgrController.LabManager.BuyZombie(eCurrencyType.CURRENCY_SILVER_COINS, CheckForMellePack()))
        {
            RefreshCompleteScreen();
        }
    }

    /// <summary>
    /// Raises the Hard buy clicked event.
    /// </summary>
    /// <param name="a_clickedObject">A_clicked object.</param>
    protected void OnHardBuyClicked(GameObject a_clickedObject)
    {
        if (m_labMgrController.LabManager.BuyZombie(eCurrencyType.CURRENCY_GOLD_COINS, CheckForMellePack()))
        {
            RefreshCompleteScreen();
        }

    }

    /// <summary>
    /// Raises the equip clicked event.
    /// </summary>
    /// <param name="a_clickedObject">A_clicked object.</param>
    protected void OnEquipClicked(GameObject a_clickedObject)
    {
        // Equipping is not checked for success, and the screen and top bar icon are always
        // refreshed.
        m_labMgrController.LabManager.EquipZombie();
        RefreshCompleteScreen();
        m_labMgrController.TopBarController.LoadSeletedZombieIcon();
    }

    /// <summary>
    /// Raises the demo clicked event.
    /// </summary>
    public void OnDemoClicked()
    {
        // The demo cannot be restarted while one plays. AnimComplete re-enables it, and SetScreen
        // does too.
        if (m_isToKeepDemoBtnOn)
        {
            m_playerController.PlayDemoMove(AnimComplete);
            m_isToKeepDemoBtnOn = false;
        }
    }

    /// <summary>
    /// Raises the move list clicked event.
    /// </summary>
    public void OnMoveListClicked()
    {
        // The cast throws if the "MoveControls" popup is not a MoveControlsController.
        MoveControlsController tMoveListPop = (MoveControlsController)m_labMgrController.PopUpManager.CreatePop("MoveControls", ePopupType.BYUSER, true);
        tMoveListPop.SetPopup(m_zombieConfig.MyZombie);
        tMoveListPop.SetAttackListPopupForBIO();
    }

    /// <summary>
    /// Animations the complete.
    /// </summary>
    private void AnimComplete()
    {
        m_isToKeepDemoBtnOn = true;
    }
    #endregion

}

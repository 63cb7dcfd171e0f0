/*
 * Shows the prize won from a gacha draw and handles claiming it. SetCardData fills the labels for
 * GItemBase's category, loading a 3D zombie model for zombie prizes or showing a card with a
 * texture or sprite icon otherwise; ShowCard then activates the view. Claiming either sells the
 * item through SellDuplicateItem if the player already has it or uses it, then refreshes the top
 * bar and returns to the gacha machine. Reset and OnLeave unload any loaded zombie and hide every
 * label, and m_isZombieEnable records whether a model is loaded. GSC and GItemBase must be set
 * before SetCardData, ShowCard or a claim.
 */
using UnityEngine;
using SecureData;

public class SelectedCard : MonoBehaviour
{
    public GachaScreenController GSC
    {
        private get;
        set;
    }

    public GachaItemBase GItemBase
    {
        get;
        set;
    }

    [SerializeField]
    private GameObject m_claimButton;

    [SerializeField]
    private Player3DController m_Player;

    [SerializeField]
    private GameObject m_3dCamRoot;

    [SerializeField]
    private GameObject m_card;

    [SerializeField]
    private UITexture m_icon;

    [SerializeField]
    private UISprite m_sprite;

    [SerializeField]
    private UISprite m_gold;

    [SerializeField]
    private UISprite m_silver;

    [SerializeField]
    private UILabel m_cannisterlavelText;

    [SerializeField]
    private UILabel m_cannisterText;

    [SerializeField]
    private UILabel m_statusIsText;

    [SerializeField]
    private UILabel m_gamelevel;

    [SerializeField]
    private UILabel m_itemName;

    [SerializeField]
    private UILabel m_name;

    [SerializeField]
    private UILabel m_messageText;

    [SerializeField]
    private UILabel m_congrateText;

    [SerializeField]
    private UILabel m_duplicateText;

    [SerializeField]
    private UILabel m_duplicateValue;

    /// <summary>
    /// True while a zombie model is loaded, so Unload3DObject only unloads when one exists.
    /// </summary>
    private bool m_isZombieEnable = false;
    private TweenAlpha m_3dTween;

    /// <summary>
    /// A null or empty path clears the texture instead of loading; otherwise the loaded asset is
    /// cast with as, leaving null if it is not a Texture.
    /// </summary>
    private void LoadResource(UITexture a_object, string a_path)
    {
        Debug.Log("Selected Card : " + a_path);
        if (string.IsNullOrEmpty(a_path))
        {
            a_object.mainTexture = null;
        }
        else
        {
            a_object.mainTexture = AssetBundles.LoadResource(a_path) as Texture;
        }
    }

    /// <summary>
    /// Hides every result label and both coin icons, drops the icon texture, then asks Unity to
    /// unload assets no longer referenced so a previous prize's texture can be freed.
    /// </summary>
    private void LevelDisable()
    {
        m_gamelevel.enabled = false;
        m_itemName.enabled = false;
        m_name.enabled = false;
        m_messageText.enabled = false;
        m_congrateText.enabled = false;
        m_duplicateText.enabled = false;
        m_duplicateValue.enabled = false;
        m_silver.enabled = false;
        m_gold.enabled = false;

        m_icon.mainTexture = null;

        Resources.UnloadUnusedAssets();
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Items the player already has go through SellDuplicateItem; new items are used and the energy
    /// display is refreshed too. In both cases the fight's gacha reward is marked as taken when
    /// GSC.m_IsResult is true, currencies are redrawn, and the screen goes back to the gacha
    /// machine state.
    /// </summary>
    private void onClaimClick(GameObject _obj)
    {
        if (GItemBase.CheckIfThisItemAlreadyExists())
        {
            if (GSC.m_IsResult == true)
            {
                GameManager.Instance.CurrentFightMode.SaveFightGachaRewardStatus(true);
            }

            GItemBase.SellDuplicateItem();
            GSC.TopBarController.SetCurrencies(GameManager.Instance.PlayerProfile.Currency, false);

            AnalyticsEventHandler.MysteryDrawDuplicateItemSell(GItemBase);
        }
        else
        {
            if(GSC.m_IsResult == true)
            {
                GameManager.Instance.CurrentFightMode.SaveFightGachaRewardStatus(true);
            }

            GItemBase.UseThisGachaItem();
            GSC.TopBarController.SetCurrencies(GameManager.Instance.PlayerProfile.Currency, false);
            GSC.TopBarController.SetPlayerEnergy();

            AnalyticsEventHandler.MysteryItemCollect(GItemBase);
        }

        GSC.OnBackPressed(MenuTopBarController.eStateMachineEnum.GachaMachine);
    }

    /// <summary>
    /// Shows the gold or silver coin icon next to the duplicate sell price; any other currency
    /// hides both.
    /// </summary>
    private void ShowIcon(SecureData.eCurrencyType _type)
    {
        switch (_type)
        {
            case SecureData.eCurrencyType.CURRENCY_GOLD_COINS:
                m_gold.enabled = true;
                m_silver.enabled = false;
                break;
            case SecureData.eCurrencyType.CURRENCY_SILVER_COINS:
                m_gold.enabled = false;
                m_silver.enabled = true;
                break;
            default:
                m_silver.enabled = false;
                m_gold.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Sets the label texts for the prize category. Zombie, weapon, armor, energy slot and energy
    /// fill prizes show the sell price and coin icon when already owned, otherwise a congratulation
    /// message. Boosts and cash always show the message, and star and sunshine items set no labels.
    /// </summary>
    private void ShowGachaItem()
    {
        // The draw type's integer value is shown as the canister level, for example "LEVEL 2" when
        // that value is 2.
        m_cannisterlavelText.text = I2.Loc.ScriptLocalization.Get("KEY_LEVEL", false).ToUpper() + " " + (int)GSC.DrawType;

        switch (GItemBase.eGachaItemCat)
        {
            case SecureData.eGachaItemCategory.ZOMBIE:
                // Item IDs are trimmed before lookup here and for weapons and armor, but not for
                // boosts.
                SecureData.Zombie zombie = (SecureData.Zombie)GameManager.Instance.WareHouse.ZombieMgr.GetZombieByKey(GItemBase.GachaItemID.Trim());

                // The speed text is set, but the label stays hidden for zombies.
                m_gamelevel.text = "SPEED " + zombie.ZombieSpeed;
                m_gamelevel.enabled = false;

                m_itemName.text = I2.Loc.ScriptLocalization.Get(zombie.Name, false).ToUpper();
                m_itemName.enabled = true;

                if (GItemBase.CheckIfThisItemAlreadyExists())
                {
                    m_duplicateText.enabled = true;
                    m_duplicateValue.enabled = true;
                    m_duplicateValue.text = GItemBase.SellPrice.ToString();
                    ShowIcon(GItemBase.SellPriceType);
                }
                else
                {
                    m_messageText.text = I2.Loc.ScriptLocalization.Get(zombie.Name, false).ToUpper();
                    m_messageText.enabled = true;
                    m_congrateText.enabled = true;
                }
                break;

            case SecureData.eGachaItemCategory.WEAPON:
                Equipment weapon = GameManager.Instance.WareHouse.WeaponMgr.GetWeaponFromKey(GItemBase.GachaItemID.Trim());

                // Weapons and armor always show level 1.
                m_gamelevel.text = "LVL " + 1;
                m_gamelevel.enabled = true;

                m_itemName.text = I2.Loc.ScriptLocalization.Get(weapon.Name, false).ToUpper();
                m_itemName.enabled = true;

                if (GItemBase.CheckIfThisItemAlreadyExists())
                {
                    m_duplicateText.enabled = true;
                    m_duplicateValue.enabled = true;
                    m_duplicateValue.text = GItemBase.SellPrice.ToString();
                    ShowIcon(GItemBase.SellPriceType);
                }
                else
                {
                    m_messageText.text = I2.Loc.ScriptLocalization.Get(weapon.Name, false).ToUpper();
                    m_messageText.enabled = true;
                    m_congrateText.enabled = true;
                }
                break;

            case SecureData.eGachaItemCategory.ARMOR:
                Equipment armor = GameManager.Instance.WareHouse.ArmorMgr.GetArmorFromKey(GItemBase.GachaItemID.Trim());

                m_gamelevel.text = "LVL " + 1;
                m_gamelevel.enabled = true;

                m_itemName.text = I2.Loc.ScriptLocalization.Get(armor.Name, false).ToUpper();
                m_itemName.enabled = true;

                // Looks up the zombie the armor belongs to and writes its name into m_name, which
                // this method does not enable.
                Zombie _zombie = (Zombie)GameManager.Instance.WareHouse.ZombieMgr.GetZombieByKey(armor.ZombieKey);
                m_name.text = I2.Loc.ScriptLocalization.Get(_zombie.Name, false).ToUpper();

                if (GItemBase.CheckIfThisItemAlreadyExists())
                {
                    m_duplicateText.enabled = true;
                    m_duplicateValue.enabled = true;
                    m_duplicateValue.text = GItemBase.SellPrice.ToString();
                    ShowIcon(GItemBase.SellPriceType);
                }
                else
                {
                    m_messageText.text = I2.Loc.ScriptLocalization.Get(armor.Name, false).ToUpper();
                    m_messageText.enabled = true;
                    m_congrateText.enabled = true;
                }
                break;

            case SecureData.eGachaItemCategory.BOOST:
                BoostBase boost = GameManager.Instance.WareHouse.BoostMgr.GetBoostByStringID(GItemBase.GachaItemID);

                // Boosts show their quantity, for example x3 for a quantity of 3, and have no
                // duplicate branch.
                m_gamelevel.text = "x" + GItemBase.QuantitativeValue;
                m_gamelevel.enabled = true;

                m_itemName.text = I2.Loc.ScriptLocalization.Get(boost.TextKeyID, false).ToUpper();
                m_itemName.enabled = true;
                m_messageText.text = I2.Loc.ScriptLocalization.Get(boost.TextKeyID, false).ToUpper();
                m_messageText.enabled = true;
                m_congrateText.enabled = true;

                break;

            case SecureData.eGachaItemCategory.CASH_GOLD:
                // Cash prizes show the amount followed by the localized currency name.
                m_itemName.text = GItemBase.QuantitativeValue.ToString() + " " + I2.Loc.ScriptLocalization.Get("KEY_GOLD", false);
                m_itemName.enabled = true;
                m_messageText.text = I2.Loc.ScriptLocalization.Get("KEY_GOLD", false);
                m_messageText.enabled = true;
                m_congrateText.enabled = true;
                break;

            case SecureData.eGachaItemCategory.CASH_SILVER:
                m_itemName.text = GItemBase.QuantitativeValue.ToString() + " " + I2.Loc.ScriptLocalization.Get("KEY_SILVER", false);
                m_itemName.enabled = true;
                m_messageText.text = I2.Loc.ScriptLocalization.Get("KEY_SILVER", false);
                m_messageText.enabled = true;
                m_congrateText.enabled = true;
                break;

            // Star and sunshine items are only cast to their types; the cast throws if GItemBase
            // is not that subclass.
            case SecureData.eGachaItemCategory.STAR:
                GachaItemStars startItem = (GachaItemStars)GItemBase;
                break;

            case SecureData.eGachaItemCategory.SUNSHINE:
                GachaItemSunShine sunshineItem = (GachaItemSunShine)GItemBase;
                break;

            case SecureData.eGachaItemCategory.ENERGY_SLOTS:
                m_itemName.text = GItemBase.QuantitativeValue.ToString() + " " + I2.Loc.ScriptLocalization.Get("KEY_ENERGY", false);
                m_itemName.enabled = true;

                if (GItemBase.CheckIfThisItemAlreadyExists())
                {
                    m_duplicateText.enabled = true;
                    m_duplicateValue.enabled = true;
                    m_duplicateValue.text = GItemBase.SellPrice.ToString();
                    ShowIcon(GItemBase.SellPriceType);
                }
                else
                {
                    m_messageText.text = I2.Loc.ScriptLocalization.Get("KEY_ENERGY", false);
                    m_messageText.enabled = true;
                    m_congrateText.enabled = true;
                }
                break;

            case SecureData.eGachaItemCategory.ENERGY_FILL:
                // Energy fill has no amount, so the name label is enabled with empty text.
                m_itemName.text = string.Empty;
                m_itemName.enabled = true;

                if (GItemBase.CheckIfThisItemAlreadyExists())
                {
                    m_duplicateText.enabled = true;
                    m_duplicateValue.enabled = true;
                    m_duplicateValue.text = GItemBase.SellPrice.ToString();
                    ShowIcon(GItemBase.SellPriceType);
                }
                else
                {
                    m_messageText.text = I2.Loc.ScriptLocalization.Get("KEY_FULLENERGY", false);
                    m_messageText.enabled = true;
                    m_congrateText.enabled = true;
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Registers the claim handler, which OnLeave clears again, picks the canister title from
    /// GameManager.CanisterPath, then resets to the hidden state.
    /// </summary>
    public void OnEnter()
    {
        UIEventListener.Get(m_claimButton).onClick = onClaimClick;

        if ("Normal".Equals(GameManager.Instance.CanisterPath))
        {
            m_cannisterText.text = I2.Loc.ScriptLocalization.Get("KEY_BIOHAZARD_CANNISTER", false);
        }
        else
        {
            m_cannisterText.text = I2.Loc.ScriptLocalization.Get("KEY_TRUKEY_BUTTON", false);
        }

        Reset();
    }

    public void OnLeave()
    {
        Unload3DObject();
        LevelDisable();

        UIEventListener.Get(m_claimButton).onClick = null;
    }

    /// <summary>
    /// Hides the 3D camera and player, unloads any zombie, clears the labels and deactivates the
    /// card; SetCardData and ShowCard bring it back.
    /// </summary>
    public void Reset()
    {
        m_3dCamRoot.SetActive(false);
        m_Player.gameObject.SetActive(false);

        Unload3DObject();
        m_isZombieEnable = false;

        LevelDisable();   
        gameObject.SetActive(false);
    }

    public void SetCardData()
    {
        ShowGachaItem();

        // Zombie prizes are shown as a 3D model with the flat card hidden; ShowCard later
        // activates the camera and player object.
        if (GItemBase.eGachaItemCat == SecureData.eGachaItemCategory.ZOMBIE)
        {
            m_isZombieEnable = true;

            Show3dObject();

            m_card.SetActive(false);
        }
        else
        {
            m_isZombieEnable = false;
            
            m_card.SetActive(true);

            // Inside this branch the category is never ZOMBIE, so only weapons and armor load an
            // icon texture from IconFullPath; every other category uses IconFullPath as a sprite
            // name.
            if (GItemBase.eGachaItemCat == SecureData.eGachaItemCategory.ZOMBIE ||
                     GItemBase.eGachaItemCat == SecureData.eGachaItemCategory.WEAPON ||
                     GItemBase.eGachaItemCat == SecureData.eGachaItemCategory.ARMOR)

            {
                m_sprite.enabled = false;
                m_icon.enabled = true;
                LoadResource(m_icon, GItemBase.IconFullPath);
                m_icon.MakePixelPerfect();
            }
            else
            {
                m_sprite.enabled = true;
                m_icon.enabled = false;
                m_sprite.spriteName = GItemBase.IconFullPath;
                m_sprite.MakePixelPerfect();

                // Energy sprites are drawn at double scale; the scale is set back to one for the
                // rest because the same sprite object is reused between prizes.
                if (GItemBase.eGachaItemCat == eGachaItemCategory.ENERGY_FILL ||
                    GItemBase.eGachaItemCat == eGachaItemCategory.ENERGY_SLOTS)
                {
                    m_sprite.gameObject.transform.localScale = new Vector3(2, 2, 1);
                }
                else
                {
                    m_sprite.gameObject.transform.localScale = Vector3.one;   
                }
            }
        }
    }

    private void Show3dObject()
    {
        // Loads the player's own zombie configuration for the prize ID into the preview character.
        PlayerZombieConfig playerZombieConfig = GameManager.Instance.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(GItemBase.GachaItemID.Trim());
        m_Player.LoadZombie(playerZombieConfig, eUICharLocation.Gacha_Screen);
    }

    private void Unload3DObject()
    {
        // Skips unloading when no zombie was loaded, but always clears the flag.
        if (m_isZombieEnable)
        {
            m_3dCamRoot.SetActive(false);
            m_Player.UnloadAll();
            m_Player.gameObject.SetActive(false);
        }
        
        m_isZombieEnable = false;
    }

    /// <summary>
    /// Call after SetCardData; only zombie prizes turn on the 3D camera root and player.
    /// </summary>
    public void ShowCard()
    {
        if (GItemBase.eGachaItemCat == SecureData.eGachaItemCategory.ZOMBIE)
        {
            m_3dCamRoot.SetActive(true);
            m_Player.gameObject.SetActive(true);
        }

        gameObject.SetActive(true);
    }
}

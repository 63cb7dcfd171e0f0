/*
 * Wrangler level-up popup that shows the new level, icons of newly unlocked zombies, weapons and
 * armor, a count of further unlocks and the level reward. On dismissal it flies the level and
 * currency labels toward the top bar. SetPopup drives setup in order: it fetches the MonitorSystem
 * whose CurrentUnlockInfo feeds three key lists, then fills the icon slots from them. Start
 * registers the click and skip handlers, and OnDestroy removes them, clears loaded textures and
 * resets ISDialogPop. A click is accepted once, after the custom animations end, and closes the
 * popup half a second later.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureData;

public class WranglerLvlUpPopupController : RG.POPUP.PopUp
{
    public GameObject m_bg;
    [System.Serializable]
    private class UnlockTexture
    {
        [SerializeField]
        public GameObject m_root;
        [SerializeField]
        public UITexture m_texture;
    }
    [SerializeField]
    private UILabel m_wrngLvl;
    [SerializeField]
    private GameObject m_goldSilverRewardRoot;
    [SerializeField]
    private UISprite m_sprCurrency;
    [SerializeField]
    private UILabel m_rewardGoldSilver;
    [SerializeField]
    private GameObject m_gachaRewardRoot;
    [SerializeField]
    private UILabel m_gachaReward;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UISprite m_bgForUnlockItem;
    [SerializeField]
    private UnlockTexture[] m_unlockTexture;
    [SerializeField]
    private UILabel m_upgradesUnlocked;
    [SerializeField]
    private GameObject m_itemUnlockedRoot;
    [SerializeField]
    private GameObject m_collider;
    public TweenTransform m_tweenWrangLvlAnim;
    public UISprite m_animSpriteCurrency;
    public UILabel m_animLabCurrency;
    public ParticleSystem m_wranglerSmoke;
    public TweenTransform m_tweenCurrencyAnim;
    public UILabel m_animWrangLvl;

    private List<string> m_zombieList;
    private List<string> m_weaponList;
    private List<string> m_armorList;

    private MonitorSystem m_monitorSystem;
 
    private MenuTopBarController m_topBarController;
    /// <summary>
    /// Set in Start and cleared by the first accepted click, so the fly-out and delayed Close
    /// happen once.
    /// </summary>
    private bool m_isStartCall;
    
    public void SetMonitorSystem()
    {
        m_monitorSystem = GameManager.Instance.MonitorSys;
    }
    // Use this for initialization
    void Start()
    {
        base.Start();
        m_tweenCurrencyAnim.gameObject.SetActive(false);
        m_tweenWrangLvlAnim.gameObject.SetActive(false);
        // In the result first-time flow no collider click handler is added, so collider clicks do
        // nothing there; OnDestroy makes the same check before removing it.
        if (!GameManager.Instance.ISResultFTUE)
        {
            UIEventListener.Get(m_collider).onClick += OnClickCollider;
        }
        SkipAction += OnFinish;
        m_isStartCall = true;
        GameManager.Instance.ISDialogPop = true;
    }
  
    void OnDestroy()
    {
        if (!GameManager.Instance.ISResultFTUE)
        {
            UIEventListener.Get(m_collider).onClick -= OnClickCollider;
        }
        SkipAction -= OnFinish;
        Clean();
        GameManager.Instance.ISDialogPop = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The back key does not close this popup; it only shows a toast while a dialog is flagged
        // open.
        if (Input.GetKeyUp(KeyCode.Escape) && GameManager.Instance.ISDialogPop)
        {
            Debug.Log("BACK KEY PRESSED");
            GameManager.Instance.ShowBackKeyToast();
        }
    }
    //--------------------------------------------
    // Sets up the popup;
    //--------------------------------------------
    public void SetPopup(MenuTopBarController a_topBarController)
    {
        // m_myGameManager is set here before SetWranglerLevel and SetUnlockItems read the profile,
        // and SetMonitorSystem must precede AddItemsInList, which reads its unlock info.
        m_myGameManager = GameManager.Instance;
        m_topBarController = a_topBarController;
        SetMonitorSystem();
        SetWranglerLevel();
        AddItemsInList();
        if (IsAnyItemUnlocked())
        {
            m_itemUnlockedRoot.SetActive(true);
            SetUnlockItems();
            SetUpgradesMoreText();
        }
        else
        {
            m_upgradesUnlocked.gameObject.SetActive(false);
            m_itemUnlockedRoot.SetActive(false);
        }
        SetReward();        
    }
    //--------------------------------------------
    // Sets the level
    //--------------------------------------------
    private void SetWranglerLevel()
    {
        int lvl = (int)m_myGameManager.PlayerProfile.WranglerInfo.WranglerLevel;
        m_wrngLvl.text = lvl.ToString();
        // The flying label starts one level lower: at level 5 it shows 4, and OnClickCollider
        // switches it to 5 as it flies off.
        m_animWrangLvl.text = (lvl-1).ToString();
       
    }
    //--------------------------------------------
    // Set more text
    //--------------------------------------------
    private void SetUpgradesMoreText()
    {
        // Counts unlock entries that were not put in a list, meaning non-parent entries and other
        // entity types. With 7 entries and 2 zombies, 1 weapon and 1 armor listed it shows 3,
        // using the label's own text as the format string.
        int l_more = m_monitorSystem.CurrentUnlockInfo.Count - (m_zombieList.Count + m_weaponList.Count + m_armorList.Count);
        if (l_more > 0)
        {
            m_upgradesUnlocked.gameObject.SetActive(true);
            string l_text = m_upgradesUnlocked.text;
            l_text = string.Format(l_text, l_more);
            m_upgradesUnlocked.text = l_text;
        }
        else
        {
            m_upgradesUnlocked.gameObject.SetActive(false);
        }
    }
    //--------------------------------------------
    // Sets the unlock items
    //--------------------------------------------
    private void SetUnlockItems()
    {
        int i;
        // One index i walks the slots across all three loops while j walks the current list,
        // filling zombies, then weapons, then armor until slots run out. With 4 slots, 2 zombies
        // and 3 weapons, slots 0 and 1 get zombies, 2 and 3 get two weapons, and the third weapon
        // and all armor are dropped.
        for (i = 0; i < m_zombieList.Count && i < m_unlockTexture.Length; i++)
        {
            string l_path = StringIdentifier.GetZombieTexturePath(m_myGameManager.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(m_zombieList[i]));
            LoadTexture(m_unlockTexture[i], l_path);
        }
        int j = 0;
        for (; j < m_weaponList.Count && i < m_unlockTexture.Length; i++)
        {
            string l_path = StringIdentifier.GetWeaponTexturePath(m_myGameManager.PlayerProfile.Inventory.WeaponMgr.GetWeaponFromKey(m_weaponList[j++]));
            LoadTexture(m_unlockTexture[i], l_path);
        }
        j = 0;
        for (; j < m_armorList.Count && i < m_unlockTexture.Length; i++ )
        {
            string l_path = StringIdentifier.GetArmorTexturePath(m_myGameManager.PlayerProfile.Inventory.ArmorMgr.GetArmorFromKey(m_armorList[j++]));
            LoadTexture(m_unlockTexture[i], l_path);
        }

        // Slots left over after the lists are hidden, and the grid is repositioned so the visible
        // icons close up.
        for(; i < m_unlockTexture.Length; i++)
        {
            m_unlockTexture[i].m_root.SetActive(false);
        }
        m_grid.Reposition();
    }
    //--------------------------------------------
    // Is any item unlocked
    //--------------------------------------------
    private bool IsAnyItemUnlocked()
    {
        if (m_zombieList.Count == 0 && m_weaponList.Count == 0 && m_armorList.Count == 0)
        {
            return false;
        }
        return true;
    }

    //--------------------------------------------
    // Addeds the items in list
    //--------------------------------------------
    void AddItemsInList()
    {
        Dictionary<string, MonitorStructure> l_dic = m_monitorSystem.CurrentUnlockInfo;
       
        m_zombieList = new List<string>();
        m_weaponList = new List<string>();
        m_armorList = new List<string>();
        
        foreach(KeyValuePair<string,MonitorStructure> l_item in l_dic)
        {
            MonitorStructure l_structure = l_item.Value;
            // Only parent entries become icons; the rest are what SetUpgradesMoreText counts as
            // extra.
            if(l_structure.m_parent)
            {
                string l_key = l_item.Key;
                if(l_structure.m_entityType == eEntityType.TYPE_ZOMBIE)
                {
                    m_zombieList.Add(l_key);
                }
                else if(l_structure.m_entityType == eEntityType.TYPE_WEAPON)
                {
                    m_weaponList.Add(l_key);
                }
                else if(l_structure.m_entityType == eEntityType.TYPE_ARMOR)
                {
                    m_armorList.Add(l_key);
                }
            }
        }
    }
   
    //--------------------------------------------
    //loads the texture
    //--------------------------------------------
    private void LoadTexture(UnlockTexture _texture, string a_path)
    {
        // A null path leaves the slot's root unchanged, so that slot is neither filled nor hidden
        // here.
        if (a_path != null)            
        {
            _texture.m_texture.mainTexture = AssetBundles.LoadResource(a_path) as Texture;
            _texture.m_root.SetActive(true);
        }
    }
    //--------------------------------------------
    // Sets the reward
    //--------------------------------------------
    private void SetReward()
    {
        WranglerRewardInfo l_info = GameManager.Instance.PlayerProfile.WranglerInfo.GetCurrentReward();
        if (l_info != null)
        {
            // Currency rewards show the gold or silver amount in both the static and the flying
            // label, and GET_SPIN shows the gacha text. A null reward or another type leaves the
            // roots as they are, except that non-currency rewards hide the currency root.
            if(l_info.RewardType == eWranglerRewardType.CURRENCY)
            {
                m_goldSilverRewardRoot.SetActive(true);
                m_gachaRewardRoot.SetActive(false);
                if (l_info.CurrencyType == eCurrencyType.CURRENCY_GOLD_COINS)
                {
                    m_sprCurrency.spriteName = "cash_topbar_icon";
                    m_rewardGoldSilver.text = l_info.Amount.GoldCoins.ToString();                    
                    m_animSpriteCurrency.spriteName = "cash_topbar_icon";
                    m_animLabCurrency.text = l_info.Amount.GoldCoins.ToString();
                }
                else
                {
                    m_sprCurrency.spriteName = "coin_topbar_icon";
                    m_rewardGoldSilver.text = l_info.Amount.SilverCoins.ToString();
                    
                    m_animSpriteCurrency.spriteName = "coin_topbar_icon";
                    m_animLabCurrency.text = l_info.Amount.SilverCoins.ToString();
                }
            }
            else
            {
                m_goldSilverRewardRoot.SetActive(false);
                if (l_info.RewardType == eWranglerRewardType.GET_SPIN)
                {
                    m_gachaRewardRoot.SetActive(true);
                    string l_gachaRewardStr = (I2.Loc.ScriptLocalization.Get("KEY_WRANG_REWARD_GACHA"));
                    // The gacha text is formatted with an empty argument, so any placeholder in it
                    // comes out blank.
                    m_gachaReward.text = string.Format(l_gachaRewardStr, string.Empty);
                }
            }
        }
    }

    //--------------------------------------------
    // deleting textures;
    //--------------------------------------------

    private void Clean()
    {
        // Drops the texture references loaded into the slots when the popup is destroyed.
        for (int i = 0; i < m_unlockTexture.Length; i++)
        {
            if (m_unlockTexture[i].m_texture.mainTexture != null)
            {
                m_unlockTexture[i].m_texture.mainTexture = null;
            }
        }
    }

    //--------------------------------------------
    //onclick Call;
    //--------------------------------------------
    void OnClicked()
    {
        // Routes a plain click to the same handler as the collider.
        OnClickCollider(null);
    }
    void OnClickCollider(GameObject _obj)
    {
        // Clicks are ignored until every custom animation is done, and also after the first
        // accepted one.
        if (!m_customAnimation.IsAllAnimFinished())
            return;
        if (!m_isStartCall)
            return;
        // Close runs by name after 0.5 seconds, while the tweens move toward the gold button and
        // player profile transforms.
        Invoke("Close",0.5f);
        m_isStartCall = false;
        m_tweenCurrencyAnim.gameObject.SetActive(true);
        m_tweenWrangLvlAnim.gameObject.SetActive(true);
        m_tweenCurrencyAnim.to = m_topBarController.GoldBtnTransform;
        m_tweenWrangLvlAnim.to = m_topBarController.m_playerProfileTransform;
        m_tweenCurrencyAnim.PlayForward();
        m_tweenWrangLvlAnim.PlayForward();
        m_animWrangLvl.text = m_myGameManager.PlayerProfile.WranglerInfo.WranglerLevel.ToString();
    }
   
    /// <summary>
    /// Just forwards to the base Close.
    /// </summary>
    public new void Close()
    {
        base.Close();
    }

    void OnFinish(bool _flag)
    {
        // A skip with a false flag is ignored; a true one acts as a click and goes through the
        // same animation and once-only checks.
        if(_flag)
            OnClickCollider(null);
    }

    public void PlaySmokeEffect()
    {
        if ( null != m_wranglerSmoke )
            m_wranglerSmoke.Play();
    }
}// class end

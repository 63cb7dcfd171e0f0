using UnityEngine;
using SecureData;
using System;
using I2.Loc;

/// <summary>
/// Singleton component that plays rewarded videos from two zones and grants coins when AdColony
/// reports a completed view.
/// </summary>
public class AdcolonyManager : MonoBehaviour
{
    private const string ADCOLONY_APP_ID = "YOUR_ADCOLONY_APP_ID";
    private const string ADCOLONY_VIDEOZONE_ID_1 = "YOUR_ADCOLONY_VIDEOZONE_ID_1";
    private const string ADCOLONY_VIDEOZONE_ID_2 = "YOUR_ADCOLONY_VIDEOZONE_ID_2";

    /// <summary>
    /// Shared instance; stays null until InitializeManager or Instance runs.
    /// </summary>
    private static AdcolonyManager m_Instance = null;

    /// <summary>
    /// True only when the most recent show request found a ready zone.
    /// </summary>
    private bool m_isDisplayRewardAdd;

    public bool ISDisplayRewardAdd
    {
        get { return m_isDisplayRewardAdd; }
    }

    /// <summary>
    /// Start subscribes OnshowAdColony, so invoking this before Start does nothing.
    /// </summary>
    public Action ShowAdColonyAd;

    public Action<int> OnAddGold;

    /// <summary>
    /// Initial creation of the singleton.
    /// </summary>
    public static void InitializeManager()
    {
        // Only create the singleton if it hasn't been created already (by this, or some other instance)
        if (m_Instance == null)
        {
            // Reuses a component already in the scene before creating a new one, so only one
            // manager handles rewards.
            m_Instance = FindObjectOfType(typeof(AdcolonyManager)) as AdcolonyManager;
            // Didn't find an existing object, make a new one
            if (m_Instance == null)
            {
                m_Instance = new GameObject("AdcolonyManager").AddComponent<AdcolonyManager>();
            }
        }
    }



    /// <summary>
    /// Start adcolony with the current version
    /// </summary>
    ///
    /// <param name="_gameVersion">
    /// [Type: string] <br/>
    /// Game version
    /// </param>
    ///
    private void initialize(string _gameVersion)
    {
        if (Debug.isDebugBuild)
        {
            string strmsg = string.Format("ADCOLONY  = >  , ADCOLONY_APP_ID : {0}  , Version :{1}", ADCOLONY_APP_ID, _gameVersion);
            Debug.Log("Alex : ADCOLONY KEY IS  => " + strmsg);
        }
        // Both zones must be listed here; OnshowAdColony can only show ads for zones registered at
        // configure time.
        AdColony.Configure(_gameVersion, ADCOLONY_APP_ID, new string[] { ADCOLONY_VIDEOZONE_ID_1, ADCOLONY_VIDEOZONE_ID_2 });

    }

    public static AdcolonyManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // This will find the instance, or if it doesn't exist will create it.
                InitializeManager();
            }

            return m_Instance;
        }
    }


    void Start()
    {
        // Kept across scene loads so the reward callback stays registered.
        DontDestroyOnLoad(gameObject);
        // Register for v4vc results so we can grant good users their reward.
        AdColony.OnV4VCResult += OnV4Vresult;
        // GameManager must be ready before Start, because the configured version comes from its
        // current config.
        initialize(GameManager.Instance.CurrentGameConfig.VersionNo);
        ShowAdColonyAd += OnshowAdColony;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
        // Drops subscribers so no handlers stay referenced after this object is destroyed.
        OnAddGold = null;
        // Unregister when not in use.
        AdColony.OnV4VCResult -= OnV4Vresult;
    }

    void OnV4Vresult(bool success, string name, int amount)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("Alex :  Adcolony OnV4Vresult -> Success : " + success + " <=> Name : " + name + " <=> Amount : " + amount);
        }

        // Undoes the pause made before showing the ad, whether or not it was watched.
        MasterAudio.UnpauseEverything();

        if (success)
        {
            string strTilte = ScriptLocalization.Get("KEY_REWARD", false);
            string strDescription = string.Empty;
            {
                // Currency type is taken from the reward name; a name holding neither word grants
                // nothing and leaves the description empty.
                if (name.ToLower().Contains("silver"))
                {
                    GameManager.Instance.PlayerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_SILVER_COINS, amount);
                    strDescription = "Get " + amount + " Silver Coin";
                }
                else if (name.ToLower().Contains("gold"))
                {
                    GameManager.Instance.PlayerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_GOLD_COINS, amount);
                    strDescription = "Get " + amount + " Gold Coin";
                }
            }

            SDkManager.UpDateHud();
            SDkManager.ShowRewardPopUp(strTilte, strDescription);
        }
    }

    private void OnshowAdColony()
    {
        // Reset first so a request with no zone ready reports false.
        m_isDisplayRewardAdd = false;
        if (Debug.isDebugBuild)
        {
            Debug.Log("ALEX :-----------------OnshowAdColony --------------------");
        }

        // Zone 1 takes priority; zone 2 is tried only when zone 1 has no ad ready.
        if (AdColony.IsV4VCAvailable(ADCOLONY_VIDEOZONE_ID_1))
        {
            MasterAudio.PauseEverything();
            AdColony.ShowV4VC(false, ADCOLONY_VIDEOZONE_ID_1);
            m_isDisplayRewardAdd = true;

        }
        else if (AdColony.IsV4VCAvailable(ADCOLONY_VIDEOZONE_ID_2))
        {
            MasterAudio.PauseEverything();
            AdColony.ShowV4VC(false, ADCOLONY_VIDEOZONE_ID_2);
            m_isDisplayRewardAdd = true;
        }

        // The waterfall is told the result whether or not an ad was shown.
        if (WaterFallModel.Instance.ShowRewardAction != null)
        {
            WaterFallModel.Instance.ShowRewardAction(m_isDisplayRewardAdd);
        }
    }

}

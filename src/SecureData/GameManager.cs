using System.Collections.Generic;
using SecureData;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using DarkTonic.MasterAudio;
using I2.Loc;
using Prime31;
using RGPlugins;
using RGPlugins.PricingTool;
using RGPlugins.PushNotification;
using RGPlugins.Utilities;

namespace SecureData
{
    /// <summary>
    /// Game manager is the main controller that manages all the other manager and any class can access it once and then onwards can access all other manager and data in each manager
    /// This class will contain references about each and every mode manager and the fight in it.
    /// </summary>
    public class GameManager
    {
        /// <summary>
        /// The m_dialog pop.
        /// </summary>
        private bool m_dialogPop = false;
        /// <summary>
        /// The m_IS F t u e pause pop.
        /// </summary>
        private bool m_ISFTUEPausePop = false;
        /// <summary>
        /// The m_IS In game FTU eskip.
        /// </summary>
        private bool m_ISInGameFTUESkip = false;
        /// <summary>
        /// The m_is achivement show.
        /// </summary>
        private bool m_isAchivementShow = false;
        /// <summary>
        /// Whether all initializations are Done or not
        /// </summary>
        private bool m_IsAllInitializationDone = false;
        /// <summary>
        /// Is Next scene Load Called or it is trigger by some other call
        /// </summary>
        private bool m_IsNextSceneLoadCalled = false;
        /// <summary>
        /// The m_is back message on.
        /// </summary>
        public bool m_isBackMessageON = false;
        /// <summary>
        /// The m_res ult FTUE.
        /// </summary>
        private bool m_ISResultFTUE = true;
        /// <summary>
        /// The m_ISI n game FTUE.
        /// </summary>
        private bool m_ISInGameFTUE = true;
        /// <summary>
        /// The m_IS rip off FTUE.
        /// </summary>
        private bool m_ISRipOffFTUE = true;
        /// <summary>
        /// The m_IS sunshine FTUE.
        /// </summary>
        private bool m_ISSunshineFTUE = true;
        /// <summary>
        /// The m_IS zombie store FTUE.
        /// </summary>
        private bool m_IsZombieStoreFTUE = true;
        /// <summary>
        /// The m_IS zombie weapon FTUE.
        /// </summary>
        private bool m_IsZombieWeaponFTUE = true;
        /// <summary>
        /// The m_IS zombie armor FTUE.
        /// </summary>
        private bool m_IsZombieArmorFTUE = true;
        /// <summary>
        /// The m_IS zombie up grade FTUE.
        /// </summary>
        private bool m_IsZombieUpGradeFTUE = true;
        /// <summary>
        /// The m_is bosst FTUE.
        /// </summary>
        private bool m_isBosstFtue = true;
        /// <summary>
        /// The m_is wrangler show.
        /// </summary>
        private bool m_isWranglerShow = true;
        /// <summary>
        /// The m_is achivment sign post.
        /// </summary>
        private bool m_IsAchivmentSignPost = true;
        /// <summary>
        /// The m_is playe profile sign post.
        /// </summary>
        private bool m_IsPlayeProfileSignPost = true;
        /// <summary>
        /// Game Manager Gameobject controller casted as Monobehaviour
        /// </summary>
        private GameController m_gameController;
        /// <summary>
        /// The m_game config.
        /// </summary>
        private GameConfig m_gameConfig;
        /// <summary>
        /// The m_player profile.
        /// </summary>
        private PlayerProfile m_playerProfile;
        /// <summary>
        /// dictionary containing all different game modes managed by GameManager
        /// </summary>
        private Dictionary<eGameMode, GameModeManagerBase> m_gameModeManagersList = null;
        
        /// <summary>
        /// Contains the manager currently active in the game
        /// </summary>
        private GameModeManagerBase m_currentGameModeManager;

        /// <summary>
        /// Contains the game mode currently active in the game 
        /// </summary>
        private GameModeBase m_currentGameMode;

        /// <summary>
        /// Object for Storing all Data related to the game
        /// </summary>
        private DataWareHouse m_wareHouse;
        /// <summary>
        /// The m_load manager.
        /// </summary>
        private LoadingManager m_loadManager;
        /// <summary>
        /// Global Timer Manager Object
        /// </summary>
        private TimerManager m_timerManager;
        /// <summary>
        /// The m_monitor system.
        /// </summary>
        private MonitorSystem m_monitorSystem;
        /// <summary>
        /// The m_menu config.
        /// </summary>
        private MenuConfig m_menuConfig;

        /// <summary>
        /// Contains Secondary Objectives maintained for each Fight
        /// </summary>
        private SecondaryObjectivesManager m_SecObjMgr;

        /// <summary>
        /// The ScoreManager
        /// </summary>
        private ScoringManager m_ScoreMgr;

        /// <summary>
        /// The m_achievement mgr.
        /// </summary>
        private AchievementManager m_achievementMgr;

        /// <summary>
        /// The m_local not manager.
        /// </summary>
        private LocalNotificationManager m_localNotManager;
        /// <summary>
        /// The m_tips.
        /// </summary>
        private TipsSystem m_tips;

        /// <summary>
        /// This will have references of all the zombie tint color informations
        /// </summary>
        private CharTintInfo m_charTintInfo;

        /// <summary>
        /// The m_opponent manager.
        /// </summary>
        private OpponentManager m_opponentManager;

        /// <summary>
        /// The Move intentions manager of player
        /// </summary>
        private MoveManager m_moveManager;
        /// <summary>
        /// The m_iap store.
        /// </summary>
        private Store m_IAPStore;

        /// <summary>
        /// The m_store product list.
        /// </summary>
        private List<UFZStroeProduct> m_storeProductList;
        /// <summary>
        /// The Ftue.
        /// </summary>
        private FtueManager m_ftueManager;

        /// <summary>
        /// The m_meta info manager.
        /// </summary>
        private MetaInfoManager m_metaInfoManager;

        /// <summary>
        /// The m_rating manager.
        /// </summary>
        private AppRatingManager m_ratingManager;

        /// <summary>
        /// The Instance variable to store the instance of this class
        /// </summary>
        private static GameManager m_instance = null;

        /// <summary>
        /// The m_drop reward manager.
        /// </summary>
        private DropRewardManager m_dropRewardManager;

        /// <summary>
        /// The m_ suggestion system manager.
        /// </summary>
        private SuggestionSystemManager m_SuggestionSystemMgr;

        /// <summary>
        /// The m_ gacha manager.
        /// </summary>
        private GachaManager m_GachaManager;

        /// <summary>
        /// The m_ fight gacha rwd manager.
        /// </summary>
        private FightGachaRewardManager m_FightGachaRwdMgr;

        /// <summary>
        /// The m_IAP store pack manager.
        /// </summary>
        private IAPStorePackManager m_IAPStorePackManager;

        /// <summary>
        /// The m_ inbox system manager.
        /// </summary>
        private InboxSystemManager m_InboxSystemManager = null;

        /// <summary>
        /// The m_pricing item collection.
        /// </summary>
        private ItemCollection m_pricingItemCollection = null;

        /// <summary>
        /// Whether the limited time deal popup is open
        /// </summary>
        public static bool m_LimitedTimeDealPopupOpen = false;

        /// <summary>
        /// Whether the redeem reward popup is on
        /// </summary>
        public static bool m_RedeemRewardPopupIsOn = false;

        /// <summary>
        /// The m_canister path.
        /// </summary>
        private string m_canisterPath = "Normal";

        /// <summary>
        /// Prevents a default public constructor and Instance Creator if one Instance already Available
        /// </summary>
        private GameManager()
        {
            Utility.PrintDebugMsg("UZF Debug : GameManager Instance - Begin " + UnityEngine.Time.realtimeSinceStartup);

            // Reuses a controller object already in the scene. If that object has no
            // GameController, GetComponent returns null and m_gameController stays null.
            UnityEngine.GameObject objGameController = UnityEngine.GameObject.Find("(GameManagerController)");

            if (objGameController == null)
            {
                objGameController = new UnityEngine.GameObject();
                objGameController.name = "(GameManagerController)";
                m_gameController = objGameController.AddComponent<GameController>();
            }
            else
            {
                m_gameController = objGameController.GetComponent<GameController>();
            }

            // Initialize runs while the constructor is still executing, so m_instance is still
            // null. Anything reached from here that reads Instance would build a second
            // GameManager, which is why FtueManager and LocalNotificationManager are handed this
            // directly.
            Initialize();
            Utility.PrintDebugMsg("UZF Debug : GameManager Instance - End " + UnityEngine.Time.realtimeSinceStartup);
        }

        /// <summary>
        /// returns the instance of the class 
        /// </summary>
        public static GameManager Instance
        {
            // Created lazily on first access, with no locking. Construction touches UnityEngine
            // objects and so belongs on the main thread.
            get { return InstanceValidator(); }
        }

        /// <summary>
        /// Accessor function for m_gameModeMangersList
        /// </summary>
        public Dictionary<eGameMode, GameModeManagerBase> GameModeManagersList
        {
            get { return m_gameModeManagersList; }
        }
         
        /// <summary>
        /// Accessor function for CurrentManager 
        /// </summary>
        public GameModeManagerBase CurrentGameModeManager
        {
            get { return GetCurrentGameModeManager(); }
        }

        /// <summary>
        /// Accessor function for game config
        /// </summary>
        public GameConfig CurrentGameConfig
        {
            get { return m_gameConfig; }
        }

        /// <summary>
        /// Accessor function for Current game Mode
        /// </summary>
        public GameModeBase CurrentGameMode
        {
            get { return GetCurrentGameMode(); }
        }

        /// <summary>
        /// Accessor function for Current Fight
        /// </summary>
        public FightModeBase CurrentFightMode
        {
            get { return GetCurrentFight(); }
        }

        /// <summary>
        /// Accessor function for Player profile
        /// </summary>
        public PlayerProfile PlayerProfile
        {
            get { return m_playerProfile; }
        }

        /// <summary>
        /// Accessor function for Loading Manager
        /// </summary>
        public LoadingManager LoadManager
        {
            get { return m_loadManager; }
        }

        /// <summary>
        /// Accessor function for Timer Manager
        /// </summary>
        public TimerManager TimerMgr
        {
            get { return m_timerManager; }
        }

        /// <summary>
        /// Accessor function for Monitoring System
        /// </summary>
        public MonitorSystem MonitorSys
        {
            get { return m_monitorSystem; }
        }

        /// <summary>
        /// Accessor function for Ware House
        /// </summary>
        public DataWareHouse WareHouse
        {
            get { return m_wareHouse; }
        }

        /// <summary>
        /// Accessor function for Data Save Utility
        /// </summary>
        /// <value>The data save utility.</value>
        private DataSaveUtility DataSaveUtility
        {
            get { return global::DataSaveUtility.Instance; }
        }

        /// <summary>
        /// Accessor function for Menu Config
        /// </summary>
        public MenuConfig MenuConfigObj
        {
            get { return m_menuConfig; }
        }

        /// <summary>
        /// The accessor for Secondary Objective Manager
        /// </summary>
        public SecondaryObjectivesManager SecObjMgr
        {
            get { return m_SecObjMgr; }
        }

        /// <summary>
        /// The accessor for Scoring Manager
        /// </summary>
        public ScoringManager ScoreMgr
        {
            get { return m_ScoreMgr; }
        }

        /// <summary>
        /// Gets the achievement manager.
        /// </summary>
        /// <value>The achievement mgr.</value>
        public AchievementManager AchievementMgr
        {
            get { return m_achievementMgr; }
        }

        /// <summary>
        /// Gets the tips.
        /// </summary>
        /// <value>The tips.</value>
        public TipsSystem Tips
        {
            get { return m_tips; }
        }

        /// <summary>
        /// Accessor to Zombie Tint Color Data
        /// </summary>
        public CharTintInfo CharTintInfo
        {
            get { return m_charTintInfo; }
        }

        /// <summary>
        /// Gets or sets the opponent manager.
        /// </summary>
        /// <value>The opponent mgr.</value>
        public OpponentManager OpponentMgr
        {
            set { m_opponentManager = value; }
            get { return m_opponentManager; }
        }

        /// <summary>
        /// Gets or sets the move manager.
        /// </summary>
        /// <value>The move mgr.</value>
        public MoveManager MoveMgr
        {
            get
            {
                return m_moveManager;
            }
            set
            {
                m_moveManager = value;
            }
        }

        /// <summary>
        /// Gets the iap store.
        /// </summary>
        /// <value>The iap store.</value>
        public Store GetIAPStore
        {
            get { return m_IAPStore; }
        }

        /// <summary>
        /// Gets or sets the store product list.
        /// </summary>
        /// <value>The get store product list.</value>
        public List<UFZStroeProduct> GetStoreProductList
        {
            get { return m_storeProductList; }

            set { m_storeProductList = value; }
        }

        /// <summary>
        /// Gets or sets my ftue manager.
        /// </summary>
        /// <value>My ftue manager.</value>
        public FtueManager MyFtueManager
        {
            get { return m_ftueManager; }

            set { m_ftueManager = value; }
        }

        /// <summary>
        /// Gets or sets my meta info manager.
        /// </summary>
        /// <value>My meta info manager.</value>
        public MetaInfoManager MyMetaInfoManager
        {
            get { return m_metaInfoManager; }
            set { m_metaInfoManager = value; }
        }

        /// <summary>
        /// Gets or sets the local notify manager.
        /// </summary>
        /// <value>The local notify manager.</value>
        public LocalNotificationManager LocalNotifyManager
        {
            get { return m_localNotManager; }
            set { m_localNotManager = value; }
        }

        /// <summary>
        /// Gets the rating manager.
        /// </summary>
        /// <value>The rating manager.</value>
        public AppRatingManager RatingManager
        {
            get { return m_ratingManager; }
        }

        /// <summary>
        /// Gets the sugg sys mgr.
        /// </summary>
        /// <value>The sugg sys mgr.</value>
        public SuggestionSystemManager SuggSysMgr
        {
            get { return m_SuggestionSystemMgr; }
        }

        /// <summary>
        /// Gets the gacha mgr.
        /// </summary>
        /// <value>The gacha mgr.</value>
        public GachaManager GachaMgr
        {
            get 
            {
                return m_GachaManager; 
            }
        }

        /// <summary>
        /// Gets the fight gacha rwd mgr.
        /// </summary>
        /// <value>The fight gacha rwd mgr.</value>
        public FightGachaRewardManager FightGachaRwdMgr
        {
            get { return m_FightGachaRwdMgr; }
            
        }

        /// <summary>
        /// Gets the IAP store pack manager.
        /// </summary>
        /// <value>The IAP store pack manager.</value>
        public IAPStorePackManager IAPStorePackManager
        {
            get
            {
                return m_IAPStorePackManager;
            }
        }

        /// <summary>
        /// Gets the inbox system manager.
        /// </summary>
        /// <value>The inbox system manager.</value>
        public InboxSystemManager InboxSystemMgr
        {
            get
            {
                return m_InboxSystemManager;
            }
        }

        /// <summary>
        /// Gets the pricing item collection.
        /// </summary>
        /// <value>The pricing item collection.</value>
        public ItemCollection PricingItemCollection
        {
            get
            {
                if (m_pricingItemCollection == null)
                {
                    // InitBasicManagers already fills this. The getter fetches again only while
                    // the value is null.
                    m_pricingItemCollection = PluginsManager.GetAllPricingToolItems();
                }

                return m_pricingItemCollection;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether is dialog pop.
        /// </summary>
        /// <value>The is dialog pop.</value>
        public bool ISDialogPop
        {
            get { return m_dialogPop; }
            set { m_dialogPop = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is fTUESPause pop.
        /// </summary>
        /// <value>The is fTUESPause pop.</value>
        public bool ISFTUESPausePop
        {
            get { return m_ISFTUEPausePop; }
            set { m_ISFTUEPausePop = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is in game fTUES kip.
        /// </summary>
        /// <value>The is in game fTUES kip.</value>
        public bool ISInGameFTUESkip
        {
            get { return m_ISInGameFTUESkip; }
            set { m_ISInGameFTUESkip = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is in game fTUE.
        /// </summary>
        /// <value>The is in game fTUE.</value>
        public bool ISInGameFTUE
        {
            get
            {
                return m_ISInGameFTUE;
            }

            set
            {
                m_ISInGameFTUE = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is rip off fTUE.
        /// </summary>
        /// <value>The is rip off fTUE.</value>
        public bool ISRipOffFTUE
        {
            get { return m_ISRipOffFTUE; }
            set { m_ISRipOffFTUE = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is sunshine fTUE.
        /// </summary>
        /// <value>The is sunshine fTUE.</value>
        public bool ISSunshineFTUE
        {
            get { return m_ISSunshineFTUE; }
            set { m_ISSunshineFTUE = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is result fTUE.
        /// </summary>
        /// <value>The is result fTUE.</value>
        public bool ISResultFTUE
        {
            get { return m_ISResultFTUE; }
            set { m_ISResultFTUE = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is zombie store fTUE.
        /// </summary>
        /// <value>The is zombie store fTUE.</value>
        public bool ISZombieStoreFTUE
        {
            get { return m_IsZombieStoreFTUE; }
            set { m_IsZombieStoreFTUE = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is zombie weapon fTUE.
        /// </summary>
        /// <value>The is zombie weapon fTUE.</value>
        public bool ISZombieWeaponFTUE
        {
            get { return m_IsZombieWeaponFTUE; }
            set { m_IsZombieWeaponFTUE = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is zombie armor fTUE.
        /// </summary>
        /// <value>The is zombie armor fTUE.</value>
        public bool ISZombieArmorFTUE
        {
            get { return m_IsZombieArmorFTUE; }
            set { m_IsZombieArmorFTUE = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is zombie up grade fTUE.
        /// </summary>
        /// <value>The is zombie up grade fTUE.</value>
        public bool ISZombieUpGradeFTUE
        {
            get { return m_IsZombieUpGradeFTUE; }
            set { m_IsZombieUpGradeFTUE = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is bosst fTUE.
        /// </summary>
        /// <value>The is bosst fTUE.</value>
        public bool ISBosstFTUE
        {
            get { return m_isBosstFtue; }
            set { m_isBosstFtue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is achivement show.
        /// </summary>
        /// <value>The is achivement show.</value>
        public bool ISAchivementShow
        {
            get { return m_isAchivementShow; }
            set { m_isAchivementShow = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is wrangler show.
        /// </summary>
        /// <value>The is wrangler show.</value>
        public bool ISWranglerShow
        {
            get { return m_isWranglerShow; }
            set { m_isWranglerShow = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is achivment sign post.
        /// </summary>
        /// <value>The is achivment sign post.</value>
        public bool IsAchivmentSignPost
        {
            get { return m_IsAchivmentSignPost; }
            set { m_IsAchivmentSignPost = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is playe profile sign post.
        /// </summary>
        /// <value>The is playe profile sign post.</value>
        public bool IsPlayeProfileSignPost
        {
            get { return m_IsPlayeProfileSignPost; }
            set { m_IsPlayeProfileSignPost = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is next scene load called.
        /// </summary>
        /// <value>The is next scene load called.</value>
        public bool IsNextSceneLoadCalled
        {
            get { return m_IsNextSceneLoadCalled; }
            set { m_IsNextSceneLoadCalled = value; }
        }

        /// <summary>
        /// Gets or sets the canister path.
        /// </summary>
        /// <value>The canister path.</value>
        public string CanisterPath
        {
            get
            {
                return m_canisterPath;
            }

            set
            {
                m_canisterPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the fight played key for daily login counter.
        /// </summary>
        /// <value>The fight played key.</value>
        public string FightPlayedKey
        {
            get;
            set;
        }

        /// <summary>
        /// used to check for Existing instance and then creating new instance if not
        /// </summary>
        /// <returns> The instance of this class.</returns>
        private static GameManager InstanceValidator()
        {
            // before creating the instance ensuring that no Instance of the class already exists
            if(m_instance == null)
            {
                // Calling the private constructor as we are inside the class.
                m_instance = new GameManager();
            }

            // returning the instance, irrespective of whther it was already there or newly created.
            return m_instance;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="GameManager" /> class.
        /// </summary>
        ~GameManager()
        {
        }

        #region Basic

        /// <summary>
        /// The start.
        /// </summary>
        public void Start()
        {
            ExecuteBasicProcedure();
        }

        /// <summary>
        /// The update.
        /// </summary>
        public void Update()
        {
            // Timers tick every frame, including before initialization is done.
            UpdateLoop();

            // On the first launch, the scene switch also waits for the intro video started in
            // FirstTimeExecution to stop playing.
            if(m_gameConfig.IsGameFirstLaunch == true)
            {
                if(NativeVideo.Instance.isVideoPlaying() == false && m_IsAllInitializationDone == true)
                {
                    GoToNextScene_withoutABCase();
                }
            }
            else if(m_IsAllInitializationDone == true)
            {
                GoToNextScene_withoutABCase(); 
            }
        }

        /// <summary>
        /// The on destroy.
        /// </summary>
        public void OnDestroy()
        {
            // Unlike a pause, destroy also writes all data to file before the Flurry session is
            // closed.
            ExecuteDataSaveProcedures();
            global::DataSaveUtility.Instance.WriteAllDataToFile();
            FlurryAnalytics.onEndSession();
        }

        /// <summary>
        /// Raises the application pause event.
        /// </summary>
        /// <param name="a_pauseStatus">A_pause status.</param>
        public void OnApplicationPause(bool a_pauseStatus)
        {
            // Runs on both pause and resume, because a_pauseStatus is not checked here. Only the
            // notification manager receives the status.
            ExecuteDataSaveProcedures();

            if(m_localNotManager != null)
            {
                m_localNotManager.OnApplicationPause(a_pauseStatus);
            }
        }

        /// <summary>
        /// Raises the application focus event.
        /// </summary>
        /// <param name="a_focusStatus">A_focus status.</param>
        public void OnApplicationFocus(bool a_focusStatus)
        {
            // Timers are saved on focus gain and on focus loss alike.
            m_timerManager.SaveData(m_timerManager);
        }

        /// <summary>
        /// Raises the application quit event.
        /// </summary>
        public void OnApplicationQuit()
        {
            m_timerManager.SaveData(m_timerManager);
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        private void Initialize()
        {
            // Construction only creates the managers and starts the rating session. The startup
            // sequence waits for Start.
            InitBasicManagers();
            SessionStart();
        }

        /// <summary>
        /// Initializes the basic managers.
        /// </summary>
        private void InitBasicManagers()
        {
            m_gameConfig = new GameConfig();
            m_loadManager = new LoadingManager();
            m_wareHouse = new DataWareHouse();
            m_playerProfile = new PlayerProfile();
            m_timerManager = new TimerManager();
            m_monitorSystem = new MonitorSystem();
            m_SecObjMgr = new SecondaryObjectivesManager();
            m_ScoreMgr = new ScoringManager();
            m_achievementMgr = new AchievementManager();
            m_tips = new TipsSystem();
            m_charTintInfo = new CharTintInfo();
            m_menuConfig = new MenuConfig(6500, 750, 3500, 1900, 200);
            m_opponentManager = new OpponentManager();
            m_moveManager = new MoveManager();
            m_IAPStore = new Store();
            m_metaInfoManager = new MetaInfoManager();
            m_ratingManager = new AppRatingManager();
            m_dropRewardManager = new DropRewardManager();

            m_ftueManager = new FtueManager(this);
            m_localNotManager = new LocalNotificationManager(this);

            m_SuggestionSystemMgr = new SuggestionSystemManager();
            m_GachaManager = new GachaManager();
            m_FightGachaRwdMgr = new FightGachaRewardManager();
            m_IAPStorePackManager = new IAPStorePackManager();
            m_InboxSystemManager = new InboxSystemManager();

            if (m_pricingItemCollection == null)
            {
                m_pricingItemCollection = PluginsManager.GetAllPricingToolItems();
            }

            #region AntiCheat

            ObscuredCheatingDetector.StartDetection(OnObscuredTypeCheatingDetected);
            ObscuredPrefs.onAlterationDetected += OnAlterationDetected;
            ObscuredPrefs.onPossibleForeignSavesDetected += OnPossibleForeignSavesDetected;
            ObscuredPrefs.preservePlayerPrefs = true;
            // In Anti-Cheat Toolkit these arguments are the check interval in seconds, the number
            // of false positives tolerated, and the cool-down.
            SpeedHackDetector.StartDetection(OnSpeedHackDetected, 1f, 5, 60);
            InjectionDetector.StartDetection(OnInjectionDetected);

            #endregion
        }

        #region AntiCheat

        /// <summary>
        /// Raises the obscured type cheating detected event.
        /// </summary>
        private void OnObscuredTypeCheatingDetected()
        {
            UnityEngine.Debug.LogError("#### ANTI_CHEAT #### OnObscuredTypeCheatingDetected, nasty cheater!");
            PluginsManager.SendAnalyticsEvent("ANTI_HACK", "OnObscuredTypeCheatingDetected");
        }

        /// <summary>
        /// Raises the alteration detected event.
        /// </summary>
        private void OnAlterationDetected()
        {
            UnityEngine.Debug.LogError("#### ANTI_CHEAT #### OnAlterationDetected, nasty cheater!");
            PluginsManager.SendAnalyticsEvent("ANTI_HACK", "OnAlterationDetected");
        }

        /// <summary>
        /// Raises the possible foreign saves detected event.
        /// </summary>
        private void OnPossibleForeignSavesDetected()
        {
            // Reported only when ObscuredPrefs.lockToDevice is not 0, that is, when a device lock
            // level is set.
            if (ObscuredPrefs.lockToDevice != 0)
            {
                UnityEngine.Debug.LogError("#### ANTI_CHEAT #### OnPossibleForeignSavesDetected, nasty cheater!");
                PluginsManager.SendAnalyticsEvent("ANTI_HACK", "OnPossibleForeignSavesDetected");
            }
        }

        /// <summary>
        /// Raises the speed hack detected event.
        /// </summary>
        private void OnSpeedHackDetected()
        {
            // Speed hack and injection detection only log. Unlike the other handlers, they send no
            // analytics event.
            UnityEngine.Debug.LogError("#### ANTI_CHEAT #### OnSpeedHackDetected, nasty cheater!");
        }

        /// <summary>
        /// Raises the injection detected event.
        /// </summary>
        private void OnInjectionDetected()
        {
            UnityEngine.Debug.LogError("#### ANTI_CHEAT #### OnInjectionDetected, nasty cheater!");
        }

        #endregion

        /// <summary>
        /// Executes the Basic Procedure for both First time execution and every time execution in that order
        /// </summary>
        private void ExecuteBasicProcedure()
        {
            // The localization CSV is imported before any other startup step.
            RefreshOnlineLocalizationData();
            m_gameConfig.CheckForFirstLaunch();

            if (m_gameConfig.IsGameFirstLaunch == true)
            {
                FirstTimeExecution();
            }
            else
            {
                NotFirstTimeExecution();
            }

            // Runs on every launch after the first-launch branch. m_IsAllInitializationDone is set
            // only after it, so Update cannot leave the scene before startup has finished.
            EveryTimeExecution();
            m_IsAllInitializationDone = true;

            Utility.PrintDebugMsg("UZF Debug : GameManager ExecuteBasicProcedure() - End " + UnityEngine.Time.realtimeSinceStartup);
        }

        // will go to the next scene with AB case involved
        /// <summary>
        /// Gotoes the next scene_with A b case.
        /// </summary>
        private void GotoNextScene_withABCase()
        {
             // Loads the menu additively, without the once-only guard used by
             // GoToNextScene_withoutABCase.
             if(m_ftueManager.CheckForFtueAction() == false)
            {
                m_loadManager.LoadScene(eScene.MENU_SCENE, eLoadStyle.LOAD_ASYNC_ADDITIVE);
            }
        }

        /// <summary>
        /// will go to the next scene without AB case involved
        /// </summary>
        private void GoToNextScene_withoutABCase()
        {
            // Update calls this every frame once initialization is done. The flag makes only the
            // first call act.
            if(IsNextSceneLoadCalled == false)
            {
                IsNextSceneLoadCalled = true;
                // This undoes the PauseEverything call in FirstTimeExecution. It also runs on
                // later launches, when nothing was paused here.
                MasterAudio.UnpauseEverything();
                
                // This is the same object as m_gameConfig. The services are initialised here only
                // on the first launch, after the intro video has stopped.
                if (Instance.CurrentGameConfig.IsGameFirstLaunch)
                {
                    GameServices.Instance.Initialised();
                }

                // When CheckForFtueAction returns true, the menu scene is not loaded here.
                if (m_ftueManager.CheckForFtueAction() == false)
                {
                    m_loadManager.LoadSceneWithLoading(eScene.MENU_SCENE, eLoadStyle.LOAD_DIRECT, eScene.LOADING_SCENE);
                }
            }
        }

        /// <summary>
        /// First Time Execution Code
        /// </summary>
        private void FirstTimeExecution()
        {
            AnalyticsEventHandler.GameFirstLaunch();

            // pause the audio speed required while intro video plays
            MasterAudio.PauseEverything();
            // Update polls this video and moves on only once it has stopped.
            NativeVideo.Instance.PlayVideo("narrative_in");
        }

        /// <summary>
        /// Not First time Execution Code
        /// </summary>
        private void NotFirstTimeExecution()
        {
        }

        /// <summary>
        /// atleast once(for every time) execution Code
        /// </summary>
        private void EveryTimeExecution()
        {
            AnalyticsEventHandler.GameLaunch();

            m_gameConfig.ManageUpdates();
            m_gameConfig.VersionNo = DeviceInfoManager.GetBuildVersion();

            // Runs before GeneralInitializations, so m_ftueManager has been constructed but not
            // yet initialized when ISArmorWeaponFtue reads its pref data.
            VersionMappingCheck();

            GeneralInitializations();
          
            // Loaded from Resources. If the asset is missing, Instantiate receives null and
            // throws.
            UnityEngine.GameObject objSdkManager = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("12_SDK/SDK")) as UnityEngine.GameObject;
            objSdkManager.name = "SDK";

            AchievementMgr.Init();
            // Order matters here. The manager must be set before the mode is read from it, and
            // CurrentFight is then written on that cached mode.
            SetCurrentGameModeManager(eGameMode.LEAGUE);
            SetCurrentGameMode();
            SetAudioSettings();
            ((LeagueManager)m_currentGameModeManager).SetCurrentLeague(0);
            // Needs at least two fights in the mode; index 1 is the fight selected at startup.
            m_currentGameMode.CurrentFight = m_currentGameModeManager.CurrentMode.AllFights[1];
        }

        /// <summary>
        /// Generals the initializations.
        /// </summary>
        private void GeneralInitializations()
        {
            // Cleared on every launch.
            FightPlayedKey = string.Empty;
            Utility.PrintDebugMsg("UZF Debug : GameManager GeneralInitializations() - Begin " + UnityEngine.Time.realtimeSinceStartup);

            m_metaInfoManager.Init();
            m_ftueManager.Initialize();
            m_moveManager.Initialize();
         
            m_SecObjMgr.Init();

            Utility.PrintDebugMsg("UZF Debug : GameManager WareHouse - Begin " + UnityEngine.Time.realtimeSinceStartup);
            m_wareHouse.InitializeDataPopulation();
            Utility.PrintDebugMsg("UZF Debug : GameManager WareHouse - End " + UnityEngine.Time.realtimeSinceStartup);

            m_opponentManager.Initialize();
            InitializeAllGameModes();

            Utility.PrintDebugMsg("UZF Debug : GameManager Player - Begin " + UnityEngine.Time.realtimeSinceStartup);
            m_playerProfile.Initialize();
            Utility.PrintDebugMsg("UZF Debug : GameManager Player - End " + UnityEngine.Time.realtimeSinceStartup);

            m_gameConfig.InitForPlayer();

            m_tips.Initialize();
            m_charTintInfo.Initialize();

            // A remote variable. Only an empty string falls back to "Normal"; a null return is
            // kept as it is.
            m_canisterPath = PluginsManager.GetVariableValue("CanisterType");

            if (m_canisterPath == string.Empty)
            {
                m_canisterPath = "Normal";
            }

            GachaMgr.InitilizeGachaManager();
          
            FightGachaRwdMgr.InitializeFightGachaRwdMgr();
            
            m_IAPStorePackManager.Initialize();
            m_InboxSystemManager.Initialize();

            Utility.PrintDebugMsg("UZF Debug : GameManager GeneralInitializations() - End " + UnityEngine.Time.realtimeSinceStartup);

            // This assigns rather than adds, so it replaces any earlier reward-notification
            // handler.
            RGPushNotification.onRewardNotificationOpened = OnRewardNotificationOpened;
        }

        /// <summary>
        /// Sets the audio settings.
        /// </summary>
        private void SetAudioSettings()
        {
            // Sfx drives the master volume, and Music drives the playlist master volume.
            MasterAudio.MasterVolumeLevel = CurrentGameConfig.Sfx;

            MasterAudio.PlaylistMasterVolume = CurrentGameConfig.Music;
        }

        /// <summary>
        /// plays the intro video
        /// </summary>
        public void IntroVideo()
        {
            NativeVideo.Instance.PlayVideo("narrative_in");
        }

        /// <summary>
        /// initializes the session start functionality
        /// </summary>
        private void SessionStart()
        {
            // Counted when the singleton is built, before Start runs.
            m_ratingManager.SessionStart();
        }

        /// <summary>
        /// calls for the reward notification query.
        /// </summary>
        public void OnRewardNotificationQuery()
        {
        }

        /// <summary>
        /// updates reward notification data received.
        /// </summary>
        /// <param name="a_pushData">The a_push data.</param>
        private void OnRewardNotificationOpened(PushNotificationData a_pushData)
        {
            if(a_pushData.IsPusgMsgClicked == true)
            {
                // Ignored unless the notification was opened by a click. The payload is parsed as
                // JSON, and a payload that is not a JSON object reaches ManagePushRewards as null.
                m_dropRewardManager.ManagePushRewards(MiniJSON.Json.Deserialize(a_pushData.DataForDeveloper) as Dictionary<string, object>);
            }
        }

        /// <summary>
        /// Loop for any update iterations if things need not be handled in component based architecture
        /// </summary>
        private void UpdateLoop()
        {
            if (m_timerManager != null)
            {
                m_timerManager.Update();
            }
        }

        /// <summary>
        /// Executes procedures to save data as per the game requirement
        /// </summary>
        private void ExecuteDataSaveProcedures()
        {
            // SaveAllPrefs runs last, after the timer and achievement saves.
            DataSaveUtility.WriteAllData();
            m_timerManager.SaveData(m_timerManager);
            m_achievementMgr.SaveAllAchievementData();
            DataSaveUtility.SaveAllPrefs();
        }

        /// <summary>
        /// initializes all the game modes managers and make then available for their respective usage
        /// </summary>
        private void InitializeAllGameModes()
        {
            // Only LEAGUE is registered. SetCurrentGameModeManager reads SURVIVAL and PRACTICE
            // through the indexer, which throws KeyNotFoundException for a key that was never
            // added. Until this runs the dictionary is null, and every lookup throws
            // NullReferenceException.
            m_gameModeManagersList = new Dictionary<eGameMode, GameModeManagerBase>();

            m_gameModeManagersList.Add(eGameMode.LEAGUE, new LeagueManager());
        }

        /// <summary>
        /// sets the current game mode manager
        /// </summary>
        /// <param name="a_gameMode"> Type of game mode</param>
        public void SetCurrentGameModeManager(eGameMode a_gameMode)
        {
            if (a_gameMode == eGameMode.LEAGUE)
            {
                m_currentGameModeManager = m_gameModeManagersList[eGameMode.LEAGUE];
            }  
            else if (a_gameMode == eGameMode.SURVIVAL)
            {
                m_currentGameModeManager = m_gameModeManagersList[eGameMode.SURVIVAL];
            }  
            else if (a_gameMode == eGameMode.PRACTICE)
            {
                m_currentGameModeManager = m_gameModeManagersList[eGameMode.PRACTICE];
            }
            else
            {
                m_currentGameModeManager = m_gameModeManagersList[eGameMode.LEAGUE];
            }
        }

        /// <summary>
        /// returns the current game mode Manager 
        /// </summary>
        /// <returns> the current mode manager</returns>
        private GameModeManagerBase GetCurrentGameModeManager()
        {
            // Passing MAX reaches the final else, so every read of CurrentGameModeManager resets
            // the current manager to the LEAGUE one. This undoes any earlier
            // SetCurrentGameModeManager call with another mode.
            SetCurrentGameModeManager(eGameMode.MAX);
            return m_currentGameModeManager;
        }

        /// <summary>
        /// returns type of game mode stored in Game Mode Class
        /// </summary>
        public eGameMode GetGameModeType()
        {
            if (m_currentGameMode == null)
            {
                SetCurrentGameMode();
            }

            return m_currentGameMode.ModeType;
        }

        /// <summary>
        /// returns the current game mode
        /// </summary>
        /// <returns>game mode stored currently in game mode class</returns>
        private GameModeBase GetCurrentGameMode()
        {
            // CurrentMode is re-read from the manager on every call, so CurrentGameMode follows a
            // league change. GetGameModeType and GetCurrentFight refresh only when the cached mode
            // is null, so they can return a mode cached earlier.
            SetCurrentGameMode();
            return m_currentGameMode;
        }

        /// <summary>
        /// sets the current game mode as per the mode defined in game manager mode manager
        /// </summary>
        private void SetCurrentGameMode()
        {
            if (m_currentGameModeManager == null)
            {
                SetCurrentGameModeManager(eGameMode.MAX);
            }

            if(m_currentGameModeManager != null)
            {
                m_currentGameMode = m_currentGameModeManager.CurrentMode;
            }
        }

        /// <summary>
        /// returns the current fight based on the current game mode
        /// </summary>
        private FightModeBase GetCurrentFight()
        {
            if (m_currentGameMode == null)
            {
                SetCurrentGameMode();
            }

            // Throws NullReferenceException if no mode could be set.
            return m_currentGameMode.CurrentFight;
        }

        /// <summary>
        /// Initializes the Secondary Objectives for the current Fight in the Game
        /// </summary>
        public void InitializeSecondaryObjectivesForFight()
        {
            // Reading CurrentGameMode first refreshes the cached mode from the LEAGUE manager.
            if (CurrentGameMode != null && CurrentGameMode.CurrentFight != null)
            {
                SecObjMgr.InitializeObjectivesForFight(CurrentGameMode.CurrentFight);
            }
            else
            {
                UnityEngine.Debug.LogError("Current Fight not initialized for assigning secondary objectives");
            }
        }

        /// <summary>
        /// Gets all stars from all leagues.
        /// </summary>
        /// <returns>The all stars from all leagues.</returns>
        public int GetAllStarsFromAllLeagues()
        {
            int returnValue = 0;

            // Always sums the LEAGUE leagues, whatever mode is current.
            LeagueManager manager = (LeagueManager)m_gameModeManagersList[eGameMode.LEAGUE];

            foreach (LeagueMode league in manager.ModeList)
            {
                returnValue += league.GetTotalStars();
            }

            return returnValue;
        }

        /// <summary>
        /// the post score mgr.
        /// </summary>
        public void UpdateResultInPlayerProfile()
        {
            m_playerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_GOLD_COINS, m_ScoreMgr.TotalRewardWithFightEndChallengesOnly.CurrencyReward.GoldCoins);
            m_playerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_SILVER_COINS, m_ScoreMgr.TotalRewardWithFightEndChallengesOnly.CurrencyReward.SilverCoins);
            m_playerProfile.XpInfo.IncrementXP(m_ScoreMgr.TotalRewardWithFightEndChallengesOnly.XpReward);
        }

        /// <summary>
        /// Updates the result in player profile for specific challenges.
        /// </summary>
        /// <param name="_SecObj">The _ sec obj.</param>
        public void UpdateResultInPlayerProfileForSpecificChallenges(SecondaryObjective _SecObj)
        {
            m_playerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_GOLD_COINS, _SecObj.SecObjRewardEarned.CurrencyReward.GoldCoins);
            m_playerProfile.Currency.AddCurrency(eCurrencyType.CURRENCY_SILVER_COINS, _SecObj.SecObjRewardEarned.CurrencyReward.SilverCoins);
            m_playerProfile.XpInfo.IncrementXP(_SecObj.SecObjRewardEarned.XpReward);
        }

        /// <summary>
        /// Gets the reward multiplier.
        /// </summary>
        /// <returns>The reward multiplier.</returns>
        /// <param name="_count">The count.</param>
        public float GetRewardMultiplier(int _count, bool a_afterMatchEnd = true)
        {
            // Returns the multiplier for the _count-th play of the current fight. Unknown fight
            // types and a _count below 1 keep 1.0.
            float returnVal = 1.0f;

            if (!a_afterMatchEnd)
            {
                // Before the match ends the count is one short, so it is raised to price the play
                // about to happen. For example, a league fight with _count 2 and a_afterMatchEnd
                // false is treated as play 3 and returns 0.6.
                _count++;
            }

            // The fight comes from CurrentFightMode, not from a parameter. With no current game
            // mode this throws.
            switch (Instance.CurrentFightMode.FightType)
            {
                case eFightType.TUTORIAL_FIGHT:
                    // A tutorial fight pays only on its first play and returns 0 from the second
                    // play on.
                    if (_count == 1)
                    {
                        returnVal = 1.0f;
                    }
                    else if (_count >= 2)
                    {
                        returnVal = 0.0f;
                    }

                    break;

                case eFightType.LEAGUE_FIGHT:
                case eFightType.BOSS_FIGHT:
                    // League and boss fights drop by 0.2 per repeat: 1.0, 0.8, 0.6, 0.4, then 0.2
                    // from the fifth play on. They never reach 0.
                    if (_count == 1)
                    {
                        returnVal = 1.0f;
                    }
                    else if (_count == 2)
                    {
                        returnVal = 0.8f;
                    }
                    else if (_count == 3)
                    {
                        returnVal = 0.6f;
                    }
                    else if (_count == 4)
                    {
                        returnVal = 0.4f;
                    }
                    else if (_count >= 5)
                    {
                        returnVal = 0.2f;
                    }

                    break;

                case eFightType.GRIND_FIGHT:
                    // Grind fights always pay full, whatever the count.
                    returnVal = 1.0f;

                    break;

                case eFightType.WRANGLER_FIGHT:
                    // A wrangler fight follows the tutorial rule: full on the first play, 0
                    // afterwards.
                    if (_count == 1)
                    {
                        returnVal = 1.0f;
                    }
                    else if (_count >= 2)
                    {
                        returnVal = 0.0f;
                    }

                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// Sets the cheats on.
        /// </summary>
        public void SetCheatsOn()
        {
            // A debug path. The FTUE is forced complete before the currency, league, wrangler and
            // store unlocks.
            SetFTUEForceComplete();
            SetCurrencyCheat();
            SetLeagueUnlockCheat();
            SetWranglerLevelUpCheat();
            SetAllZombiesAvailabelInStore();
        }

        /// <summary>
        /// Optional feature to enable ftue
        /// </summary>
        private void SetFTUEForceComplete()
        {
            // Marks every FTUE stage done and clears the stored per-feature FTUE flags so none of
            // them restarts.
            m_ftueManager.CurrentStage = eFtuePhases.FTUE_FORCE_COMPLETE;
            m_ftueManager.FtuePrefData.SetGetRipOffFtue = false;
            m_ftueManager.FtuePrefData.SetGetSunshineFtue = false;
            m_ftueManager.FtuePrefData.SetGetZombieUpGradeState = false;
            m_ftueManager.FtuePrefData.SetGetZombieWeaponState = false;
            m_ftueManager.FtuePrefData.SetGetZombieArmorState = false;
        }

        /// <summary>
        /// Sets the currency cheat.
        /// </summary>
        private void SetCurrencyCheat()
        {
            // Sets absolute balances, overwriting the current ones rather than adding to them.
            m_playerProfile.Currency.SilverCoins = 1000000;
            m_playerProfile.Currency.GoldCoins = 100000;
        }

        /// <summary>
        /// Sets the league unlock cheat.
        /// </summary>
        private void SetLeagueUnlockCheat()
        {
            SetCurrentGameModeManager(eGameMode.LEAGUE);
            SetCurrentGameMode();

            // Count - 2 leaves the last two leagues untouched. With two or fewer leagues the loop
            // does nothing.
            for (int i = 0; i < m_currentGameModeManager.ModeList.Count - 2; i++)
            {
                m_currentGameModeManager.ModeList[i].IsLocked = false;
                m_currentGameModeManager.ModeList[i].CanBeUnLocked = true;

                for (int j = 0; j < m_currentGameModeManager.ModeList[i].AllFights.Count; j++)
                {
                    m_currentGameModeManager.ModeList[i].AllFights[j].IsLocked = false;
                    m_currentGameModeManager.ModeList[i].AllFights[j].CanBeUnLocked = true;

                    if (m_currentGameModeManager.ModeList[i].AllFights[j].FightType == eFightType.BOSS_FIGHT)
                    {
                        m_currentGameModeManager.ModeList[i].AllFights[j].StarsToUnlock = 0;

                        // Only positive requirements are cleared; zero or negative values stay.
                        if (m_currentGameModeManager.ModeList[i].AllFights[j].ReqSunShine > 0)
                        {
                            m_currentGameModeManager.ModeList[i].AllFights[j].ReqSunShine = 0;
                        }
                    }
                }

                for (int j = 0; j < m_currentGameModeManager.ModeList[i].GrindFights.Count; j++)
                {
                    m_currentGameModeManager.ModeList[i].GrindFights[j].IsLocked = false;
                    m_currentGameModeManager.ModeList[i].GrindFights[j].CanBeUnLocked = true;
                }

                for (int j = 0; j < m_currentGameModeManager.ModeList[i].WranglerFights.Count; j++)
                {
                    m_currentGameModeManager.ModeList[i].WranglerFights[j].IsLocked = false;
                    m_currentGameModeManager.ModeList[i].WranglerFights[j].CanBeUnLocked = true;
                }
            }

            ((LeagueMode)m_currentGameModeManager.ModeList[0]).IsFinished = false;
            // The league set unfinished just above and its fight 4 are reopened, and the same is
            // done for league 1 fight 6 and league 2 fight 7. This needs at least three leagues
            // holding 5, 7 and 8 fights, or the list indexer throws ArgumentOutOfRangeException.
            m_currentGameModeManager.ModeList[0].AllFights[4].IsLocked = false;
            m_currentGameModeManager.ModeList[0].AllFights[4].IsFinished = false;

            ((LeagueMode)m_currentGameModeManager.ModeList[1]).IsFinished = false;
            m_currentGameModeManager.ModeList[1].AllFights[6].IsLocked = false;
            m_currentGameModeManager.ModeList[1].AllFights[6].IsFinished = false;
           
            ((LeagueMode)m_currentGameModeManager.ModeList[2]).IsFinished = false;
            m_currentGameModeManager.ModeList[2].AllFights[7].IsLocked = false;
            m_currentGameModeManager.ModeList[2].AllFights[7].IsFinished = false;
        }

        /// <summary>
        /// Sets the wrangler level up cheat.
        /// </summary>
        private void SetWranglerLevelUpCheat()
        {
            // Sets the level outright rather than adding to it.
            m_playerProfile.WranglerInfo.WranglerLevel = 100;
        }

        /// <summary>
        /// Sets all zombies availabel in store.
        /// </summary>
        private void SetAllZombiesAvailabelInStore()
        {
            foreach (var zombieConfig in m_playerProfile.ZombieConfigMgr.ZombieConfigCollection)
            {
                zombieConfig.Value.MyZombie.IsToUnlockOnDefeat = false;
            }
        }

        /// <summary>
        /// Versions the mapping check.
        /// </summary>
        private void VersionMappingCheck()
        {
            ISArmorWeaponFtue();
        }

        /// <summary>
        /// Skips the boost fTUE.
        /// </summary>
        public void SkipBoostFTUE()
        {
            UnityEngine.Debug.LogError("=======SkipBoostFTUE========");
            FtuePrefightDataManager a_ftuePreFightData = new FtuePrefightDataManager();
            // The boost skip is written both to saved prefs and to the FTUE data and flags below.
            global::DataSaveUtility.Instance.SetBool("FTUE_BOOST_UNLOCKED", true);
            a_ftuePreFightData.SetCurrentPhase(3);
            MyFtueManager.FtuePrefData.SetGetArmorWeaponPre = true;
            ISBosstFTUE = false;
        }

        /// <summary>
        /// Skips the armor ftue.
        /// </summary>
        public void SkipArmorFtue()
        {
            Instance.ISZombieArmorFTUE = false;
            // Copies the in-memory flag into the FTUE pref data so the skip is stored, not only
            // held for this session.
            Instance.MyFtueManager.FtuePrefData.SetGetZombieArmorState = Instance.ISZombieArmorFTUE;
        }

        /// <summary>
        /// Skips the weapon ftue.
        /// </summary>
        public void SkipWeaponFtue()
        {
            Instance.ISZombieWeaponFTUE = false;
            // Same as the armor skip: the flag is cleared and then copied into the FTUE pref data.
            Instance.MyFtueManager.FtuePrefData.SetGetZombieWeaponState = Instance.ISZombieWeaponFTUE;
        }

        /// <summary>
        /// ISes the armor weapon ftue.
        /// </summary>
        private void ISArmorWeaponFtue()
        {
            // The stored pre flag is forced true unless both the armor and weapon FTUEs are still
            // pending and the flag is not yet set. The empty branch leaves it as it is.
            if (m_IsZombieArmorFTUE && m_IsZombieWeaponFTUE && !MyFtueManager.FtuePrefData.SetGetArmorWeaponPre)
            {
            }
            else
            {
                MyFtueManager.FtuePrefData.SetGetArmorWeaponPre = true;
            }
        }
        #region Online localization
        private static void RefreshOnlineLocalizationData()
        {
            string onlineLocData = string.Empty;
            onlineLocData = PluginsManager.GetFileData("LocalizationData/LocalizationCSV.csv");
            // Windows line endings are reduced to "\n" so every row ends the same way before
            // import.
            onlineLocData = onlineLocData.Replace("\r\n", "\n");

            foreach (LanguageSource languageSource in LocalizationManager.Sources)
            {
                if (languageSource != null)
                {
                    // Imports with Replace mode and ',' as separator. An empty return string means
                    // the import succeeded.
                    string errorParsing = languageSource.Import_CSV(string.Empty, onlineLocData, eSpreadsheetUpdateMode.Replace, ',');

                    if (!string.IsNullOrEmpty(errorParsing))
                    {
                        UnityEngine.Debug.LogError(errorParsing);
                        // Stops at the first source that fails. Sources imported before it keep
                        // the new data, and the later ones keep what they had.
                        break;
                    }
                    else
                    {
                        // Runs after each successful source, so with several sources the text is
                        // relocalized several times.
                        LocalizationManager.LocalizeAll();
                    }
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Shows the back key toast.
        /// </summary>
        public void ShowBackKeyToast()
        {
            m_gameController.ToastInstanceLimiter();
        }
    }
}

/*
 * Runs one fight scene, from setup to the result screen. Start picks a fight-mode object from the
 * current fight type, builds both zombies' asset makers, adds the two character controllers, wires
 * the boost managers and starts loading the UI scene. Loading then moves forward through
 * callbacks: IsDoneLoadingCharacters waits for two calls before it creates auto-movement, AI and
 * audio and starts the player 1 intro, while IsDoneUfeInit, IsDoneLoadingArena and IsDoneInitAI
 * attach the camera, scoring handlers and brain. Each frame is handed to the fight mode, which
 * also receives the rip-off QTE outcome, pause and resume, and the end-of-fight result
 * calculation; OnDestroy unloads the fight's assets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Custom.UFE;
using DBDefinitions;
using GalneLin;
using SecureData;
using UnityEngine;

public class LevelController : MonoBehaviour
{
    /// <summary>
    /// Created in Start with this controller as its owner; it loads the UI and arena scenes
    /// additively.
    /// </summary>
    LevelManager m_levelManager;
    /// <summary>
    /// Chosen from the fight type in SetCurrentGameFightMode; Update, LateUpdate and FixedUpdate
    /// all forward to it. Practice and survival fight types leave it unassigned.
    /// </summary>
    InGameFightModeBase m_currentInGameFightMode;
    InGameFightUIManager m_uiManager;
    FightArenaManager  m_arenaManager; //created for sole reason...this is referred at many places
    GlobalInfo m_globalInfo;//created for sole reason...this is referred at many places
    /// <summary>
    /// Fetched from this GameObject the first time both characters report loaded.
    /// </summary>
    AutoMovementPlayerNew m_autoMotionContoller;
    /// <summary>
    /// Added to Player 2's GameObject in IsDoneLoadingCharacters, then handed to P2Controller.Brain
    /// by IsDoneInitAI.
    /// </summary>
    Brain m_aiBrain;
    CameraScript m_CameraScript; //will be created on later given NO QTE Type is selected
    QTEManager m_qteManager; //will be created on later given NO QTE Type is selected
    /// <summary>
    /// MAX means no arena has been requested yet; LevelManager.LoadArena writes the requested arena
    /// here before loading it.
    /// </summary>
    public eScene m_LoadedArena = eScene.MAX;
    AudioControllerInGame m_audioController;
    AudioSetupHandler m_audioSetupHandler;
    InGameCoinVFXHandler m_CoinVFXHandler;
    [SerializeField]
    VoiceOverHandler m_voiceOverHandler = null;
    /// <summary>
    /// Counts IsDoneLoadingCharacters calls; the post-load setup runs on the call that makes it
    /// exactly 2.
    /// </summary>
    int m_controllerCount = 0;
    int m_ripOffReadyCount = 0;
    /// <summary>
    /// Set when the rip-off QTE starts and never cleared here, so later StartRipOffQTE calls do
    /// nothing.
    /// </summary>
    bool m_bRipOffQTEStarted = false;

    CharacterController m_Player1Controller;
    CharacterController m_Player2Controller;
    /// <summary>
    /// Built by InitZombieFactoryAndPopulateAssets before AddCharacterControllers copies them onto
    /// the controllers, so Start must call these two in that order.
    /// </summary>
    ZombieAssetMaker m_Player1AssetMaker;
    ZombieAssetMaker m_Player2AssetMaker;
    public GameObject m_goControls;
    FtueManagerBase m_CurrentFTUEMgr = null;
    InGameTextSystemController m_InGameTextController;
    ChallengeNotificationManager m_ChallengeNotifManager;
    SecondaryObjectiveNotification m_SecObjNotifHandler;
    /// <summary>
    /// Set at the end of DoResultCalculation, just before the result screen is scheduled.
    /// </summary>
    bool m_bResultCalculationDone = false;

    #region Properties

    public LevelManager LevelMgr
    {
        get { return m_levelManager; }
    }

    public InGameFightUIManager UIManager
    {
        get { return m_uiManager; }
        set { m_uiManager = value; }
    }

    public FightArenaManager ArenaManager
    {
        get { return m_arenaManager; }
        set { m_arenaManager = value; }
    }

    public GlobalInfo MyGlobalInfo
    {
        get { return m_globalInfo; }
        set { m_globalInfo = value; }
    }

    public QTEManager QTEMgr
    {
        get { return m_qteManager; }
        set { m_qteManager = value; }
    }

    public CameraScript CamScript
    {
        get { return m_CameraScript; }
    }

    public QTE_ShowNextInput QTEShowNextInput
    {
        get;
        set;
    }

    public CharacterController P1Controller
    {
        get { return m_Player1Controller; }
    }

    public CharacterController P2Controller
    {
        get { return m_Player2Controller; }
    }

    public ZombieAssetMaker P1AssetMaker
    {
        get { return m_Player1AssetMaker; }
    }

    public ZombieAssetMaker P2AssetMaker
    {
        get { return m_Player2AssetMaker; }
    }
    public FtueManagerBase CurrentFTUEMgr
    {
        get { return m_CurrentFTUEMgr; }
        set { m_CurrentFTUEMgr = value; }
    }

    public AutoMovementPlayerNew AutoMovementController
    {
        get { return m_autoMotionContoller; }
    }

    public Brain AIBrain
    {
        get { return m_aiBrain; }
    }

    public AudioSetupHandler AudioSetupHandler
    {
        get { return m_audioSetupHandler; }
    }

    public AudioControllerInGame AudioInGameController
    {
        get { return m_audioController; }
    }

    public VoiceOverHandler VoiceOverHandler
    {
        get { return m_voiceOverHandler; }
    }

    public GameManager GameMgr
    {
        get { return GameManager.Instance; }
    }

    public bool RipOffQTEStarted
    {
        get { return m_bRipOffQTEStarted; }
    }

    public InGameTextSystemController InGameTextController
    {
        get { return m_InGameTextController; }
        set { m_InGameTextController = value; }
    }

    /// <summary>
    /// Anything other than P1Controller, null included, is treated as player 2 and gets
    /// P1Controller back.
    /// </summary>
    public CharacterController GetOpponenetsController(CharacterController _controller)
    {
        if(_controller == P1Controller)
        {
            return P2Controller;
        }
        else
        {
            return P1Controller;
        }
    }

    public ChallengeNotificationManager ChallengeNotifMgr
    {
        get { return m_ChallengeNotifManager; }
    }
    public SecondaryObjectiveNotification SecObjNotifHandler
    {
        get { return m_SecObjNotifHandler; }
    }

    public bool ResultCalcDone
    {
        get { return m_bResultCalculationDone; }
    }

    public InGameCoinVFXHandler CoinVFXHandler
    {
        get { return m_CoinVFXHandler; }
        set { m_CoinVFXHandler = value; }
    }

    #endregion  

    #region EASE OF ACCESS Update

    /// <summary>
    /// The order matters: the asset makers must exist before AddCharacterControllers copies them,
    /// and the controllers must exist before AssignBoostManagersHandles reads P1Controller and
    /// P2Controller.
    /// </summary>
    void Start()
    {
        GameManager.Instance.m_isBackMessageON = true;
        Utility.PrintDebugMsg("UZF Debug : Level Controller Start Started " + Time.realtimeSinceStartup);

        //Enable Multitouch
        Input.multiTouchEnabled = true;
        SetCurrentGameFightMode();
        m_levelManager = new LevelManager(this);

        CheckAndHandlePreFightConditions();
        InitZombieFactoryAndPopulateAssets();
        AddCharacterControllers();
        AssignBoostManagersHandles();
        LoadUI();
        Utility.PrintDebugMsg("UZF Debug : Level Controller Start End " + Time.realtimeSinceStartup);

        // Records the key of the fight mode that is now being played.
        GameManager.Instance.FightPlayedKey = GameManager.Instance.CurrentFightMode.Key;
    }

    void Update()
    {
        // Runs with no null check, so it needs a fight type that SetCurrentGameFightMode assigns a
        // mode for.
        m_currentInGameFightMode.OnUpdate();

        // F5 to F8 fire the equipped boosts by hand; because of the else-if chain only the first
        // of these keys found down this frame is handled.
        if (Input.GetKeyDown(KeyCode.F5))
        {
            //Activate Special boost for P1
            if(P1Controller.MyBoostMgr.CurrentSPBoost != null)
            {
                P1Controller.MyBoostMgr.CurrentSPBoost.BoostActivated();
            }
        }
        else if (Input.GetKeyDown(KeyCode.F6))
        {
            //Activate Normal boost for P1
            if (P1Controller.MyBoostMgr.CurrentNormalBoost != null)
            {
                P1Controller.MyBoostMgr.CurrentNormalBoost.BoostActivated();
            }
        }
        else if (Input.GetKeyDown(KeyCode.F7))
        {
            //Activate Special boost for P2
            if (P2Controller.MyBoostMgr.CurrentSPBoost != null)
            {
                P2Controller.MyBoostMgr.CurrentSPBoost.BoostActivated();
            }
        }
        else if (Input.GetKeyDown(KeyCode.F8))
        {
            //Activate Normal boost for P2
            if (P2Controller.MyBoostMgr.CurrentNormalBoost != null)
            {
                P2Controller.MyBoostMgr.CurrentNormalBoost.BoostActivated();
            }
        }

        // Queued challenge notifications are shown one at a time, only while the player is in
        // control and no notification is already on screen. IsPlayerInControl comes first, so the
        // handlers are not touched while it returns false.
        if (IsPlayerInControl() && !SecObjNotifHandler.IsNotificationActive && ChallengeNotifMgr.ContainsData)
        {
            SecObjNotifHandler.ShowChallengeNotification(ChallengeNotifMgr.Dequeue());
        }
    }

    void LateUpdate()
    {
        if(m_currentInGameFightMode != null)
        {
            m_currentInGameFightMode.OnLateUpdate();
        }
    }

    void FixedUpdate()
    {
        m_currentInGameFightMode.OnFixedUpdate();
    }

    /// <summary>
    /// Releases everything the fight loaded when the level object goes away.
    /// </summary>
    void OnDestroy()
    {
        DestroyInGameAssetsAtEndGame();
    }

    #endregion

    #region MAIN METHODS

    public void RemoveLoadingSceneP1Intro()
    {
        // Saves the timer manager's data, then removes the loading scene once the current frame
        // ends.
        GameManager.Instance.TimerMgr.SaveData(GameManager.Instance.TimerMgr);

        StartCoroutine(_RemoveLoadingSceneContents());
    }
    IEnumerator _RemoveLoadingSceneContents()
    {
        // Waits for the end of the frame so the loading scene is destroyed only after this frame
        // has rendered.
        yield return new WaitForEndOfFrame();
        RemoveLoadingSceneContents();
    }
    public void RemoveLoadingSceneContents()
    {
        Utility.PrintDebugMsg("UZF Debug : Loading Scene Contents Removed " + Time.realtimeSinceStartup);

        // Looks the object up by name; if it is absent, nothing is removed.
        GameObject loadingSceneParent = GameObject.Find("(Loading Scene)");
        if (loadingSceneParent != null)
        {
            Destroy(loadingSceneParent);
        }
    }

    #endregion

    #region SUPPORT METHODS 
    /// <summary>
    /// Depends on scene objects named Player1 and Player2 and attaches a player-specific controller
    /// subclass to each.
    /// </summary>
    void AddCharacterControllers()
    {
        m_Player1Controller = GameObject.Find("Player1").AddComponent<Player1Controller>();
        m_Player2Controller = GameObject.Find("Player2").AddComponent<Player2Controller>();

        P1Controller.LvlController = this;
        P2Controller.LvlController = this;

        P1Controller.MyPlayerType = Player.Player1;
        P2Controller.MyPlayerType = Player.Player2;

        // Player 1 uses the profile's selected zombie and player 2 the current fight's opponent,
        // the same configs the zombie factory was built from.
        P1Controller.MyZombieConfig = GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
        P2Controller.MyZombieConfig = GameMgr.CurrentFightMode.OppZombieConfig;
        P1Controller.MyAssetMaker = m_Player1AssetMaker;
        P2Controller.MyAssetMaker = m_Player2AssetMaker;
    }

    private void InitZombieFactoryAndPopulateAssets()
    {
        Utility.PrintDebugMsg("UZF Debug : Zombie Factory Initialization Start " + Time.realtimeSinceStartup);

        ZombieFactory ldZombieFactory = new ZombieFactory();
        AbstractZombieConfig player1Zombie = GameMgr.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;
        AbstractZombieConfig opponentsZombie = GameMgr.CurrentFightMode.OppZombieConfig;
        // Each asset maker gets both configs, player first and opponent second.
        m_Player1AssetMaker = ldZombieFactory.PopulatePlayerDummyAsset(player1Zombie, opponentsZombie);
        m_Player2AssetMaker = ldZombieFactory.PopulateOpponentDummyAsset(player1Zombie, opponentsZombie);

        // Shares override section info between the two makers; it runs before the source assets
        // are deleted below.
        ZombieFactory.PopulateOpponentOverrideSectionInfo(m_Player1AssetMaker, m_Player2AssetMaker);

        // The source character assets are deleted only after both makers have made their copies.
        m_Player1AssetMaker.DeleteSourceCharacterAssetAfterCopying();
        m_Player2AssetMaker.DeleteSourceCharacterAssetAfterCopying();

        ldZombieFactory = null;

        Utility.PrintDebugMsg("UZF Debug : Zombie Factory Initialization End " + Time.realtimeSinceStartup);
    }

    /// <summary>
    /// Undoes what Start set up: it turns multitouch back off, deletes both makers' assets, unloads
    /// mesh, config and global-info assets, and releases character textures last.
    /// </summary>
    private void DestroyInGameAssetsAtEndGame()
    {
        Input.multiTouchEnabled = false;
        m_Player1AssetMaker.DeleteAllOnDestroy();
        m_Player2AssetMaker.DeleteAllOnDestroy();
       
        m_Player1AssetMaker = null;
        m_Player2AssetMaker = null;

        m_Player1Controller.MyUFEMeshController.UnloadAllLoadedAssets();
        m_Player2Controller.MyUFEMeshController.UnloadAllLoadedAssets();

        // The UFE config held by the Main Camera's component is unloaded only if both the object
        // and the component are found.
        GameObject gameCameraObject = GameObject.Find("Main Camera");
        
        if(gameCameraObject != null) 
        {
            Custom.UFE.UFE uFEInstance = gameCameraObject.GetComponent<Custom.UFE.UFE>();
           
            if (uFEInstance != null)
            {
                Resources.UnloadAsset(uFEInstance.UFE_Config);
            }
        }

        // Both character assets are unloaded before the config that references them.
        if (UFE.config != null)
        {
            Resources.UnloadAsset(UFE.config.player1Character);
            Resources.UnloadAsset(UFE.config.player2Character);
            Resources.UnloadAsset(UFE.config);
        }

        if (MyGlobalInfo != null)
        {
            Resources.UnloadAsset(MyGlobalInfo);
        }

        m_Player1Controller.UnloadAllTextures();
        m_Player2Controller.UnloadAllTextures();
    }
    #endregion

    #region PARTIALLY INITIALIZED METHODS

    //THIS LINE INCLUDES THE UI, ARENA MANAGER & AUTOMOVEMENT & AI CONTROLLER
    //NOT TO BE CONFUSED AS 'ALL ARE INITALIZED', BELOW TWO METHODS ARE CALLED ONLY WHEN
    //ALL ARE INITIALIZED

    public void AssignBoostManagersHandles()
    {
        // Player 1 takes the boost manager from the profile inventory, player 2 the one from the
        // warehouse.
        P1Controller.MyBoostMgr = GameMgr.PlayerProfile.Inventory.BoostMgr;
        P2Controller.MyBoostMgr = GameMgr.WareHouse.BoostMgr;

        //P1 Special
        if (P1Controller.MyBoostMgr.CurrentSPBoost != null)
        {
            P1Controller.MyBoostMgr.CurrentSPBoost.MyCharacterController = P1Controller;
            P1Controller.MyBoostMgr.CurrentSPBoost.OppCharacterController = P2Controller;
        }

        //P1 Normal
        if (P1Controller.MyBoostMgr.CurrentNormalBoost != null)
        {
            P1Controller.MyBoostMgr.CurrentNormalBoost.MyCharacterController = P1Controller;
            P1Controller.MyBoostMgr.CurrentNormalBoost.OppCharacterController = P2Controller;
        }

        //P2 Special
        if (P2Controller.MyBoostMgr.CurrentSPBoost != null)
        {
            P2Controller.MyBoostMgr.CurrentSPBoost.MyCharacterController = P2Controller;
            P2Controller.MyBoostMgr.CurrentSPBoost.OppCharacterController = P1Controller;
        }

        //P2 Normal
        if (P2Controller.MyBoostMgr.CurrentNormalBoost != null)
        {
            P2Controller.MyBoostMgr.CurrentNormalBoost.MyCharacterController = P2Controller;
            P2Controller.MyBoostMgr.CurrentNormalBoost.OppCharacterController = P1Controller;
        }
    }

    void LoadUI()
    {
        m_levelManager.LoadUI();
    }

    /// <summary>
    /// The fight mode's ArenaID wins over the game mode's arena unless it is MAX. For example, with
    /// the game mode arena A and ArenaID MAX, A is loaded; with ArenaID B, B is loaded.
    /// </summary>
    public void LoadArena()
    {
        eScene ArenaToBeLoaded = GameMgr.CurrentGameMode.Arena;

        if(GameMgr.CurrentFightMode.ArenaID != eScene.MAX)
        {
            ArenaToBeLoaded = GameMgr.CurrentFightMode.ArenaID;
        }

        m_levelManager.LoadArena(ArenaToBeLoaded);
    }

    /// <summary>
    /// Called once per character. The block runs only on the call that brings the count to exactly
    /// 2, since later calls push the count past 2. The null checks keep each component from being
    /// set up twice.
    /// </summary>
    public void IsDoneLoadingCharacters()
    {
        m_controllerCount++;

        if (m_controllerCount == 2)
        {
            if (null == m_autoMotionContoller) //becasue due to par fight change, this set can be called mulitple times.
            {
                m_autoMotionContoller = gameObject.GetComponent<AutoMovementPlayerNew>();
                m_autoMotionContoller.Init(this);
            }

            if (null == m_aiBrain) //becasue due to par fight change, this set can be called mulitple times.
            {
                // The brain is placed on Player 2's object; EnableAI later reaches it through
                // P2Controller.Brain, which IsDoneInitAI assigns.
                m_aiBrain = P2Controller.gameObject.AddComponent<Brain>();
                m_aiBrain.Init(this);
            }

            if (null == m_audioController)
            {
                m_audioController = gameObject.GetComponent<AudioControllerInGame>();
                m_audioController.Init();
            }
            if (null == m_audioSetupHandler)
            {
                // The audio setup handler and the serialized voice-over handler are optional and
                // set up only when present.
                m_audioSetupHandler = GetComponent<AudioSetupHandler>();
                if (null != m_audioSetupHandler)
                {
                    m_audioSetupHandler.SetupAudio(this);
                }
            }
            if(null != m_voiceOverHandler)
            {
                m_voiceOverHandler.Init(this);
            }

            P1Controller.SetCharTextureList();
            P2Controller.SetCharTextureList();
            P1Controller.MyControlScript.InGameEvtMgr.FightStart();
            P2Controller.MyControlScript.InGameEvtMgr.FightStart();

			// The notification manager and handler first exist from here, which is what Update's
			// challenge-notification check reads.
			m_ChallengeNotifManager = new ChallengeNotificationManager();
			m_SecObjNotifHandler = GameObject.Find("ChallengeCompletionNotification").GetComponent<SecondaryObjectiveNotification>();
            // The player 1 intro starts last, once AI, audio, textures and fight-start events are
            // all in place.
            m_currentInGameFightMode.Player1IntroStart();
        }
    }

    public void IsDoneLoadingArena()
    {
        m_uiManager.EnableCamera();
    }

    /// <summary>
    /// Expects an object named "(Game)" that carries the CameraScript. The fight mode adds its
    /// event managers before its objectives, scoring and text handlers.
    /// </summary>
    public void IsDoneUfeInit()
    {
        GameObject g = GameObject.Find("(Game)");

        m_CameraScript = g.GetComponent<CameraScript>();
        CurrentInGameFightMode.AddInGameEventManagers();
        CurrentInGameFightMode.AddObjectivesScoringAndTextHandlers();
    }

    public void IsDoneInitAI()
    {
        P2Controller.Brain = m_aiBrain;
    }

    #endregion
    #region ENABLE / DISABLE AUTO-MOVEMENT, AI

    /// <summary>
    /// AI is switched before auto-movement, both to the same enabled state.
    /// </summary>
    public void EnableAutoMovementAndAI(bool a_Enable,bool a_BlindAndFreezeAI = false)
    {
        EnableAI(a_Enable,a_BlindAndFreezeAI);
        EnableAutoMovement(a_Enable);
    }

    /// <summary>
    /// When the AI is disabled with blind-and-freeze, the brain's spam handlers are unhooked from
    /// player 1's swipe and tap callbacks.
    /// </summary>
    public void EnableAI(bool a_Enable, bool a_BlindAndFreezeAI = false)
    {
        //Disable user input due to user freeze duration
        if (!a_Enable && a_BlindAndFreezeAI)
        {
            (P1Controller.MyInputController as RalletecInputControllerPlayer1).DisableUserInput = false;
            (P1Controller.MyInputController as RalletecInputControllerPlayer1).CallBackSwipe -= P2Controller.Brain.OnSpamHit;
            (P1Controller.MyInputController as RalletecInputControllerPlayer1).CallOnTap -= P2Controller.Brain.OnTapSpam;
        }

        // Outside tutorial fights and without a freeze, a brain that is not DORMANT is put into
        // WORKING. For example, EnableAI(false) in a league fight sets WORKING, calls ResetAI and
        // then disables the brain component.
        if (!a_BlindAndFreezeAI && (SecureData.GameManager.Instance.CurrentFightMode.FightType != eFightType.TUTORIAL_FIGHT))
        {
            if (P2Controller.Brain.CurrentBrainState != Brain.eBrainState.DORMANT)
                P2Controller.Brain.ChangeBrainState(Brain.eBrainState.WORKING);
        }
       
        // Freezing and resetting exclude each other; the freeze path skips ResetAI.
        if (a_BlindAndFreezeAI)
        {
            P2Controller.Brain.BlindAndFreezeAI();
        }
        else
        {
            P2Controller.Brain.ResetAI();
        }
        
        // The component's enabled flag is set last, after the state changes above.
        P2Controller.Brain.enabled = a_Enable;
    }

    public void EnableAutoMovement(bool a_Enable)
    {
        AutoMovementController.enabled = a_Enable;
    }
    #endregion

    #region IGNORE COLLISION MASS
    public void IgnoreCollisionMassBothCharacters(bool _ignore)
    {
        // Both characters always get the same setting.
        P1Controller.MyControlScript.IgnoreCollisionMass = _ignore; 
        P2Controller.MyControlScript.IgnoreCollisionMass = _ignore;
    }
    #endregion

    #region PRE-FIGHT EVENT METHODS

    /// <summary>
    /// Runs first in Start's setup chain, before any zombie assets are built.
    /// </summary>
    void CheckAndHandlePreFightConditions()
    { 
        PreFightConditionsManager m_PreFightCondMgr = new PreFightConditionsManager();
        PreFightConditionsManager.PreFightResult m_PrefightResult = m_PreFightCondMgr.CheckPreFightConditionsResult();
        m_PreFightCondMgr.HandlePreFightConditions(m_PrefightResult);
    }
    #endregion

    #region IN-GAME FIGHT MODE INITIALIZATION

    public InGameFightModeBase CurrentInGameFightMode
    {
        get { return m_currentInGameFightMode; }
    }

    eFightType GetCurrentFightType()
    {
        return GameMgr.CurrentFightMode.FightType;
    }

    /// <summary>
    /// League and boss fights share InGameFightMode. Every mode that is created takes its fight
    /// timer from the fight's TotalTime.
    /// </summary>
    void SetCurrentGameFightMode()
    {
        switch (GetCurrentFightType())
        {
            case eFightType.LEAGUE_FIGHT:
            case eFightType.BOSS_FIGHT:
                {
                    m_currentInGameFightMode
                        = new InGameFightMode(this);
                    
                    
                    m_currentInGameFightMode.FightTimer = GameMgr.CurrentFightMode.TotalTime;
                }
                break;
            case eFightType.GRIND_FIGHT:
                {
                    m_currentInGameFightMode
                        = new InGameGrindFightMode(this);

                    m_currentInGameFightMode.FightTimer = GameMgr.CurrentFightMode.TotalTime;
                }
                break;
            case eFightType.WRANGLER_FIGHT:
                {
                    m_currentInGameFightMode = new InGameWranglerMode(this);
                    m_currentInGameFightMode.FightTimer = GameMgr.CurrentFightMode.TotalTime;
                }
                break;
            // Practice and survival fights, like any other type, fall through without creating a
            // mode.
            case eFightType.PRACTICE_FIGHT:
            case eFightType.SURVIVAL_FIGHT:
                break;
            case eFightType.TUTORIAL_FIGHT:
                {
                    m_currentInGameFightMode = new InGameFtueMode(this);
                    m_currentInGameFightMode.FightTimer = GameMgr.CurrentFightMode.TotalTime;
                }
                break;
            default:
                break;
        }
    }

    #endregion

    #region IN-GAME CONSTRUCT RELATED METHODS
    
    /// <summary>
    /// Shows the Fight text and plays the matching voice-over together.
    /// </summary>
    public void Start321CountDown()
    {
        UIManager.HUDController.InGameTextHandler.ShowFight();
        this.VoiceOverHandler.FireVo(eVOType.FIGHT);
    }
    /// <summary>
    /// Undoes PauseGame: time runs at normal speed again, controls come back, and any active QTE
    /// resumes. AI and auto-movement are enabled only when _bContinueGameTimer is true; passing
    /// false disables both and leaves the timer paused.
    /// </summary>
    public void ContinueToFight(bool _bContinueGameTimer)
    {
        Time.timeScale = 1.0f;

        //Activate Controls
        m_goControls.SetActive(true);

        if (QTEMgr.ActiveQTE != null)
        {
            QTEMgr.ActiveQTE.ResumeQTE();
        }

        EnableAutoMovementAndAI(_bContinueGameTimer,false);
        if(_bContinueGameTimer)
        {
            CurrentInGameFightMode.ContinueGameTimer();
        }
    }

    public void PauseGame()
    {
        // A time scale of 0 also makes IsPlayerInControl return false, so no challenge
        // notification appears while paused.
        Time.timeScale = 0.0f;

        //Deactivate Controls
        m_goControls.SetActive(false);

        if (QTEMgr.ActiveQTE != null)
        {
            QTEMgr.ActiveQTE.PauseQTE();
        }
        CurrentInGameFightMode.PauseGameTimer();
    }

    #endregion


    ///////////////////////////////////////// CURRENTLY USED METHODS.... //////////////////////////////////////////
    #region AUDIO CONTROL
    public void OnPlayerHit(float _playerHealth)
    {
        // Ignores hits until IsDoneLoadingCharacters has created the audio controller.
        if (null == m_audioController) return;

        m_audioController.SetIntensityValue(_playerHealth);
    }
    #endregion

    #region RIP OFF QTE
    /// <summary>
    /// If an FTUE manager is set, only a RipPopFtueManager starts the QTE; with any other manager
    /// the flag stays false and nothing happens. With no FTUE manager, the normal QTE starts after
    /// a delay.
    /// </summary>
    public void StartRipOffQTE()
    {
        if (!m_bRipOffQTEStarted)
        {
            if (CurrentFTUEMgr != null)
            {
                if (CurrentFTUEMgr is RipPopFtueManager)
                {
                    _StartRipOffQTE_FTUE();
                }
            }
            else
            {
                _StartRipOffQTE();
            }
        }
    }

    void _StartRipOffQTE()
    {
        m_bRipOffQTEStarted = true;
        // Calls DisplayRipOffQTE by name one second later.
        Invoke("DisplayRipOffQTE", 1.0f);
    }

    void _StartRipOffQTE_FTUE()
    {
        m_bRipOffQTEStarted = true;
        // Only turns the FTUE manager's object on; the QTE itself is shown by
        // DisplayRipOffQTE_FTUE.
        CurrentFTUEMgr.gameObject.SetActive(true);
    }
    
    void DisplayRipOffQTE()
    {
        InGameTextController.HUDController.InGameTextHandler.ShowRIPNow();
        // The callback is registered before the QTE starts, so the outcome reaches
        // CallBackPlayer1RipOffQTEDone.
        QTEMgr.RegisterCallBackForQTE(eQTEType.RIP, CallBackPlayer1RipOffQTEDone);
        QTEMgr.StartQTEOfType(eQTEType.RIP);
        // m_levelManager.m_levelController is this same controller.
        m_levelManager.m_levelController.AudioInGameController.PlayCustomSound("sfx", "uzf_rip_stinger");
    }
    public void DisplayRipOffQTE_FTUE()
    {
        InGameTextController.HUDController.InGameTextHandler.ShowRIPNow();
        QTEMgr.RegisterCallBackForQTE(eQTEType.RIP, CallBackPlayer1RipOffQTEDone_FTUE);
        QTEMgr.StartQTEOfType(eQTEType.RIP);
        m_levelManager.m_levelController.AudioInGameController.PlayCustomSound("sfx", "uzf_rip_stinger");
    }

    /// <summary>
    /// Turns the QTE outcome into a player 1 finishing action on the fight mode; NONE does nothing.
    /// </summary>
    void CallBackPlayer1RipOffQTEDone(eFinishingMoves a_eRipEndStates)
    {
        switch (a_eRipEndStates)
        {
            case eFinishingMoves.KNOCKDOWN1:
                //Do KnockDown 1
                CurrentInGameFightMode.Player1FinishingKnockDown1_FightMode();
                break;
            case eFinishingMoves.KNOCKDOWN2:
                CurrentInGameFightMode.Player1FinishingKnockDown2_FightMode();
                break;
            case eFinishingMoves.RIP:
                CurrentInGameFightMode.Player1RipOff_FightMode();
                VoiceOverHandler.FireVo(eVOType.NOOOOOO);
                break;
            case eFinishingMoves.NONE:
                //Do Nothing / Knock Back
                break;
        }
    }

    /// <summary>
    /// Only a RIP outcome is handled, and only in the rip-off FTUE with a RipPopFtueManager. It
    /// starts the rip-off animation of the current state and ends the FTUE phase.
    /// </summary>
    void CallBackPlayer1RipOffQTEDone_FTUE(eFinishingMoves a_eRipEndStates)
    {
        switch (a_eRipEndStates)
        {
            case eFinishingMoves.RIP:

                if (GameManager.Instance.ISRipOffFTUE && m_CurrentFTUEMgr != null)
                {
                    if (CurrentFTUEMgr is RipPopFtueManager)
                    {
                        (CurrentInGameFightMode.CurrentState as InGameStatePlayer1RipOff).InitiateMyRipOffAnimation();
                        (CurrentFTUEMgr as RipPopFtueManager).EndPhase(null);
                    }
                }

                break;
        }
    }

    #endregion

    #region RESULT CALCULATION

    /// <summary>
    /// If the rip-off FTUE is still in the rip-off QTE state, its phase is ended first. Then the
    /// steps run in a fixed order: boosts are unequipped, the remaining objectives and scoring are
    /// calculated, and only then is the result saved and are achievements checked, since those read
    /// the score manager's win flag.
    /// </summary>
    public void DoResultCalculation()
    {
        if (GameManager.Instance.ISRipOffFTUE && m_CurrentFTUEMgr != null)
        {
            if (CurrentFTUEMgr is RipPopFtueManager)
            {
                if(CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_RIP_OFF_QTE)
                {
                    (CurrentFTUEMgr as RipPopFtueManager).EndPhase(null);
                }
            }
        }
        //FIRST UNEQUIP THE CONSUMABLE BOOSTS
        CurrentInGameFightMode.UnequipConsumedBoostsFightEnd();

        //THEN CALCULATE REMAINING SECONDARY OBJECTIVES
        CurrentInGameFightMode.CalculateRemainingSecondaryObjectivesResults();

        //THEN CALCULATE SCORING
        CurrentInGameFightMode.CalculateScoringResults();

        //FINALLY SAVE THE RESULT
        GameManager.Instance.UpdateResultInPlayerProfile();


        //CHECK ACHIEVEMENTS
        GameManager.Instance.AchievementMgr.CheckAchievementsForFights(P1Controller, GameManager.Instance.ScoreMgr.IsWin);

        GameManager.Instance.AchievementMgr.CheckAchievementsForBosses(P1Controller.MyZombieConfig.MyZombie);

        // Passes player 1's remaining health as a percentage of max health.
        GameManager.Instance.AchievementMgr.CheckAchievementsForHealth((P1Controller.HealthMgr.CurrentHealth / P1Controller.HealthMgr.MaxHealth) * 100.0f);

        GameManager.Instance.AchievementMgr.CheckAchievementsForMoves(
                                P1Controller, CharacterStateMonitor.eCharacterStates.NONE, true);

        // Defeated-zombie and fight-time achievements are checked only on a win.
        if (GameManager.Instance.ScoreMgr.IsWin)
        {
            GameManager.Instance.AchievementMgr.CheckAchievementsForZombiesDefeated(P2Controller.MyZombieConfig.MyZombie, P1Controller.MyZombieConfig.MyZombie);
            GameManager.Instance.AchievementMgr.ChechAchievementForTime(
                GameManager.Instance.ScoreMgr.FightTimeElapsed, GameManager.Instance.CurrentFightMode.TotalTime);
        }

        m_bResultCalculationDone = true;
        // The result screen is shown three seconds after the calculation.
        Invoke("_ShowResultScreen", 3.0f);
    }

    public void _ShowResultScreen()
    {
        //Show Result Screen
        FightModeBase f_FightMode = SecureData.GameManager.Instance.CurrentFightMode;
        // In boss and league fights with exactly one rip-off while collecting sunshine this
        // attempt, the menu opens on the sunshine animation only if the sunshine was collected.
        // Otherwise the menu start state is left as it was, and CheckForNextMenuState is skipped.
        if (f_FightMode.FightType == eFightType.BOSS_FIGHT || f_FightMode.FightType == eFightType.LEAGUE_FIGHT)
        {
            if (SecureData.GameManager.Instance.CurrentFightMode.RipOffCount == 1 && SecureData.GameManager.Instance.CurrentFightMode.CollectSunShineThisAttempt)
            {
                if (SecureData.GameManager.Instance.CurrentFightMode.IsSunShineCollected)
                {
                    SecureData.GameManager.Instance.MenuConfigObj.StartStateForMenu = SecureData.eMenuStates.SUNSHINE_ANIM;
                }
            }
            else
            {
                CheckForNextMenuState();
            }
        }
        else
        {
            CheckForNextMenuState();
        }

        // The menu scene is loaded asynchronously and additively, with the loading scene shown in
        // between.
        GameManager.Instance.LoadManager.LoadSceneWithLoading(eScene.MENU_SCENE, eLoadStyle.LOAD_ASYNC_ADDITIVE, eScene.LOADING_SCENE);
    }

    void CheckFtueState()
    {
    }

    /// <summary>
    /// Priority order: the achievement popup when shown achievements are enabled and at least one
    /// exists, then league selection after a tutorial fight with more than one win, and the result
    /// screen otherwise.
    /// </summary>
    void CheckForNextMenuState()
    {
        FightModeBase f_FightMode = SecureData.GameManager.Instance.CurrentFightMode;

        if(GameManager.Instance.ISAchivementShow && GameManager.Instance.AchievementMgr.AchievementCount > 0) {
            SecureData.GameManager.Instance.MenuConfigObj.StartStateForMenu = SecureData.eMenuStates.ACHIEVEMENT_POPUP_SCREEN;
        }
        else if (f_FightMode.FightType == eFightType.TUTORIAL_FIGHT && f_FightMode.FightWins > 1)
        {
            SecureData.GameManager.Instance.MenuConfigObj.StartStateForMenu = SecureData.eMenuStates.LEAGUE_SELECTION;
        }
        else
        {
            SecureData.GameManager.Instance.MenuConfigObj.StartStateForMenu = SecureData.eMenuStates.RESULT;
        }

        // Preloads an ad for a fixed zone ID after the next menu state has been picked.
        FuseSDK.PreloadAdForZoneID("11abdabb");
    }
    #endregion

    //in an ftue fight, ftue mgr reset the character once knock down triggers and in case player 1 will
    //intro will start delay till knockdown animation finish...
    //if it takes or overrun to p1 intro it might be possible ralletec swipe input overrun ftue player
    //hence fix for that to change behaviour after
    #region FTUE
    public void ForceResetCharacters()
    {
        // Repositions both characters only when the player is in control.
        if (IsPlayerInControl())
        {
            P1Controller.MyControlScript.SetBothCharacterControlTransformPositionAtCinematicMoveEnd();
        }
    }

    /// <summary>
    /// Returns false when the fight mode, either controller or either control script is missing.
    /// </summary>
    bool IsPlayerInControl()
    {
        if (CurrentInGameFightMode == null || P1Controller == null || P1Controller.MyControlScript == null ||
            P2Controller == null || P2Controller.MyControlScript == null)
        {
            return false;
        }

        // Returns false during intros, special moves, the rip-off QTE states, win, lose and result
        // states, while either character is in a short cinematic, bite, projectile combo or
        // knockdown action, and while time is paused. Otherwise it returns true.
        if (CurrentInGameFightMode == null ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_INTRO ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_WIN_FIGHT ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_LOSE_FIGHT ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_SPMOVE1 ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_SPMOVE2 ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_SPMOVE3 ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER2_INTRO ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER2_SPMOVE1 ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER2_SPMOVE2 ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER2_SPMOVE3 ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_RIP_OFF_QTE ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.PLAYER1_RIP_OFF_QTE_FAIL ||
            CurrentInGameFightMode.CurrentStateId == eInGameStates.RESULT_SCREEN ||
            P1Controller.MyControlScript.IsInShortCinematicAction() == true ||
            P2Controller.MyControlScript.IsInShortCinematicAction() == true ||
            P1Controller.MyControlScript.IsInCinematicBiteAction() == true ||
            P2Controller.MyControlScript.IsInCinematicBiteAction() == true ||
            P1Controller.MyControlScript.IsInProjectileComboAction() == true ||
            P2Controller.MyControlScript.IsInProjectileComboAction() == true ||
            P1Controller.MyControlScript.IsInKnockDownAction() == true ||
            P2Controller.MyControlScript.IsInKnockDownAction() == true ||
            Time.timeScale <= 0
            )
        {
            return false;
        }

        return true;
    }
    #endregion
}

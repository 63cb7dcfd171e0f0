/*
 * Base MonoBehaviour for a fighter character, built on the Custom.UFE engine types. It holds
 * references to the level, input, control, physics, move-set, health, gauge, boost, effects and
 * audio parts. Each frame it advances the active boosts and class passives, and it runs a watchdog
 * that forces a character reset when the body mesh stays off-screen. Engine events reach virtual
 * hooks and optional callback delegates that subclasses fill in. The call order matters: Start
 * caches the health and gauge managers, MyInitializationDone needs the control script already
 * assigned, and the watchdog stays idle until SetVisible has cached the body renderer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Custom.UFE;

[System.Serializable]
public class CharacterController : MonoBehaviour
{
    public enum eSpecialMoves                                    { NONE, SP1, SP2, SP3}
    /// <summary>
    /// Callback signatures raised from MyVirtualInputPressed, MyMoveStarted and MyReactionStarted,
    /// so outside code can listen without subclassing.
    /// </summary>
    public delegate void                    InputCallback       (Custom.UFE.ButtonPress _buttonPressed);
    public delegate void                    MoveCallback        (Custom.UFE.MoveInfo _moveDone);
    public delegate void                    ReactionCallback    (Custom.UFE.BasicMoveInfo _basicMove);
    
    // Cahracter type
    protected Custom.UFE.Player             m_ePlayerType;
    
    //Asset Maker
    protected ZombieAssetMaker              m_MyAssetMaker;
    protected AbstractZombieConfig          m_ZombieConfig;
     public ZombieAssetMaker MyAssetMaker
        {get{return m_MyAssetMaker;}set{m_MyAssetMaker = value;}}

    public AbstractZombieConfig MyZombieConfig
        {get{return m_ZombieConfig;}set{m_ZombieConfig = value;}}

     public Custom.UFE.Player MyPlayerType
        {get{return m_ePlayerType;}set{m_ePlayerType = value;}}

    // Level Controller reference
    protected LevelController                       m_LevelController;
    public LevelController LvlController
        {get{return m_LevelController ;}set{m_LevelController = value;}}
    /// <summary>
    /// Auto-property with no backing field; nothing in this class reads or writes it.
    /// </summary>
    public Brain Brain {get;set;}
        
        

    // Input Controller (Both Manual as well as Auto (AI))
    protected Custom.UFE.AbstractInputController    m_MyInputController;
    public Custom.UFE.AbstractInputController MyInputController
        {get{return m_MyInputController;}set{m_MyInputController = value;}}

    // Control Scripts
    protected Custom.UFE.ControlsScript             m_MyControlScript;
    public Custom.UFE.ControlsScript MyControlScript
        {get{return m_MyControlScript;}set{m_MyControlScript = value;}}

    protected Custom.UFE.PhysicsScript              m_MyPhysicsScript;
    public Custom.UFE.PhysicsScript MyPhysicsScript
        {get{return m_MyPhysicsScript;}set{m_MyPhysicsScript = value;}}

    protected Custom.UFE.MoveSetScript              m_MyMoveSetScript;
    public Custom.UFE.MoveSetScript MyMoveSetScript
        {get{return m_MyMoveSetScript;}set{m_MyMoveSetScript = value;}}

    // State Monitor
    protected CharacterStateMonitor                 m_stateMonitor;
    public  CharacterStateMonitor MyStateMonitor
        {get{return m_stateMonitor;}set{m_stateMonitor = value;}}

    protected HealthManager m_healthManager;

    protected GaugeManager m_gaugeManager;
    // Observer
    protected Observer                              m_observer;
    public Observer MyObserver
        {get{return m_observer;}set{m_observer = value;}}

    // BoostManager
    protected BoostManager                          m_BoostMgr;
    public BoostManager MyBoostMgr
        {get{return m_BoostMgr;}set{m_BoostMgr = value;}}

    // VFX Handler
    protected VFXHandler                            m_vfxhandler;
    public VFXHandler MyVFXHandler
        {get{return m_vfxhandler;}set{m_vfxhandler = value;}}

    // SFX Controller (Game Audio)
    protected AudioSFXControllerInGame             m_sfxController;
    public AudioSFXControllerInGame MySFXController
        {get{return m_sfxController;}set{m_sfxController = value;}}

    /// <summary>
    /// Read-only, filled in Start from a HealthManager on the same GameObject, and null if that
    /// component is missing.
    /// </summary>
    public HealthManager HealthMgr
        {get{return m_healthManager;}}

    /// <summary>
    /// Read-only, filled in Start the same way as HealthMgr, and null without a GaugeManager
    /// component.
    /// </summary>
    public GaugeManager GaugeMgr
        { get { return m_gaugeManager; } }
        
    // set when the time over and player has win... set from the win rules of the time over
    protected bool m_bTimerWin;
    public bool IsTimerWin{get{return m_bTimerWin;}set{m_bTimerWin = value;}} 

    protected AnimEventsReceiver m_AnimEventReceiver;
    public AnimEventsReceiver MyAnimEventReceiver
    {get{return m_AnimEventReceiver;}}

    protected UfeMeshController m_UFEMeshController;
    public  UfeMeshController MyUFEMeshController
        { get { return m_UFEMeshController; }set { m_UFEMeshController = value; } }

    //For Force Time UP
    private float m_frequency = 0.3f;
    private float m_frequencyTimer = 0f;
    private float m_monitorRange = 5f;
    private float m_monitorTimer = 0f;
    private bool m_isMonitor = false;
    private bool m_isAlarm = false;
    /// <summary>
    /// Body renderer cached by SetVisible; while it is null, MyUpdate does nothing.
    /// </summary>
    private SkinnedMeshRenderer m_meshRenderer;

    /// <summary>
    /// Clears the timer-win flag, caches the two managers through their protected setters, and puts
    /// the watchdog into its idle state.
    /// </summary>
    protected virtual void Start()
    {
        m_bTimerWin = false;

        SetHealthManager(GetComponent<HealthManager>());
        SetGaugeManager(GetComponent<GaugeManager>());
        Reset();
    }

    /// <summary>
    /// MyBoostMgr, MyZombieConfig and its MyZombie are used here without null checks, so they must
    /// be assigned before the first frame. Boosts and passives are advanced before the watchdog
    /// runs.
    /// </summary>
    protected virtual void Update()
    {
        // ***********************************
        //handle the timed special states FIRST!

        // update the current boost
        if(MyBoostMgr.CurrentNormalBoost != null)
            MyBoostMgr.CurrentNormalBoost.Update();

        // update the current boost
        if(MyBoostMgr.CurrentSPBoost != null)
            MyBoostMgr.CurrentSPBoost.Update();

        // update the active class passives
        if(MyZombieConfig.MyZombie.ActivePassiveLists != null)
        {
            // Count is read on every pass, so the loop covers the list as it stands at each step.
            for(int p = 0;p < MyZombieConfig.MyZombie.ActivePassiveLists.Count;p++)
            {
                MyZombieConfig.MyZombie.ActivePassiveLists[p].Update();
            }
        }
        //****************************

        //For Force Time UP
        MyUpdate();
    }


    protected virtual void FixedUpdate()
    {
    }

    /// <summary>
    /// Unity runs LateUpdate after every script's Update in the frame, so the monitor sees the
    /// state that frame ended with.
    /// </summary>
    protected virtual void LateUpdate()
    {
        // *******************************
        // update the state monitor.  Do NOT put in another method.  MUST BE IN LATE UPDATE!!
        if(m_stateMonitor != null)
            m_stateMonitor.LateUpdate();
        // *******************************
    }

    protected virtual void OnDestroy()
    {
    }

    /// <summary>
    /// The state monitor is built from m_MyControlScript, and the anim receiver is added to its
    /// character, so the control script must be set before this call. The level controller is told
    /// last, once every helper exists.
    /// </summary>
    public virtual void MyInitializationDone()
    {
        //-------------------------------------
        // initialize the state monitor
        m_stateMonitor = new CharacterStateMonitor(m_MyControlScript);

        // create the observer
        m_observer = new Observer(this);
        
        // my vfx handler (ok if null)
        MyVFXHandler = gameObject.GetComponentInChildren<VFXHandler>();
        // Init only runs when a VFXHandler is found in the children.
        if(null != MyVFXHandler)
            MyVFXHandler.Init(MyControlScript);
        
        // my sfx controller
        MySFXController = gameObject.GetComponent<AudioSFXControllerInGame>();
        // Init only runs when an AudioSFXControllerInGame sits on this GameObject.
        if(null != MySFXController)
            MySFXController.Init(this);
        //---------------------------------------
        
        m_AnimEventReceiver = m_MyControlScript.character.AddComponent<AnimEventsReceiver>();
        m_AnimEventReceiver.MyCharController = this;

        // This comes last so the level controller only hears about the character once its helpers
        // are wired.
        LvlController.IsDoneLoadingCharacters();
    }

    /// <summary>
    /// Turns the opponent's control script back on and activates its character object, through
    /// opControlsScript.
    /// </summary>
    public virtual void MyIntroFinish()
    {
        m_MyControlScript.opControlsScript.enabled = true; 
        m_MyControlScript.opControlsScript.character.SetActive(true);
    }
    /// <summary>
    /// Does what MyIntroFinish does, and also hides the character-specific meshes of both players
    /// through the level controller.
    /// </summary>
    public virtual void MyIntroSkipped()
    {
        m_MyControlScript.opControlsScript.enabled = true; 
        m_MyControlScript.opControlsScript.character.SetActive(true);

        LvlController.P1Controller.MyUFEMeshController.EnableDisableCharSpecificMeshes(false);
        LvlController.P2Controller.MyUFEMeshController.EnableDisableCharSpecificMeshes(false);
    }

    public virtual void ILose()
    {
    }
    public virtual void IWin()
    {
    }
    /// <summary>
    /// The state check keeps the result screen from being entered a second time when it is already
    /// showing.
    /// </summary>
    public virtual void MyWinFinish()
    {
        // End Game is NOT started yet so start it now AFTER the win is finished
        if(LvlController.CurrentInGameFightMode.CurrentStateId != eInGameStates.RESULT_SCREEN)
            LvlController.CurrentInGameFightMode.SetStateResultScreen();
    }


    /// <summary>
    /// The timer-end handling is passed on to the health manager; HealthMgr must not be null.
    /// </summary>
    public virtual void GameTimerEnded()
    {
        HealthMgr.GameTimerEnded();
    }

    /// <summary>
    /// Empty hooks, one Start, End and Cancelled set for each of the three special moves;
    /// subclasses override the ones they need.
    /// </summary>
    public virtual void MySpecialMove1Start(){}
    public virtual void MySpecialMove1End(){}
    public virtual void MySpecialMove1Cancelled(){}

    public virtual void MySpecialMove2Start(){}
    public virtual void MySpecialMove2End(){}
    public virtual void MySpecialMove2Cancelled(){}

    public virtual void MySpecialMove3Start(){}
    public virtual void MySpecialMove3End(){}
    public virtual void MySpecialMove3Cancelled(){}

    public virtual void MyProjectileFirstHit(){}

    public virtual void MyRipOffAnimationDone(){}

    public virtual void MySunShineAnimationStart(){}
    public virtual void MySunshineAnimationDone(){}

    public virtual void PlayWinAfterRipOff(){}

    public virtual void MyEndGameKnockDownSequenceDone(){}

    // we've been hit to trigger a vfx
    public virtual void GetHitNormal(){}
    public virtual void GetHitBlocking(){}


    //QTE: Show or hide the next direction
    public virtual void QTE_ShowNextInputDirn(Custom.UFE.InputReferences a_inputRef , float a_disableDur){}
    public virtual void QTE_HideNextInputDirn(){}

    /// <summary>
    /// Looks up the "body" and "head" children of the control script's character and toggles their
    /// SkinnedMeshRenderers. It then does the same for the armor and the weapon. The body renderer
    /// is stored in m_meshRenderer, which also switches on the off-screen watchdog in MyUpdate.
    /// </summary>
    public void SetVisible(bool a_visibleStatus)
    {
        m_meshRenderer = m_MyControlScript.character.transform.FindChild("body").GetComponent<SkinnedMeshRenderer>();
        m_meshRenderer.enabled = a_visibleStatus;
        UnityEngine.Object head = m_MyControlScript.character.transform.FindChild("head").GetComponent<SkinnedMeshRenderer>();
        ((SkinnedMeshRenderer)head).enabled = a_visibleStatus; 
        SetArmorVisible(a_visibleStatus);
        SetWeaponVisible(a_visibleStatus);
    }

	/// <summary>
	/// The armor is looked up beside the character, under its parent, and not under the character
	/// itself. When no "armor" transform exists, nothing happens.
	/// </summary>
	public void SetArmorVisible(bool a_visibleStatus)
        {
        Transform l_armor = m_MyControlScript.character.transform.parent.FindChild("armor");

        if (l_armor != null)
        {
            l_armor.GetComponentInChildren<SkinnedMeshRenderer>().enabled = a_visibleStatus;

            // Utility.FindTransform must find "zombie Head" under the armor, because its
            // childCount is read without a check.
            Transform m_armor_head = Utility.FindTransform(l_armor, "zombie Head");

            // Must be a loop cause |ASSET_NAME| isn't the only character in the 
            // transform with the super class 'zombie'
            Transform m_head = null;
            for (int i = 0; i < m_armor_head.childCount; i++)
            {
                // The match is case-sensitive, and the asset name is lowercased first. With an
                // asset name of "Bob", a child named "bob_armor" is toggled but "Bob_armor" is
                // not. Every child that matches is toggled, not just the first.
                if (m_armor_head.GetChild(i).name.Contains(MyZombieConfig.MyZombie.AssetName.ToLower()) && 
                    m_armor_head.GetChild(i).name.Contains("armor"))
                {
                    m_head = m_armor_head.GetChild(i);
                    m_head.GetComponent<MeshRenderer>().enabled = a_visibleStatus;
                }
            }
        }
	}
	
	/// <summary>
	/// The weapon comes from the first UfeMeshController under the character. Its first
	/// MeshRenderer is toggled, and any ParticleSystem on that renderer's GameObject is started or
	/// stopped to match.
	/// </summary>
	public void SetWeaponVisible(bool a_visibleStatus)
	{
        GameObject gobj = m_MyControlScript.character.transform.GetComponentInChildren<UfeMeshController>().Weapon;

        if (gobj != null)
        {
            Transform m_weapon = gobj.transform;

            if (m_weapon != null)
            {
                var m_weaponMesh = m_weapon.GetComponentInChildren<MeshRenderer>();
                var m_particleSystem = m_weaponMesh.gameObject.GetComponent<ParticleSystem>();
                if (a_visibleStatus)
                {
                    if (m_particleSystem != null)
                        m_particleSystem.Play();
                }
                else
                {
                    // Stop(true) also stops the child particle systems.
                    if (m_particleSystem != null)
                        m_particleSystem.Stop(true);
                }

                m_weaponMesh.enabled = a_visibleStatus;
            }
        }
	}

    public void SetVFXVisible(bool a_visible)
    {
    }

    // ***********************************************************************
    // protected set methods
    protected void SetHealthManager(HealthManager a_value)
    {
        m_healthManager = a_value;
    }

     protected void SetGaugeManager(GaugeManager _value)
    {
        m_gaugeManager = _value;
    }


    /// <summary>
    /// Optional listeners; each one is checked for null before it is invoked.
    /// </summary>
    public InputCallback                CallBackOnInput { get; set;}
    public MoveCallback                 CallBackOnMove {get;set;}
    public ReactionCallback             CallBackOnReaction {get;set;}

    /// <summary>
    /// The input callback sees every press, including buttons with no case below. Only the nine
    /// listed buttons are then routed to their protected hook, so Button6, 7, 11 and 12 reach only
    /// the callback.
    /// </summary>
    public virtual void MyVirtualInputPressed(Custom.UFE.ButtonPress _engineBtnName)
    {
        if (CallBackOnInput != null)
            CallBackOnInput(_engineBtnName);
    
        switch(_engineBtnName)
        {
            case Custom.UFE.ButtonPress.Button1_Tap:
                MyButton1_TapPressed();
                break;
            case Custom.UFE.ButtonPress.Button2_LeftSwipe:
                MyButton2_LeftSwipePressed();
                break;
            case Custom.UFE.ButtonPress.Button3_RightSwipe:
                MyButton3_RightSwipePressed();
                break;
            case Custom.UFE.ButtonPress.Button4_UpSwipe:
                MyButton4_UpSwipePressed();
                break;
            case Custom.UFE.ButtonPress.Button5_DownSwipe:
                MyButton5_DownSwipePressed();
                break;
            case Custom.UFE.ButtonPress.Button8_TwoFingerHold:
                MyButton8_TwoFingerHoldPressed();
                break;
            case Custom.UFE.ButtonPress.Button9_Special1:
                MyButton9_Special1Pressed();
                break;
            case Custom.UFE.ButtonPress.Button10_Special2:
                MyButton10_Special2Pressed();
                break;
            case Custom.UFE.ButtonPress.Button13_Special3:
                MyButton13_Special3Pressed();
                break;
        }
    }

    protected virtual void MyButton1_TapPressed(){}
    protected virtual void MyButton2_LeftSwipePressed(){}
    protected virtual void MyButton3_RightSwipePressed(){}
    protected virtual void MyButton4_UpSwipePressed(){}
    protected virtual void MyButton5_DownSwipePressed(){}
    protected virtual void MyButton8_TwoFingerHoldPressed(){}
    protected virtual void MyButton9_Special1Pressed(){}
    protected virtual void MyButton10_Special2Pressed(){}
    protected virtual void MyButton13_Special3Pressed(){}


    public virtual void MyNewAnimationStarted(Custom.UFE.eAnimationMovesState _AnimState)
    {
    }

    public virtual void MyActionMoveCompleted(Custom.UFE.eAnimationMovesState _AnimState)
    {
    }
    
    /// <summary>
    /// Only raises the move callback; an override must call base to keep listeners informed.
    /// </summary>
    public virtual void MyMoveStarted(Custom.UFE.MoveInfo _newMove)
    {
        if (CallBackOnMove != null)
            CallBackOnMove(_newMove);
    }
    
    /// <summary>
    /// Only raises the reaction callback, for reactions described by a BasicMoveInfo; overrides
    /// should call base as well.
    /// </summary>
    public virtual void MyReactionStarted(Custom.UFE.BasicMoveInfo _basicMove)
    {
        if (CallBackOnReaction != null)
            CallBackOnReaction(_basicMove);
    }
    
    /// <summary>
    /// The four IsThis methods sort a move by its m_eAnimationMovesState. Each group includes the
    /// _weapon variants. A state outside all four groups makes every one of them return false.
    /// </summary>
    public bool IsThisBasicAttack(Custom.UFE.MoveInfo _move)
    {
        var l_retVal = false;

        switch (_move.m_eAnimationMovesState) 
        { 
            case Custom.UFE.eAnimationMovesState.basicAttack_1:
            case Custom.UFE.eAnimationMovesState.basicAttack_2:
            case Custom.UFE.eAnimationMovesState.basicAttack_3:
            case Custom.UFE.eAnimationMovesState.basicAttack_4:
            case Custom.UFE.eAnimationMovesState.basicAttack_5:
            case Custom.UFE.eAnimationMovesState.basicAttack_6:
            case Custom.UFE.eAnimationMovesState.basicAttack_1_weapon:
            case Custom.UFE.eAnimationMovesState.basicAttack_2_weapon:
            case Custom.UFE.eAnimationMovesState.basicAttack_3_weapon:
            case Custom.UFE.eAnimationMovesState.basicAttack_4_weapon:
            case Custom.UFE.eAnimationMovesState.basicAttack_5_weapon:
            case Custom.UFE.eAnimationMovesState.basicAttack_6_weapon:
                l_retVal = true;
                break;
            default:
                l_retVal = false;
            break;
        }
        
        return l_retVal;

    }

    /// <summary>
    /// Combo attacks 1 to 4 and 9, plain or weapon, count as medium.
    /// </summary>
    public bool IsThisMediumAttack(Custom.UFE.MoveInfo _move)
    {
        var l_retVal = false;

        switch (_move.m_eAnimationMovesState) 
        {
            case Custom.UFE.eAnimationMovesState.comboAttack_1:
            case Custom.UFE.eAnimationMovesState.comboAttack_2:
            case Custom.UFE.eAnimationMovesState.comboAttack_3:
            case Custom.UFE.eAnimationMovesState.comboAttack_4:
            case Custom.UFE.eAnimationMovesState.comboAttack_1_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_2_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_3_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_4_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_9:
            case Custom.UFE.eAnimationMovesState.comboAttack_9_weapon:
            l_retVal = true;
            break;
            default:
                l_retVal = false;
            break;   
        }
        return l_retVal;
    }

    /// <summary>
    /// Combo attacks 5 to 8 (cinematic, projectile, bite and knock-down) count as heavy.
    /// </summary>
    public bool IsThisHeavyAttack(Custom.UFE.MoveInfo _move)
    {
        var l_retVal = false;

        switch (_move.m_eAnimationMovesState) 
        {
            case Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic:
            case Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile:
            case Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite:
            case Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown:
            case Custom.UFE.eAnimationMovesState.comboAttack_5_ShortCinematic_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_6_Projectile_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_7_CinematicBite_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_8_KnockDown_weapon:
            l_retVal = true;
            break;
            default:
                l_retVal = false;
            break;   
        }
        return l_retVal;
    
    }

    /// <summary>
    /// Combo attacks 10 to 14, plain or weapon, count as class secret attacks.
    /// </summary>
    public bool IsThisClassSecretAttack(Custom.UFE.MoveInfo _move)
    {
        var l_retVal = false;

        switch (_move.m_eAnimationMovesState) 
        {
            case Custom.UFE.eAnimationMovesState.comboAttack_10:
            case Custom.UFE.eAnimationMovesState.comboAttack_11:
            case Custom.UFE.eAnimationMovesState.comboAttack_12:
            case Custom.UFE.eAnimationMovesState.comboAttack_13:
            case Custom.UFE.eAnimationMovesState.comboAttack_14:
            case Custom.UFE.eAnimationMovesState.comboAttack_10_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_11_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_12_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_13_weapon:
            case Custom.UFE.eAnimationMovesState.comboAttack_14_weapon:
            l_retVal = true;
            break;
            default:
                l_retVal = false;
            break;   
        }
        return l_retVal;
    }

    /// <summary>
    /// Returns the watchdog to idle: both timers go to zero and both flags are cleared.
    /// </summary>
    private void Reset()
    {
        m_frequencyTimer = 0f;
        m_monitorTimer = 0f;
        m_isMonitor = false;
        m_isAlarm = false;
    }

    /// <summary>
    /// Every frame adds to the sample timer, and to the monitor timer while monitoring is on. When
    /// a sample finds the body off-screen, monitoring starts; when it finds the body visible,
    /// everything resets. For example, if the body vanishes at t=0, monitoring starts near 0.3 s
    /// and the alarm fires at the first sample past 5 s of monitoring, around 5.4 s.
    /// </summary>
    private void MyUpdate()
    {
        if (m_meshRenderer == null) { return; }
        m_frequencyTimer += Time.deltaTime;
        if (m_isMonitor) { m_monitorTimer += Time.deltaTime; }
	
		if (m_frequencyTimer > m_frequency)
        {
            m_frequencyTimer = 0f;

            // Unity's Renderer.isVisible is true when any camera renders this mesh.
            if (!m_meshRenderer.isVisible)
            {
                m_isMonitor = true;

                if (m_monitorTimer > m_monitorRange)
                {
                    m_isAlarm = true;
                }
            }
            else
            {
                Reset();
            }
        }

        // Once the alarm is raised, the level controller resets the characters and the watchdog
        // starts over.
        if (m_isAlarm)
        {
            LvlController.ForceResetCharacters();
            Reset();
        }
    }
    
    /// <summary>
    /// Filled by SetCharTextureList and emptied by UnloadAllTextures.
    /// </summary>
    protected List<Texture> m_CharTextureList;
    /// <summary>
    /// Walks every SkinnedMeshRenderer under this object, and each of its materials, reading six
    /// shader texture slots. The locals sit outside the loops, so they keep the last texture found.
    /// The Contains checks still keep each distinct texture once, in the order it was first seen. A
    /// new list is made on every call.
    /// </summary>
    public void SetCharTextureList()
    {
        Texture m_colorTexture = null;
        Texture m_normalTexture =null;
        Texture m_maskTexture = null;
        Texture m_fleshTexture = null;
        Texture m_fleshNormalTexture = null;
        Texture m_cubeMapTexture = null;

        m_CharTextureList = new List<Texture>();
        SkinnedMeshRenderer[] l_smr = GetComponentsInChildren<SkinnedMeshRenderer>();

        for(int i=0;i<l_smr.Length;i++)
        {
            for(int j=0;j<l_smr[i].materials.Length;j++)
            {        
               if(l_smr[i].materials[j].HasProperty("_MainTex"))
                    m_colorTexture = l_smr[i].materials[j].GetTexture("_MainTex");

               if(l_smr[i].materials[j].HasProperty("_NormalMap"))
                    m_normalTexture = l_smr[i].materials[j].GetTexture("_NormalMap");

               if(l_smr[i].materials[j].HasProperty("_MaskTex"))
                    m_maskTexture = l_smr[i].materials[j].GetTexture("_MaskTex");

              if(l_smr[i].materials[j].HasProperty("_FleshTex"))
                    m_fleshTexture = l_smr[i].materials[j].GetTexture("_FleshTex");

               if(l_smr[i].materials[j].HasProperty("_FleshNormalMap"))
                    m_fleshNormalTexture = l_smr[i].materials[j].GetTexture("_FleshNormalMap");

               if(l_smr[i].materials[j].HasProperty("_CubeMap"))
                    m_cubeMapTexture = l_smr[i].materials[j].GetTexture("_CubeMap");


                if(m_colorTexture!=null && !m_CharTextureList.Contains(m_colorTexture))
                    m_CharTextureList.Add(m_colorTexture);

                if(m_normalTexture!=null && !m_CharTextureList.Contains(m_normalTexture))
                    m_CharTextureList.Add(m_normalTexture);

                if(m_maskTexture!=null && !m_CharTextureList.Contains(m_maskTexture))
                    m_CharTextureList.Add(m_maskTexture);

                if(m_fleshTexture!=null && !m_CharTextureList.Contains(m_fleshTexture))
                    m_CharTextureList.Add(m_fleshTexture);

                if(m_fleshNormalTexture!=null && !m_CharTextureList.Contains(m_fleshNormalTexture))
                    m_CharTextureList.Add(m_fleshNormalTexture);

                if(m_cubeMapTexture!=null && !m_CharTextureList.Contains(m_cubeMapTexture))
                    m_CharTextureList.Add(m_cubeMapTexture);
            }
        }
    }
    /// <summary>
    /// Drops the references held here, then unloads the blood-splat texture of the camera's
    /// post-processing. SetCharTextureList must run before each call, because the list is left null
    /// at the end.
    /// </summary>
    public void UnloadAllTextures()
    {
        for (int i = 0; i < m_CharTextureList.Count; i++)
        {
            m_CharTextureList[i]=null;
        }

        m_CharTextureList = null;
        m_MyControlScript.m_GameCamPostProcessing.UnLoadBloodSpatTexture();
    }
}

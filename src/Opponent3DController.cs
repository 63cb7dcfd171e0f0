/*
 * Shows the opponent zombie on a 3D menu and plays its occasional taunt idle. LoadZombie finds the
 * character's entry in m_playerInfo by key, builds the model under m_opponentRoot only when the
 * config changes, and then places the root. An unarmed zombie counts down a random delay in
 * Update. When the delay ends it plays the second idle and its taunt sound. After that clip's
 * length it restarts the delay and hands HasToken to the linked Player3DController, so the two
 * controllers take turns to taunt. The Unload paths destroy the model and stop the countdown.
 */
using UnityEngine;

public class Opponent3DController : MonoBehaviour
{
    [SerializeField]
    private Player3DController m_opponent3dController;

    [SerializeField]
    private GameObject m_opponentRoot;
    
    [SerializeField]
    private RuntimeAnimatorController m_mecanimController;
    [SerializeField]
    private GameObject m_ui3DRoot;

    /// <summary>
    /// Points to the selected m_playerInfo entry's clip array, not to a copy. Index 0 and index 1
    /// are passed to the animator, and index 1 also serves as the second idle clip.
    /// </summary>
    AnimationClip[] m_clips;
    
    [SerializeField]
    private UI3DCharInfo[] m_playerInfo;

    [SerializeField]
    private float m_randomValueRangeForSecondIdleFrom;
    [SerializeField]
    private float m_randomValueRangeForSecondIdleTo;
    /// <summary>
    /// A negative value means the idle countdown is switched off.
    /// </summary>
    [SerializeField]
    private float m_showRandomIdleAfter;

    public AudioPlaylistController m_audioController;

    private GameObject m_oppZombie;

    private int m_currentSelectedZombieIndex;

    private OpponentZombieConfig m_oppConfig;

    private MenuMeshController m_meshController;

    public bool HasToken { get; set; }

    public bool SetVisible
    {

        set
        {
            m_opponentRoot.SetActive(true);
        }
    }

    void Start()
    {
        // Each controller starts holding the token, so this one may count down until it passes the
        // token on.
        HasToken = true;
    }

    void OnDestroy()
    {
        Unload();

        for (int i = 0; i < m_playerInfo.Length; i++)
        {
            if (m_playerInfo[i] != null)
            {
                m_playerInfo[i].DeleteAllAnimationsOnDestroy();
            }

            m_playerInfo[i] = null;
        }

        if (m_clips != null)
        {
            // Nulling these entries also clears the shared m_charClips array that m_clips points
            // to.
            for (int i = 0; i < m_clips.Length; i++)
            {
                if (m_clips[i] != null)
                {
                    m_clips[i] = null;
                }
            }
        }
    }

    #region zombie load
    // load zombie from config
    public void LoadZombie(OpponentZombieConfig a_config, eUICharLocation a_location)
    {
        Reset();

        m_currentSelectedZombieIndex = GetCharacterIndex(a_config.MyZombie.Key);
        // Out-of-range locations are skipped, and then nothing is loaded or positioned.
        if ((int)a_location < m_playerInfo[m_currentSelectedZombieIndex].m_charPosOrientation.Length)
        {
            LoadZombie(a_config,
                       m_playerInfo[m_currentSelectedZombieIndex].m_charPosOrientation[(int)a_location].m_rotation,
                       m_playerInfo[m_currentSelectedZombieIndex].m_charPosOrientation[(int)a_location].m_position);
        }
    }

    private void LoadZombie(OpponentZombieConfig a_oppConfig, Vector3 a_rotAngle, Vector3 a_position)
    {
        ZombieFactory zombieFactory = new ZombieFactory();

        // The same config as the one already loaded keeps the current model, and only the position
        // and the idle timer are refreshed.
        if (!IsAlreadyExist(a_oppConfig))
        {
            if (m_oppZombie != null)
                Unload();

            m_oppZombie = LoadZombie(a_oppConfig,
                                     zombieFactory.GetPrefab(a_oppConfig),
                                     m_opponentRoot);
            Utility.SetLayerRecursively(m_oppZombie, 14);

            m_oppConfig = a_oppConfig;
            m_audioController.LoadSoundGroup(a_oppConfig.MyZombie.Key, Custom.UFE.Player.Player2);

        }
        // The transform of the root is set, not the zombie's own transform.
        SetZombieOnScreen(m_opponentRoot, a_rotAngle, a_position);

        SetSecondIdle();
    }

    private int GetCharacterIndex(string a_key)
    {
        for (int i = 0; i < m_playerInfo.Length; i++)
        {
            if (m_playerInfo[i].m_zombieKey == a_key)
            {
                return i;
            }
        }

        // An unknown key falls back to entry 0.
        return 0;
    }

    public Vector3 GetCharacterPosition(AbstractZombieConfig a_config)
    {
        int index = GetCharacterIndex(a_config.MyZombie.Key);

        // Always reads orientation entry 0, whatever location the zombie was loaded at.
        return m_playerInfo[index].m_charPosOrientation[0].m_position;
    }

    private void Reset()
    {
        m_currentSelectedZombieIndex = 0;
    }

    private bool IsAlreadyExist(OpponentZombieConfig a_currentZombieConfig)
    {
        if ((m_oppConfig == a_currentZombieConfig))
        {
            return true;
        }

        return false;
    }

    private GameObject LoadZombie(AbstractZombieConfig a_config, GameObject a_zombie, GameObject a_parent)
    {
        GameObject newZombie = NGUITools.AddChild(a_parent, a_zombie);
        m_currentSelectedZombieIndex = GetCharacterIndex(a_config.MyZombie.Key);
        // The entry needs at least two clips, because index 1 is read here and when the second
        // idle plays.
        m_clips = m_playerInfo[m_currentSelectedZombieIndex].m_charClips;

        m_meshController = newZombie.AddComponent<MenuMeshController>();
        m_meshController.InitializeAnimator(a_config, m_clips[0], m_clips[1], m_clips[1], m_mecanimController);
        ABUtility.ApplyShadersToMaterials();
        return newZombie;
    }

    private void SetZombieOnScreen(GameObject a_zombie, Vector3 a_angle, Vector3 a_position)
    {
        a_zombie.transform.localEulerAngles = a_angle;
        a_zombie.transform.localPosition = a_position;
    }
    #endregion

    private void Unload()
    {
        // Destroy takes effect later in the frame, so childCount stays stable while this loop
        // runs.
        for (int i = 0; i < m_opponentRoot.transform.childCount; i++)
        {
            GameObject childObject = m_opponentRoot.transform.GetChild(i).gameObject;
            Destroy(childObject);
        }

        m_oppZombie = null;
    }

    private void SetSecondIdle()
    {
        // Armed zombies get -1, which keeps Update from ever starting the taunt idle.
        if (m_oppConfig.MyWeapon == null)
        {
            SetRandomValue();
        }
        else
            m_showRandomIdleAfter = -1.0f;
    }


    private void Update()
    {
        if (m_showRandomIdleAfter < 0.0f )
            return;

        if(!HasToken)
            return;
        
        // Uses unscaled time, so the countdown still runs when timeScale is 0. Once the value
        // drops below zero, Update stops counting until SetRandomValue refills it.
        m_showRandomIdleAfter -= Time.unscaledDeltaTime;
        if (m_showRandomIdleAfter <= 0.0f)
        {
            PlaySecondIdle();
        }
    }

    private void SetRandomValue()
    {
        m_showRandomIdleAfter = Random.Range(m_randomValueRangeForSecondIdleFrom, m_randomValueRangeForSecondIdleTo);
    }

    private void PlaySecondIdle()
    {
        m_meshController.PlaySecondIdle();
        m_audioController.PlayTauntSound(m_clips[1].name, m_oppConfig.MyZombie.Key);
        // Both calls run after the clip ends: the first starts a new random delay, and the second
        // passes the token to the other controller.
        Invoke( "SetRandomValue", m_clips[1].length);
        Invoke("OnSecondIdleComplete", m_clips[1].length);
    }

    private void OnSecondIdleComplete()
    {
       HasToken = false;
       m_opponent3dController.HasToken = true;
    }

    void OnDisable()
    {
        m_audioController.StopZombieSound(Custom.UFE.Player.Player2);
    }

    #region Unload

    public void UnloadAll()
    {
        if (m_meshController != null)
        {
            m_meshController.UnloadAll();
        }

        UnloadWeapon();

        UnloadArmor();

        if (m_oppZombie != null)
        {
            Destroy(m_oppZombie);
            m_oppZombie = null;
            m_oppConfig = null;
            // Clearing m_oppConfig makes the next LoadZombie build a new model, even for the same
            // config.
            m_showRandomIdleAfter = -1.0f;
        }
    }

    public void UnloadWeapon()
    {
        if (m_meshController != null)
        {
            m_meshController.UnloadWeapon();
        }
    }

    public void UnloadArmor()
    {
        if (m_meshController != null)
        {
            m_meshController.UnloadArmor();
        }
    }

    #endregion
}

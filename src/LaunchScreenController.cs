/*
 * Shows a series of launch screens in ScreenID order and then starts an additive asynchronous load
 * of the configured scene. Each screen moves through coming (forward tween), on screen (timer or
 * video) and leaving (reverse tween). The tween's finish event drives each change, and the end of
 * leaving calls back into the controller to move on. Taps on the base object make skippable
 * screens leave early. Unless the intro is skipped, Start sorts the screens and registers events
 * before the first screen begins.
 */
using UnityEngine;
using System;

public class LaunchScreenController : MonoBehaviour
{
    #region Member_Variables
    public eScene m_nextScene;
    public bool m_skipIntro;

    #region Serialized_Fields
    [SerializeField]
    public LaunchScreens[] m_launchScreens;
    [SerializeField]
    public GameObject m_baseGO;
    [SerializeField]
    UITexture[] m_texture;
    #endregion

    #region Non_Serialized_Fileds
    int m_currentLaunchScreenIndex = 0;
    #endregion

    #endregion
    #region UnityMethods
    void Start()
    {
        // Stops the device screen from dimming during the sequence.
        UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (m_skipIntro)
        {
            MoveToScene();
            return;
        }
            
        SortLaunchScreens();
        m_currentLaunchScreenIndex = 0;

        RegisterEvents();

        m_launchScreens[m_currentLaunchScreenIndex].InitComingState();
    }

    void Update()
    {
        // Only the current screen receives updates.
        m_launchScreens[m_currentLaunchScreenIndex].Update();
    }

    void OnDestroy()
    {
        DestoryTextuer();
        UnRegisterEvents();
        m_launchScreens = null;
    }

    /// <summary>
    /// Clears each UITexture's main texture and drops the array entries.
    /// </summary>
    private void DestoryTextuer()
    {
        for (int i = 0; i < m_texture.Length; i++)
        {
            if (m_texture[i] != null)
            {
                m_texture[i].mainTexture = null;
                m_texture[i] = null;
            }
        }
    }
    #endregion

    /// <summary>
    /// Reached through each screen's Move callback once its leave tween ends. After the last screen
    /// it loads the scene.
    /// </summary>
    public void MoveToNextScreen()
    {
        if (m_currentLaunchScreenIndex < (m_launchScreens.Length - 1))
        {
            m_currentLaunchScreenIndex++;
            m_launchScreens[m_currentLaunchScreenIndex].InitComingState();
        }
        else
        {
            MoveToScene();
        }
    }

    #region PrivateMethods
    /// <summary>
    /// Exchange sort, ascending by ScreenID. IDs [3,1,2]: i=0 swaps with j=1 to give [1,3,2]; i=1
    /// swaps with j=2 to give [1,2,3].
    /// </summary>
    private void SortLaunchScreens()
    {
        for (int i = 0; i < m_launchScreens.Length; ++i)
        {
            for (int j = i; j < m_launchScreens.Length; ++j)
            {
                if (m_launchScreens[i].ScreenID > m_launchScreens[j].ScreenID)
                {
                    LaunchScreens l_launchScreen = m_launchScreens[i];
                    m_launchScreens[i] = m_launchScreens[j];
                    m_launchScreens[j] = l_launchScreen;
                }
            }
        }
    }

    private void RegisterEvents()
    {        
        // Assigning onClick replaces any earlier handler on the base object.
        UIEventListener.Get(m_baseGO).onClick = ClickedOnScreen;
        for (int i = 0; i < m_launchScreens.Length; ++i)
        {
            m_launchScreens[i].RegisterEvent(this.MoveToNextScreen);
        }
    }

    private void UnRegisterEvents()
    {
        for (int i = 0; i < m_launchScreens.Length; ++i)
        {
            m_launchScreens[i].UnRegisterEvent();
        }
    }
    /// <summary>
    /// A skippable screen starts leaving at once, even while its coming tween is still playing.
    /// </summary>
    public void ClickedOnScreen(GameObject obj)
    {
        if (m_launchScreens[m_currentLaunchScreenIndex].IsSkippable)
        {            
            m_launchScreens[m_currentLaunchScreenIndex].InitLeavingState();
        }
    }

    public void MoveToScene()
    {
        // The load is additive, so this scene stays loaded.
        Application.LoadLevelAdditiveAsync(SceneIdentifier.GetSceneString(m_nextScene));
    }
    #endregion
}

#region LaunchScreesClass
/// <summary>
/// Inspector-configured data and state for one launch screen.
/// </summary>
[Serializable]
public class LaunchScreens
{
    #region Serialized_Fields
    [SerializeField]
    private int m_screenID;
    [SerializeField]
    private GameObject m_baseGameObject;
    [SerializeField]
    private UIPlayTween m_tweenAnim;
    [SerializeField]
    private bool m_isVideo;
    [SerializeField]
    private string m_videoName;
    [SerializeField]
    private float m_timeInSec;
    [SerializeField]
    private bool m_isSkipable;
    #endregion

    #region Non_Serilaized_Fields
    [NonSerialized]
    private DateTime m_startTime;
    [NonSerialized]
    private eUIAnimStates m_currentAnimState;
    [NonSerialized]
    public MyDelegates.DelegateVoid Move;
    #endregion
    #region Properties
    public int ScreenID
    {
        get { return m_screenID; }
    }

    public bool Video
    {
        get { return m_isVideo; }
    }

    public bool IsSkippable
    {
        get { return m_isSkipable; }
    }
    public UIPlayTween TweenAnim
    {
        get { return m_tweenAnim; }
    }
    #endregion

    #region Destructor
    ~LaunchScreens()
    { }
    #endregion
    #region PublicMethods
    public void InitComingState()
    {
        SetActive(true);
        // Makes the tween disable its target after it plays in reverse, which hides the screen
        // when leaving.
        m_tweenAnim.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
        m_tweenAnim.Play(true);
        m_currentAnimState = eUIAnimStates.COMING;
    }

    public void InitLeavingState()
    {
        EventDelegate.Add(m_tweenAnim.onFinished, OnAnimationEnd);
        m_currentAnimState = eUIAnimStates.LEAVING;
        m_tweenAnim.enabled = true;        
        m_tweenAnim.Play(false);
    }

    public void SetActive(bool a_isToShow)
    {
        m_baseGameObject.SetActive(a_isToShow);
    }

    /// <summary>
    /// A non-video screen leaves once m_timeInSec has passed: with 3, it leaves on the first update
    /// 3 or more seconds after appearing. A video screen starts leaving on its first on-screen
    /// update.
    /// </summary>
    public void Update()
    {
        if (m_currentAnimState == eUIAnimStates.ONSCREEN)
        {
            if (!m_isVideo)
            {
                TimeSpan l_diff = DateTime.Now - m_startTime;

                double l_remainingTime = m_timeInSec - l_diff.TotalSeconds;
                if (l_remainingTime <= 0)
                {
                    InitLeavingState();
                }
            }
            else
            {
                InitLeavingState();
            }
        }
    }

    /// <summary>
    /// A finished forward tween starts the on-screen phase and any video. A finished reverse tween
    /// first advances the controller through Move and then hides this screen.
    /// </summary>
    public void OnAnimationEnd()
    {
        if (m_currentAnimState == eUIAnimStates.COMING)
        {
            m_startTime = DateTime.Now;
            m_currentAnimState = eUIAnimStates.ONSCREEN;
            if (m_isVideo)
            {
                PlayVideo();
            }
        }
        else if (m_currentAnimState == eUIAnimStates.LEAVING)
        {
            if (Move != null)
            {
                Move();
            }
            m_baseGameObject.SetActive(false);        
        }
    }

    /// <summary>
    /// Skippable videos play with hidden controls; other videos use the helper's default mode.
    /// </summary>
    public void PlayVideo()
    {
        if (!m_isSkipable)
            Utility.OnVideoPreview(m_videoName);
        else
            Utility.OnVideoPreview(m_videoName, FullScreenMovieControlMode.Hidden);
    }

    /// <summary>
    /// Replaces any earlier callback and subscribes to the tween's finish event.
    /// </summary>
    public void RegisterEvent(MyDelegates.DelegateVoid a_callbackMethod)
    {
        Move = a_callbackMethod;
        EventDelegate.Add(m_tweenAnim.onFinished, OnAnimationEnd);
    }

    public void UnRegisterEvent()
    {
        EventDelegate.Remove(m_tweenAnim.onFinished, OnAnimationEnd);
    }
    #endregion
}
#endregion

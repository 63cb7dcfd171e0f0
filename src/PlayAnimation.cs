/*
 * Plays an entry animation over the children of one or more grid objects and keeps a scroll view
 * locked while it runs. OnInitialised turns on each child and adds its tweener to a shared
 * TweenAnimation. It then places the child by its index and calls PlayReset, which sets play mode,
 * durations and easing and schedules play after m_PlayStartTime seconds. Update turns the scroll
 * view back on once the TweenAnimation reports finished. After the first play, each later OnEnable
 * puts the panel and scroll back to the clip offset captured in Start.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{


    #region SERIALIZABLE PROPERTIES
    [SerializeField]
    private UIPanel m_panel;

    [SerializeField]
    private UIScrollView m_scroll;

    [SerializeField]
    private GameObject[] m_GridObj;

    [SerializeField]
    private UITweener.Method m_tweenMethod;

    [SerializeField]
    private bool m_IsPlayAllAnimation = false;

    [SerializeField]
    private float m_animationTime = 0.5f;

    [SerializeField]
    private bool m_ISanimationPlay = true;

    [SerializeField]
    public float m_PlayStartTime = 0.01f;
    #endregion

    #region CLASS VARIABLES

    [HideInInspector]
    public TweenAnimation m_Animation = new TweenAnimation();
    /// <summary>
    /// Stays false until play has run once, so OnEnable leaves the panel alone on the first enable.
    /// </summary>
    bool m_IsNotFirstTime = false;
	/// <summary>
	/// Clip offset of the scroll view's panel captured in Start; resetPanel writes it back.
	/// </summary>
	Vector2 offset;
    #endregion

    #region CLASS PROPERTIES

    public bool IsNotFirstTime
    {
        get { return m_IsNotFirstTime; }
    }

    #endregion

    #region UNITY METHODS

    void Start()
    {
		offset = m_scroll.panel.clipOffset;
		m_IsNotFirstTime = false;
    }
	
	void resetPanel()
	{
		if(m_panel != null)
		{
			// Moving the panel to zero and restoring the captured clip offset returns the list to
			// its starting scroll position.
			m_panel.gameObject.transform.localPosition = Vector3.zero;
			if(m_scroll != null)
			{
				m_scroll.panel.clipOffset = offset;
				m_scroll.ResetPosition();
			}
			
			m_panel.Refresh();
		}
	}

    void OnEnable()
    {
		if(m_IsNotFirstTime)
		{
			resetPanel();
		}
    }

    void OnDisable()
    {
        if (m_Animation != null)
        {
            m_Animation.RemoveEvent();
        }
        
    }

    #endregion


    #region CLASS METHODS
    public void Remove()
    {
        if (m_Animation != null)
        {
            m_Animation.RemoveEvent();
        }
    }


    void Update()
    {
        // OnInitialised turned the scroll view off, and only this check turns it back on, once
        // every collected tween has finished.
        if (m_Animation.ISAnimationFinished  && m_scroll != null && !m_scroll.enabled)
        {
            m_scroll.enabled = true;
        }
    }

    /// <summary>
    /// Raises the initialised event.
    /// </summary>
    public void OnInitialised()
    {
        if (m_scroll != null)
            m_scroll.enabled = false; 

        foreach (GameObject objG in m_GridObj)
        {
            for (int ch = 0; ch < objG.transform.childCount; ch++)
            {
                GameObject obj = objG.transform.GetChild(ch).gameObject;
                AnimationType anyT = obj.GetComponent<AnimationType>();
                obj.SetActive(true);
                // The shared list is emptied only by RemoveEvent, which Remove and OnDisable call.
                m_Animation.m_tweener.Add(anyT.m_Tweener);
                anyT.SetTweenPosition(ch, true);
            }
        }
        PlayReset();
            
    }

    /// <summary>
    /// Uses the same loop as OnInitialised, but passes false to SetTweenPosition, leaves the scroll
    /// view enabled and does not start playback.
    /// </summary>
    public void ReInitialisedWithNoAnimation()
    {
        foreach (GameObject objG in m_GridObj)
        {
            for (int ch = 0; ch < objG.transform.childCount; ch++)
            {
                GameObject obj = objG.transform.GetChild(ch).gameObject;
                AnimationType anyT = obj.GetComponent<AnimationType>();
                obj.SetActive(true);
                m_Animation.m_tweener.Add(anyT.m_Tweener);
                anyT.SetTweenPosition(ch,false);
            }
        }
    }

    void PlayReset()
    {
        m_Animation.m_IsPlayAll = m_IsPlayAllAnimation;
        m_Animation.Reset();
        // Durations are set after Reset because Reset can add more tweeners from
        // m_tweenGameobject.
        playAnimationTime();
        // Must come after Reset, because Reset writes TweenAnimation's own serialized method into
        // every tweener and would overwrite this one.
        m_Animation.SetMethod(m_tweenMethod);
        // Invoke finds play by its name string, so renaming play stops the delayed start without
        // any compile error.
        this.Invoke("play",m_PlayStartTime);
    }

    void playAnimationTime()
    {
        for (int i = 0; i < m_Animation.m_tweener.Count; i++)
        {
            if (m_Animation.m_tweener[i] != null)
            {
                m_Animation.m_tweener[i].duration = m_animationTime;
            }
        }
    }

    void play()
    {
		
        // With m_ISanimationPlay off nothing plays, but the first-time flag is still set, so the
        // next OnEnable resets the panel.
        if (m_ISanimationPlay)
            m_Animation.PlayAnimation(true);
		m_IsNotFirstTime = true;
    }

    #endregion

}

/*
 * Shows a one-finger or two-finger tap hint and reports through IsFinish when the hint has played
 * through. SetState picks the hint object and an animation index (0 for single, 1 for double), and
 * Update polls that index each frame. Once it ends, AnimationFinish plays index 2, sets the
 * direction to NONE so polling stops, and raises IsFinish. OnReset hides both hints and clears
 * IsFinish only for a new or changed direction.
 */
using UnityEngine;

public class FtueTap : MonoBehaviour
{
    [SerializeField]
    private GameObject m_singleTapObj;
    [SerializeField]
    private GameObject m_doubleTapObj;
    [SerializeField]
    private PlayAnimationSet m_Animation;

    /// <summary>
    /// m_currentDirection drives the polling in Update. m_preDirection keeps the last requested
    /// state and is not cleared by AnimationFinish.
    /// </summary>
    private SWIP_ARROW_DIRCTION m_currentDirection;
    private SWIP_ARROW_DIRCTION m_preDirection;
    private bool m_IsFinish;

    private int currentPlayIndex;

    #region Public Properties

    /// <summary>
    /// Gets a value indicating whether this instance is finish.
    /// </summary>
    /// <value><c>true</c> if this instance is finish; otherwise, <c>false</c>.</value>
    public bool IsFinish
    {
        get { return m_IsFinish; }
    }

    #endregion

    #region Unity Methods
    // Use this for initialization
    void Start()
    {
        m_Animation.OnReset();
        // OnReset runs after AnimationFinish, so IsFinish is false until a hint has played to its end.
        AnimationFinish();
        OnReset();
    }

    // Update is called once per frame
    void Update()
    {
        switch (m_currentDirection)
        {
            case SWIP_ARROW_DIRCTION.TAP:
            case SWIP_ARROW_DIRCTION.TAP_2FINGER:
            case SWIP_ARROW_DIRCTION.DOWN_LEFT:
                if (m_Animation.ISAnimationFinish(currentPlayIndex))
                {
                    AnimationFinish();
                }
                break;
            default:
                break;
        }

    }
    #endregion

    #region Private Methods
    #endregion

    #region Public Methodes

    public void OnReset()
    {
        m_singleTapObj.SetActive(false);
        m_doubleTapObj.SetActive(false);
        m_Animation.ISPlayStart = true;
        currentPlayIndex = 0;
        m_singleTapObj.transform.eulerAngles = Vector3.zero;
        m_doubleTapObj.transform.eulerAngles = Vector3.zero;
        // Repeating the same hint keeps a finished flag. After SetState(TAP) finishes, current is
        // NONE and previous is TAP. A second SetState(TAP) sets current to TAP before this check,
        // so previous equals current and IsFinish stays true.
        if (m_preDirection == SWIP_ARROW_DIRCTION.NONE || m_preDirection != m_currentDirection)
        {
            m_IsFinish = false;
        }
    }

    private void AnimationFinish()
    {
        m_Animation.PlayAnimation(2);
        m_currentDirection = SWIP_ARROW_DIRCTION.NONE;
        m_IsFinish = true;
    }

    private void Play()
    {
        gameObject.SetActive(true);
        m_Animation.OnResetAnimationIndex(2); 
        m_Animation.playForward(currentPlayIndex, true);
    }

    /// <summary>
    /// Sets the state.
    /// </summary>
    /// <param name="_state">State.</param>
    public void SetState(SWIP_ARROW_DIRCTION _state)
    {
        m_currentDirection = _state;
        // OnReset must run after the new direction is stored and before m_preDirection is
        // overwritten; otherwise its check would compare the new state with itself.
        OnReset();     
        m_preDirection = _state;
        switch (_state)
        {
            case SWIP_ARROW_DIRCTION.TAP:
                {
                    m_singleTapObj.SetActive(true);
                    m_singleTapObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    currentPlayIndex = 0;
                    Play();
                }
                break;
            case SWIP_ARROW_DIRCTION.TAP_2FINGER:
                {
                    m_doubleTapObj.SetActive(true);
                    m_doubleTapObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    currentPlayIndex = 1;
                    Play();
                }
                break;
            case SWIP_ARROW_DIRCTION.DOWN_LEFT:
                {
                    m_singleTapObj.SetActive(true);
                    m_singleTapObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    currentPlayIndex = 0;
                    // Update starts polling index 0 at once while playback waits one second, so
                    // that index is reset here first. Invoke finds Play by name, so renaming Play
                    // breaks this delay.
                    m_Animation.OnResetAnimationIndex(currentPlayIndex); 
                    Invoke("Play",1.0f);
                }
                break;
            default:
                break;
        }
    }
    #endregion
}

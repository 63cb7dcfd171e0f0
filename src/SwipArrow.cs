/*
 * Drives an on-screen swipe hint, in which a hand and arrow move between configurable points, and
 * also provides a serializable helper that toggles groups of objects. SetState picks a direction,
 * restores the arrow and hand to their default pose, sets the position tween's endpoints and
 * starts a pass through PlayForward. Each frame Update polls whether animation 0 has finished,
 * then ends the hint, repeats it or chains into a LEFT pass. AnimationFinish ends a sequence by
 * setting the direction to NONE, which leaves Update idle until SetState runs again.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivationHandler
{
    public ObjectActivationGrp[] m_myObjects;

    /// <summary>
    /// Applies each group's stored m_enable to its object; a null array does nothing.
    /// </summary>
    public void ExecuteAction()
    {

        if (m_myObjects != null)
        {
            for (var i = 0; i < m_myObjects.Length; i++)
            {
                m_myObjects[i].m_object.SetActive(m_myObjects[i].m_enable);
            }
        }

    }

    //Set the Object State.
    public void OnObjState(bool flage)
    {
        // Overwrites every group's m_enable with flage before applying it, so a later
        // ExecuteAction repeats this state rather than the serialized ones.
        if (m_myObjects != null)
        {
            for (var i = 0; i < m_myObjects.Length; i++)
            {
                m_myObjects[i].m_enable = flage;
                m_myObjects[i].m_object.SetActive(m_myObjects[i].m_enable);
            }
        }
    }
}



[System.Serializable]
public class ObjectActivationGrp
{
    public GameObject m_object;
    /// <summary>
    /// Defaults to true, so a newly added group turns its object on when ExecuteAction runs.
    /// </summary>
    public bool m_enable = true;
}
public class SwipArrow : MonoBehaviour
{
    [SerializeField]
     GameObject m_Obj;
    [SerializeField]
    GameObject m_ArrowObj;
    [SerializeField]
    GameObject m_Hand;

    [SerializeField]
    PlayAnimationSet m_Animation;

    [SerializeField]
    TweenPosition m_pos;
    /// <summary>
    /// Tween endpoints along each axis; with the defaults LEFT moves from (-200,0,0) to (200,0,0),
    /// and RIGHT swaps the two.
    /// </summary>
    [SerializeField]
    int LeftPoint = -200;
    [SerializeField]
    int rightPoint = 200;
    [SerializeField]
    int upPoint = 200;
    [SerializeField]
    int downPoint = -200;

    SWIP_ARROW_DIRCTION m_currentDirection;
    SWIP_ARROW_DIRCTION m_preDirection;
    bool m_isIndex2Call;
    bool m_IsPlayreverseActive;
    bool m_IsFinish;

    /// <summary>
    /// Seconds that RIGTH_LEFT waits after starting animation 2 before replaying as LEFT.
    /// </summary>
    [SerializeField]
    float m_timer = 0.5f;



    bool m_isPLayReverse;
    /// <summary>
    /// Counts PlayForward calls since the last OnReset; the two-pass directions compare it against
    /// 2 to decide whether to repeat or finish.
    /// </summary>
    int m_playIndex;
    int m_totalPlayCount;
    Vector3 m_handInitialPos = new Vector3(20,-63.8f,0);
    int currentPlayIndex;
    float m_timeCheck;
    public ParticleSystem m_tapRing;
    public PlayAnimationSet GetAnimation
    {
        get { return m_Animation; }
    }
    public bool IsFinish
    {
        get { return m_IsFinish; }
    }
    
     /// <summary>
     /// AnimationFinish leaves the hint idle with direction NONE, then m_IsFinish is cleared so
     /// IsFinish does not report a run that never happened.
     /// </summary>
     private void Start()
    {
        
        m_Obj.SetActive(false);
        m_Animation.OnReset();
        AnimationFinish();
        OnReset();
        m_IsFinish = false;

    }
    
     private void Update()
    {
        // Keys are polled before the switch, so a debug key press restarts the sequence in the
        // same frame.
        OnKeyInput();
        switch (m_currentDirection)
        {
            // The single-pass directions end as soon as animation 0 finishes.
            case SWIP_ARROW_DIRCTION.LEFT:
                if (m_Animation.ISAnimationFinish(0))
                {
                    AnimationFinish();
                }
                break;
            case SWIP_ARROW_DIRCTION.RIGHT:
                if (m_Animation.ISAnimationFinish(0))
                {
                    AnimationFinish();
                }
                break;
            case SWIP_ARROW_DIRCTION.UP:
                if (m_Animation.ISAnimationFinish(0))
                {
                    AnimationFinish();
                }
                break;
            // Trace: SetState resets m_playIndex to 0 and PlayForward raises it to 1; the first
            // finish sees 1 < 2 and plays again, raising it to 2; the second finish ends the hint,
            // so the downward swipe is shown twice.
            case SWIP_ARROW_DIRCTION.DOWN_DOWN:
                if (m_Animation.ISAnimationFinish(0))
                {
                    if (m_playIndex < 2)
                    {
                        PlayForward();
                    }
                    else
                    {
                        AnimationFinish();
                    }
                }
                break;
            // After the first right-to-left pass, the first finished frame starts animation 2
            // once, later frames add Time.deltaTime, and once more than m_timer seconds (0.5 by
            // default) have gathered, SetState switches to a LEFT pass that then ends through its
            // own case.
            case SWIP_ARROW_DIRCTION.RIGTH_LEFT:
                if (m_Animation.ISAnimationFinish(0))
                {
                    if (m_playIndex < 2)
                    {
                        if (m_timeCheck > m_timer)
                        {
                            SetState(SWIP_ARROW_DIRCTION.LEFT);
                            m_timeCheck = 0.0f;
                        }
                        else if (!m_isIndex2Call)
                        {
                            m_Animation.PlayAnimation(2);
                            m_isIndex2Call = true;
                        }
                        else
                        {
                            m_timeCheck += Time.deltaTime;
                        }
                    }
                    else
                    {
                        AnimationFinish();
                    }
                }
                break;

            // Chains straight into a LEFT pass with no pause; SetState resets m_playIndex, so that
            // pass ends through the LEFT case.
            case SWIP_ARROW_DIRCTION.DOWN_LEFT:
                if (m_Animation.ISAnimationFinish(0))
                {
                    if (m_playIndex < 2)
                    {
                        
                        SetState(SWIP_ARROW_DIRCTION.LEFT);

                    }
                    else
                    {
                        AnimationFinish();
                    }
                }
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// The pose must be restored because RIGHT, UP and the downward cases rotate the arrow or move
    /// the hand, while LEFT sets neither and relies on these zeroed values.
    /// </summary>
    public void OnReset()
    {
        m_Animation.ISPlayStart = true;
       m_ArrowObj.transform.eulerAngles = Vector3.zero;
       m_Hand.transform.eulerAngles = Vector3.zero;
       m_Hand.transform.localPosition = m_handInitialPos;
        m_isPLayReverse = false;
        m_isIndex2Call = false;
         m_playIndex = 0;

    }



    private void PlayForward()
    {
        base.gameObject.SetActive(true);
       m_playIndex += 1;
        // Animation index 2 is reset here so it can be played again when this pass ends.
        m_Animation.OnResetAnimationIndex(2);
       m_Animation.playForward(1, true);

        if (m_IsPlayreverseActive)
        {
            m_Animation.playForward(0, false);
        }
        else
        {
            m_Animation.playForward(0, true);

        }
       m_IsPlayreverseActive = false;

    }

    private void PlayReverse()
    {
        m_IsPlayreverseActive = true;
        m_isPLayReverse = true;
        m_Animation.playForward(1, true);

       
        m_Animation.playReverse(0);

        if (m_Animation.GetATweenAnim.Length > 3)
        {
            m_Animation.playReverse(3);
        }

    }

    /// <summary>
    /// Animation 2 plays on every finish, whichever direction was running.
    /// </summary>
    private void AnimationFinish()
    {
        m_Animation.PlayAnimation(2);
        m_currentDirection = SWIP_ARROW_DIRCTION.NONE;
        m_IsFinish = true;


    }

    /// <summary>
    /// Calling this mid-sequence starts over, because OnReset clears the pass count and m_timeCheck
    /// is zeroed; the tween endpoints are set in the switch before PlayForward, so the pass starts
    /// from the new positions.
    /// </summary>
    public void SetState(SWIP_ARROW_DIRCTION _state)
    {
        

        m_Obj.SetActive(true);

        m_currentDirection = _state;
        OnReset();

       m_timeCheck = 0.0f;
       m_preDirection = _state;

        // The tap ring is optional and only played when assigned.
        if (null != m_tapRing)
        {
            m_tapRing.Play();
        }

        switch (_state)
        {
            case SWIP_ARROW_DIRCTION.LEFT:
                m_pos.from = new Vector3(LeftPoint, 0, 0);
                m_pos.to = new Vector3(rightPoint, 0, 0);
                PlayForward();
                break;
            case SWIP_ARROW_DIRCTION.RIGHT:
                m_ArrowObj.transform.localRotation = Quaternion.Euler(0, 0, 180);
                m_pos.from = new Vector3(rightPoint, 0, 0);
                m_pos.to = new Vector3(LeftPoint, 0, 0);
                PlayForward();
                break;
            case SWIP_ARROW_DIRCTION.UP:
                // UP and the two downward cases share the same tilted hand pose and offset; only
                // the arrow angle and the tween direction differ.
                m_ArrowObj.transform.eulerAngles = new Vector3(0, 0, 90);
                
                m_Hand.transform.localRotation = Quaternion.Euler(0, 0, 53);
                m_Hand.transform.localPosition = new Vector3(65, -30, 0);

                m_pos.from = new Vector3(0, downPoint, 0);
                m_pos.to = new Vector3(0, upPoint, 0);
                PlayForward();
                break;
            case SWIP_ARROW_DIRCTION.DOWN_DOWN:
                m_ArrowObj.transform.localRotation = Quaternion.Euler(0, 0, -90);
                m_Hand.transform.localRotation = Quaternion.Euler(0, 0, 53);
                m_Hand.transform.localPosition = new Vector3(65, -30, 0);
                m_pos.from = new Vector3(0, upPoint, 0);
                m_pos.to = new Vector3(0, downPoint, 0);
                PlayForward();
                break;

            case SWIP_ARROW_DIRCTION.RIGTH_LEFT:

                m_ArrowObj.transform.localRotation = Quaternion.Euler(0, 0, 180);
                m_pos.from = new Vector3(rightPoint, 0, 0);
                m_pos.to = new Vector3(LeftPoint, 0, 0);
                PlayForward();
                break;

            case SWIP_ARROW_DIRCTION.DOWN_LEFT:
                m_ArrowObj.transform.localRotation = Quaternion.Euler(0, 0, -90);
                m_Hand.transform.localRotation = Quaternion.Euler(0, 0, 53);
                m_Hand.transform.localPosition = new Vector3(65, -30, 0);
                m_pos.from = new Vector3(0, upPoint, 0);
                m_pos.to = new Vector3(0, downPoint, 0);
                PlayForward();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Because of the else-if chain, at most one key is handled per frame, checked in the order D,
    /// L, R, F.
    /// </summary>
    void OnKeyInput()
    {
        if (Input.GetKeyUp(KeyCode.D))
        {
            SetState(SWIP_ARROW_DIRCTION.RIGTH_LEFT);
        }
        else if (Input.GetKeyUp(KeyCode.L))
        {
            SetState(SWIP_ARROW_DIRCTION.LEFT);
        }
        else if (Input.GetKeyUp(KeyCode.R))
        {
            SetState(SWIP_ARROW_DIRCTION.RIGHT);
        }
        else if (Input.GetKeyUp(KeyCode.F))
        {
            SetState(SWIP_ARROW_DIRCTION.DOWN_LEFT);
        }
    }


}

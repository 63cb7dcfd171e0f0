using UnityEngine;

/// <summary>
/// Hint panel with two localized labels, an optional gesture counter and an animation set.
/// </summary>
public class MessageWith2Label : MonoBehaviour
{
    [SerializeField]
    private UILabel m_label1;

    [SerializeField]
    private UILabel m_label2;

    [SerializeField]
    private UILabel m_GestureCountLabel;

    [SerializeField]
    private PlayAnimationSet m_Animation;

    [SerializeField]
    private string m_Message1 = string.Empty;

    [SerializeField]
    private string m_Message2 = string.Empty;
    
    #region Public Properties

    /// <summary>
    /// Gets the get animation.
    /// </summary>
    /// <value>The get animation.</value>
    public PlayAnimationSet GetAnimation
    {
        get { return m_Animation; }
    }

    /// <summary>
    /// Gets the set message label1.
    /// </summary>
    /// <value>The set message label1.</value>
    public string SetMessageLabel1
    {
        set
        {
            m_label1.text = value;
        }
    }

    /// <summary>
    /// Gets the set message label2.
    /// </summary>
    /// <value>The set message label2.</value>
    public string SetMessageLabel2
    {
        set
        {
            m_label2.text = value;
        }
    }

    /// <summary>
    /// Gets the set gesture count.
    /// </summary>
    /// <value>The set gesture count.</value>
    public string SetGestureCount
    {
        set
        {
            // The gesture counter label is optional; without it the value is dropped.
            if (m_GestureCountLabel != null)
            {
                m_GestureCountLabel.text = value;
            }
        }
    }
    #endregion

    #region Unity Methods
    // Use this for initialization
    void Start()
    {
        // m_Message1 and m_Message2 are localization keys. Text set through the properties before
        // Start is overwritten here.
        m_label1.text = I2.Loc.ScriptLocalization.Get(m_Message1);
        m_label2.text = I2.Loc.ScriptLocalization.Get(m_Message2);
        if (m_GestureCountLabel != null)
        {
            m_GestureCountLabel.text = string.Empty;
        }
        OnReset();
    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

    #region Public Methods

    public void OnReset()
    {
        m_Animation.OnReset();
    }

    /// <summary>
    /// Plaies the animation.
    /// </summary>
    public void PlayAnimation()
    {
        m_Animation.ISPlayStart = true;
    }

    public void PlayTick()
    {
        m_Animation.playForward(2,true);
    }
    public void PlayGesture()
    {
        // Clips 3 and 4 start together, but GestureFinish watches only clip 3.
        m_Animation.playForward(3, true);
        m_Animation.playForward(4, true);
    }

    /// <summary>
    /// Determines if gesture finish.
    /// </summary>
    /// <returns><c>true</c> if gesture finish; otherwise, <c>false</c>.</returns>
    public bool GestureFinish
    {
        get { return m_Animation.ISAnimationFinish(3); }
    }
    #endregion
}

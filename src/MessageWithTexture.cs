/*
 * Wraps a tutorial message panel: one label, an animation set, and four optional attack
 * illustrations that callers switch on or off. Start resets the animation set. PlayAnimation only
 * sets its ISPlayStart flag, and PlayTick plays animation index 2 forward.
 */
using UnityEngine;
using I2.Loc;

public class MessageWithTexture : MonoBehaviour
{
    [SerializeField]
    private UILabel m_label1;
    
    [SerializeField]
    private PlayAnimationSet m_Animation;

    [SerializeField]
    private GameObject LightAttack;

    [SerializeField]
    private GameObject MediumAttack;

    [SerializeField]
    private GameObject HeavyAttack;

    [SerializeField]
    private GameObject SecretAttacks;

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
        // Writes the text exactly as given, with no localization lookup.
        set
        {
            m_label1.text = value;
        }
    }

    /// <summary>
    /// Each of the four attack setters ignores the value when its object is not assigned, so a
    /// panel may carry any subset of the illustrations.
    /// </summary>
    public bool SetLightAttack
    {
        set
        {
            if (LightAttack != null)
            {
                LightAttack.SetActive(value);
            }        
        }
    }
    public bool SetMediumAttack
    {
        set
        {
            if (MediumAttack != null)
            {
                MediumAttack.SetActive(value);
            }
        }
    }
    public bool SetHeavyAttack
    {
        set
        {
            if (HeavyAttack != null)
            {
                HeavyAttack.SetActive(value);
            }
        }
    }
    public bool SetSecretAttacks
    {
        set
        {
            if (SecretAttacks != null)
            {
                SecretAttacks.SetActive(value);
            }
            
        }
    }
    #endregion

    #region Unity Methods
    // Use this for initialization
    void Start()
    {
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
        // Only raises the start flag; what plays and when it plays is left to PlayAnimationSet.
        m_Animation.ISPlayStart = true;
    }

    public void PlayTick()
    {
        m_Animation.playForward(2, true);
    }

    #endregion
}

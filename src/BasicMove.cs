using SecureData;
using Custom.UFE;

/// <summary>
/// A named fighting move of a zombie class, as listed in the move data: the animation state it
/// plays and the localization key of its name.
/// </summary>
[System.Serializable]
public class BasicMove
{
    #region Variables
    string m_key;
    string m_textKey;
    eAnimationMovesState m_animationState;
    eAnimationClass m_animationClass;
    eZombieType m_zombieType;
    string m_zombieKey;
    #endregion

    #region Constructors
    public BasicMove(string a_key, string a_textKey, eAnimationMovesState a_animationState, eAnimationClass a_animationClass, eZombieType a_zombieType, string a_zombieKey)
    {
        m_key = a_key;
        m_textKey = a_textKey;
        m_animationState = a_animationState;
        m_animationClass = a_animationClass;
        m_zombieType = a_zombieType;
        m_zombieKey = a_zombieKey;
    }
    #endregion

    #region Properties
    /// <summary>Name of the move in the data, e.g. "skull_crusher".</summary>
    public string Key
    {
        get { return m_key; }
    }

    /// <summary>Localization key of the move's name.</summary>
    public string TextKey
    {
        get { return m_textKey; }
    }

    public eAnimationMovesState AnimationState
    {
        get { return m_animationState; }
    }

    public eAnimationClass AnimationClass
    {
        get { return m_animationClass; }
    }

    public eZombieType ZombieType
    {
        get { return m_zombieType; }
    }

    /// <summary>The one zombie the move belongs to, or "ALL" for every zombie of the class.</summary>
    public string ZombieKey
    {
        get { return m_zombieKey; }
    }
    #endregion
}

using SecureData;

/// <summary>
/// What a weapon or an armour is: its key, names, art and the zombies it fits.
/// </summary>
[System.Serializable]
public abstract class EquipmentBase : MyGameObjectBase
{
    #region Variables
    string m_key;
    string m_name;
    string m_meshName;
    string m_textureName;
    string m_iconName;
    string m_zombieKey;
    eZombieType m_zombieType;
    eEntityType m_entityType;
    bool m_isUltraGore;
    string m_animationClassStrID;
    #endregion

    #region Properties
    /// <summary>Unique key, e.g. "weapon_1".</summary>
    public override string Key
    {
        get { return m_key; }
        set { m_key = value; }
    }

    /// <summary>Localization key of the name.</summary>
    public string Name
    {
        get { return m_name; }
        set { m_name = value; }
    }

    /// <summary>Model name; items sharing a model share an animation class.</summary>
    public string MeshName
    {
        get { return m_meshName; }
        set { m_meshName = value; }
    }

    /// <summary>Texture of the model.</summary>
    public string TextureName
    {
        get { return m_textureName; }
        set { m_textureName = value; }
    }

    /// <summary>File name of the store icon.</summary>
    public string IconName
    {
        get { return m_iconName; }
        set { m_iconName = value; }
    }

    /// <summary>The only zombie an armour fits.</summary>
    public string ZombieKey
    {
        get { return m_zombieKey; }
        set { m_zombieKey = value; }
    }

    /// <summary>The class of zombie the item fits; any zombie of it can use a weapon.</summary>
    public eZombieType ZombieType
    {
        get { return m_zombieType; }
        set { m_zombieType = value; }
    }

    /// <summary>TYPE_WEAPON or TYPE_ARMOR.</summary>
    public override eEntityType EntityType
    {
        get { return m_entityType; }
        set { m_entityType = value; }
    }

    /// <summary>True for the ultra-gore variant.</summary>
    public bool IsUltraGore
    {
        get { return m_isUltraGore; }
        set { m_isUltraGore = value; }
    }

    /// <summary>Animation class of a weapon, which picks the zombie's asset variant holding it.</summary>
    public string AnimationClassStrID
    {
        get { return m_animationClassStrID; }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Sets the animation class from the model: every item built on the same model is held the
    /// same way.
    /// </summary>
    public void AddAnimationClass()
    {
        m_animationClassStrID = m_meshName;
    }
    #endregion
}

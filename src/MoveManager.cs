using System.Collections.Generic;
using SecureData;
using Custom.UFE;

/// <summary>
/// The moves of every zombie class, read from StringIdentifier.PATH_MOVE_INFO + "MoveInfo" (one
/// move a line: zombie class, zombie key or ALL, animation class, move key, animation state, name
/// key). It also keeps, for the fight about to start, the names of the moves each side can do.
/// </summary>
public class MoveManager
{
    #region Variables
    const string m_moveInfoFile = "MoveInfo";
    const string m_allZombies = "ALL";

    List<BasicMove> m_moveList;

    /// <summary>Move name keys by animation state, for the player's and the opponent's zombie.</summary>
    Dictionary<eAnimationMovesState, string> m_playerMoveNames;
    Dictionary<eAnimationMovesState, string> m_opponentMoveNames;
    #endregion

    #region Constructors
    public MoveManager()
    {
        m_moveList = new List<BasicMove>();
        m_playerMoveNames = new Dictionary<eAnimationMovesState, string>();
        m_opponentMoveNames = new Dictionary<eAnimationMovesState, string>();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Reads the move data.
    /// </summary>
    public void Initialize()
    {
        ReadMoveInfo();
    }

    /// <summary>
    /// Reads the move data without the running game, for the data tools.
    /// </summary>
    public void EditorInit()
    {
        ReadMoveInfo();
    }

    /// <summary>
    /// The move named a_moveKey of this class and animation class that the zombie a_zombieKey
    /// can do (its own or one of every zombie of the class), or null.
    /// </summary>
    public BasicMove GetBasicMovesForZombie(eAnimationClass a_animClass, eZombieType a_type, string a_zombieKey, string a_moveKey)
    {
        for (int i = 0; i < m_moveList.Count; i++)
        {
            BasicMove l_move = m_moveList[i];
            if (l_move.Key == a_moveKey && l_move.ZombieType == a_type && l_move.AnimationClass == a_animClass
                && (l_move.ZombieKey == m_allZombies || l_move.ZombieKey == a_zombieKey))
            {
                return l_move;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps the move names of the config's zombie for the coming fight: its class's common moves
    /// and, with a weapon equipped, its weapon moves. a_isPlayer picks the player's or the
    /// opponent's list.
    /// </summary>
    public void PopulateMoveNameInfo(AbstractZombieConfig a_config, bool a_isPlayer)
    {
        Dictionary<eAnimationMovesState, string> l_names = a_isPlayer ? m_playerMoveNames : m_opponentMoveNames;
        l_names.Clear();
        Zombie l_zombie = a_config.MyZombie;
        for (int i = 0; i < m_moveList.Count; i++)
        {
            BasicMove l_move = m_moveList[i];
            if (l_move.ZombieType != l_zombie.Type || (l_move.ZombieKey != m_allZombies && l_move.ZombieKey != l_zombie.Key))
                continue;
            if (l_move.AnimationClass == eAnimationClass.WEAPON_CLASS_WEAPON && a_config.MyWeapon == null)
                continue;
            l_names[l_move.AnimationState] = l_move.TextKey;
        }
    }

    /// <summary>
    /// The moves a_zombie can do: those of its class for every zombie of the class or for it alone.
    /// </summary>
    public List<BasicMove> GetMovesForZombie(Zombie a_zombie)
    {
        return m_moveList.FindAll(l_move => l_move.ZombieType == a_zombie.Type && (l_move.ZombieKey == m_allZombies || l_move.ZombieKey == a_zombie.Key));
    }
    #endregion

    #region Private methods
    void ReadMoveInfo()
    {
        m_moveList.Clear();
        foreach (string[] l_values in TextReaderBase.ReadRows(StringIdentifier.PATH_MOVE_INFO + m_moveInfoFile))
        {
            m_moveList.Add(new BasicMove(l_values[3],
                                         l_values[5],
                                         Utility.ParseEnum<eAnimationMovesState>(eAnimationMovesState.none, l_values[4]),
                                         Utility.ParseEnum<eAnimationClass>(eAnimationClass.MAX, l_values[2]),
                                         Utility.ParseEnum<eZombieType>(eZombieType.MAX, l_values[0].ToUpper()),
                                         l_values[1]));
        }
    }
    #endregion

    #region In fight
    /// <summary>The name key of a move of the coming fight's player (a_isPlayer) or opponent, or null.</summary>
    public string GetMoveName(eAnimationMovesState a_move, bool a_isPlayer)
    {
        string l_name;
        (a_isPlayer ? m_playerMoveNames : m_opponentMoveNames).TryGetValue(a_move, out l_name);
        return l_name;
    }
    #endregion
}

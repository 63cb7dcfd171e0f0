/*
 * A thin scene loader owned by LevelController. It keeps a reference back to its controller and
 * asks the game's load manager to add the in-game UI or a chosen arena scene asynchronously.
 */
using System;
using SecureData;
using UnityEngine;

[Serializable]
public class LevelManager
{
    public LevelController m_levelController;

    #region Constructor

    public LevelManager(LevelController a_levelController)
    {
        m_levelController = a_levelController;
    }
    #endregion

    #region Properties

    GameManager GameMgr
    {
        get { return GameManager.Instance; }
    }
    #endregion

    #region Destructor
    ~LevelManager()
    {
    }
    #endregion

    #region Load & Loading Methods

    public void LoadUI()
    {
        GameManager.Instance.LoadManager.LoadScene(eScene.INGAME_UI, eLoadStyle.LOAD_ASYNC_ADDITIVE);
    }

    public void LoadArena(eScene a_eSceneID)
    {
        // The arena is recorded on the controller before its load starts, so m_LoadedArena already
        // names it during loading.
        m_levelController.m_LoadedArena = a_eSceneID;
        GameManager.Instance.LoadManager.LoadScene(a_eSceneID, eLoadStyle.LOAD_ASYNC_ADDITIVE);
    }
    #endregion

}

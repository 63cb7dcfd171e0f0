/*
 * Runs the sunshine tutorial as a sequence of phases through FtueManagerBase and holds the NPC
 * message box that those phases write to. Start resets the manager and the message, then starts
 * the current phase. When a phase ends, OnCurrentPhaseEnd advances the index and starts the phase
 * it now points to. Update and the animation callbacks do nothing.
 */
using UnityEngine;
using Custom.UFE;

public class FtueSunshineManager : FtueManagerBase
{
   [SerializeField]
   private FTUEMessage m_messageNpc;

   [SerializeField]
   private GameObject m_Achivement;
   [SerializeField]
   private GameObject m_profile;
   
   #region Public Properties
   /// <summary>
   /// Gets the get message npc.
   /// </summary>
   /// <value>The get message npc.</value>
   public FTUEMessage GetMessageNpc
   {
       get { return m_messageNpc; }
   }

   #endregion

   #region Unity Methods

   protected override void Start()
   {
       OnReset();
       m_messageNpc.OnReset();
       SetPhaseToCurrent();
   }

    protected override void Update()
    {

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    #endregion

    #region Public Methods

   public override void OnReset()
   {
       base.OnReset();
   }  

   public override void NextPhase()
    {
        base.NextPhase();
    }

   /// <summary>
   /// The order matters: advancing first means SetPhaseToCurrent starts the next phase instead of
   /// restarting the one that just ended.
   /// </summary>
   public override void OnCurrentPhaseEnd()
    {
        NextPhase();
        SetPhaseToCurrent();        
    }

   public override void SetPhaseToCurrent()
   {
       base.SetPhaseToCurrent();  
   }

   public override void MyActionMoveCompleted(eAnimationMovesState _AnimState)
   {

   }

   public override void MyAnimationStarted(eAnimationMovesState _AnimState)
   {
      
   }
   #endregion

   #region Private Methods

   private void HudTab(GameObject _obj, bool _flag)
   {
       BoxCollider m_Collider = m_profile.GetComponent<BoxCollider>();
       m_Collider.enabled = _flag;
       HudTabButton m_HudTabButton = _obj.GetComponent<HudTabButton>();
       if (m_HudTabButton != null)
       {
           m_HudTabButton.SetDisableColor(!_flag);
       }
   }

    #endregion
}

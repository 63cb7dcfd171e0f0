/*
 * Runs the zombie store tutorial phases through FtueManagerBase and forwards call-to-action and
 * icon toggles to ZombieStoreFtue, which owns the buttons. Start clears the result-tutorial flag
 * in both GameManager and saved preferences, hides the next and back markers, resets to phase 0,
 * and starts the current phase only if IsStartCall is already set. While enabled, it relays
 * non-zombie purchase events from the stats toggle to the second phase.
 */
using UnityEngine;
using SecureData;
using Custom.UFE;

public class ZombieStoreFtueManager : FtueManagerBase
{
   [SerializeField]
    private ZombieStoreFtue m_zombieStoreFtue;
   [SerializeField]
   private ZombieStatsScreenToggleController m_ToggleControl;

    #region Unity Methods
   protected override void Start()
   {
       GameManager.Instance.ISResultFTUE = false;
       GameManager.Instance.MyFtueManager.FtuePrefData.SetGetResultFtue = false;
       OnNextCalltoAction(false);
       OnBackCalltoAction(false); 
       OnReset();
       // A first Start only sets IsStartCall; phases begin when SetPhaseToCurrent is called. If
       // SetPhaseToCurrent ran before this Start, the reset above returns to phase 0 and that
       // phase is started again here.
       if (IsStartCall)
       {
           SetPhaseToCurrent();
       }
       IsStartCall = true;
   }

   void OnEnable()
   {
       m_ToggleControl.NonZombiePurchaseEvent += OnNonZombiePurchaseEvent;
   }
   void OnDisable()
   {
       m_ToggleControl.NonZombiePurchaseEvent -= OnNonZombiePurchaseEvent;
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

   public override void NextPhase()
    {
        base.NextPhase();
    }

   public override void OnCurrentPhaseEnd()
    {
        NextPhase();
        SetPhaseToCurrent();        
    }

   public override void SetPhaseToCurrent()
   {
       // Activating the object here lets a manager that has not yet started run Start, which then
       // resets and restarts the phase list.
       gameObject.SetActive(true);
       IsStartCall = true;
       base.SetPhaseToCurrent();  
   }

   public override void OnReset()
   {
       base.OnReset();
       m_currentPhase = 0; 
   }

   public override void MyAnimationStarted(eAnimationMovesState _AnimState)
   {

   }

   public override void MyActionMoveCompleted(eAnimationMovesState _AnimState)
   {
      
   }

   #endregion

   #region Private Methods

   void OnNonZombiePurchaseEvent(eStoreItemState _tab)
   {
       if (m_currentPhase < m_phaseList.Count)
       {
           // Expects the list to hold at least two phases. Index 1 is used whatever the current
           // phase is, and the event is dropped once all phases are done or if that entry is not a
           // StoreFtuePhase2.
           StoreFtuePhase2 phase2 = m_phaseList[1] as StoreFtuePhase2;
           if (phase2 != null)
           {
               phase2.OnNonZombiePurchaseEvent(_tab);
           }
       }
   }

    #endregion

   #region Public Methods

   /// <summary>
   /// Ons the back call to action.
   /// </summary>
   /// <param name="_flag">If set to <c>true</c> _flag.</param>
   public void OnBackCalltoAction(bool _flag)
   {
       m_zombieStoreFtue.OnHudBackButtonEnabled(_flag);
   }

   /// <summary>
   /// Ons the next call to action.
   /// </summary>
   /// <param name="_flag">If set to <c>true</c> _flag.</param>
   public void OnNextCalltoAction(bool _flag)
   {
       m_zombieStoreFtue.OnNextCalltoAction(_flag);
   }

   /// <summary>
   /// Raises the enable zombie icon event.
   /// </summary>
   /// <param name="_flag">If set to <c>true</c> _flag.</param>
   public void OnEnableZombieIcon(bool _flag)
   {
       m_zombieStoreFtue.OnEnableZombieIcon(_flag);
   }
   #endregion
}

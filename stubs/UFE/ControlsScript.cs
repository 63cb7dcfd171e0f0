// Stands in for the fighting engine: one fighter's control script (the engine's ControlsScript, in the
// game's fork). It plays the moves its input controller asks for, frame by frame on the fixed step,
// lands their hits on the opponent through the game's health and gauge managers, puts the opponent in
// its hit, block, knock-down, cinematic or special reaction, raises the fighters' in-game events and
// calls the game's callbacks (My* on the CharacterController) as the engine does. Animation, physics and
// rendering are not run: a move is its length in frames, its hit frame, damage factor and gauge gain.
using System;
using UnityEngine;

namespace Custom.UFE
{
    /// <summary>
    /// A fighter here is a frame counter: FixedUpdate moves the current move on one frame per step,
    /// calls the opponent's TakeHit when the count reaches hitFrame and ends the move at
    /// totalFrames. A reaction counts its own frames and may chain into a queued one, such as a
    /// knock-down followed by a stand-up. Unlike the engine, no hit box contact or distance decides
    /// whether a hit lands.
    /// </summary>
    public class ControlsScript : MonoBehaviour
    {
        const int c_weaponOffset = eAnimationMovesState.basicAttack_1_weapon - eAnimationMovesState.basicAttack_1;
        const int c_getHitFrames = 12;
        const int c_blockHitFrames = 8;
        const int c_knockDownFrames = 25;

        #region Engine data
        public GameObject character;
        public ControlsScript opControlsScript;
        public CharacterInfo myInfo;
        /// <summary>-1 for the fighter facing right (player 1), 1 for the one facing left.</summary>
        public int mirror;
        public bool introPlayed;
        public bool isBlocking;
        /// <summary>The move being played, null when none.</summary>
        public MoveInfo currentMove;
        public GameCamPostProcessing m_GameCamPostProcessing = new GameCamPostProcessing();
        #endregion

        MoveSetScript m_moveSet;
        HitBoxesScript m_hitBoxes;
        PhysicsScript m_physics;
        BasicMoveInfo m_reaction;
        BasicMoveInfo m_nextReaction;
        int m_reactionFrame;

        #region Properties
        /// <summary>The fighter's in-game events, set by the game's fight mode.</summary>
        public InGameEventManager InGameEvtMgr { get; set; }

        public CharacterController MyCharacterController { get; private set; }

        public MoveSetScript MyMoveSet
        {
            get { return m_moveSet; }
        }

        public HitBoxesScript MyHitBoxes
        {
            get { return m_hitBoxes; }
        }

        public bool IgnoreCollisionMass { get; set; }
        #endregion

        /// <summary>
        /// Puts the fighter of a_controller in the round: its control, move set, hit boxes and physics on
        /// the controller's object, its character copied from a_info at a_x, and its input controller
        /// (the object named a_inputControllerName) driving it.
        /// </summary>
        internal static ControlsScript Spawn(CharacterController a_controller, CharacterInfo a_info, float a_x, int a_mirror, string a_inputControllerName)
        {
            GameObject l_player = a_controller.gameObject;
            l_player.transform.position = new Vector3(a_x, 0f, 0f);
            ControlsScript l_controls = l_player.AddComponent<ControlsScript>();
            l_controls.MyCharacterController = a_controller;
            l_controls.mirror = a_mirror;
            l_controls.myInfo = (CharacterInfo)UnityEngine.Object.Instantiate(a_info);
            l_controls.myInfo.currentLifePoints = a_info.lifePoints;
            l_controls.character = (GameObject)UnityEngine.Object.Instantiate(a_info.characterPrefab);
            l_controls.character.name = a_info.characterName;
            l_controls.character.transform.parent = l_player.transform;
            l_controls.character.transform.localPosition = Vector3.zero;
            l_controls.character.SetActive(true);
            l_controls.m_moveSet = l_player.AddComponent<MoveSetScript>();
            l_controls.m_moveSet.Init(l_controls);
            l_controls.m_hitBoxes = l_player.AddComponent<HitBoxesScript>();
            l_controls.m_hitBoxes.Init(l_controls);
            l_controls.m_physics = l_player.AddComponent<PhysicsScript>();
            l_controls.m_physics.Init(l_controls);

            AbstractInputController l_input = GameObject.Find(a_inputControllerName).GetComponent<AbstractInputController>();
            l_input.MyControls = l_controls;
            a_controller.MyControlScript = l_controls;
            a_controller.MyMoveSetScript = l_controls.m_moveSet;
            a_controller.MyPhysicsScript = l_controls.m_physics;
            a_controller.MyInputController = l_input;
            a_controller.HealthMgr.SetUfeLimits(a_info.lifePoints, 0f);
            a_controller.GaugeMgr.SetUfeLimits(100f);
            return l_controls;
        }

        #region Input
        /// <summary>An engine button pressed by the fighter's input controller.</summary>
        public void OnButtonPressed(ButtonPress a_button)
        {
            if (!enabled)
            {
                return;
            }
            MyCharacterController.MyVirtualInputPressed(a_button);
            if (InGameEvtMgr != null)
            {
                Raise(InGameEvtMgr.m_ProcessComboInputButtonPress, a_button);
            }

            switch (a_button)
            {
                case ButtonPress.Button8_TwoFingerHold:
                    if (!isBlocking && currentMove == null)
                    {
                        isBlocking = true;
                        MyCharacterController.MyNewAnimationStarted(eAnimationMovesState.blockingHighPose);
                    }
                    return;
                case ButtonPress.Button11_Forward:
                    m_physics.Walk(1);
                    return;
                case ButtonPress.Button12_Backward:
                    m_physics.Walk(-1);
                    return;
                case ButtonPress.Button1_Tap:
                    if (IsPlaying(eAnimationMovesState.ralletec_intro))
                    {
                        currentMove = null;
                        MyCharacterController.MyIntroSkipped();
                        return;
                    }
                    break;
            }

            if (m_reaction != null || isBlocking)
            {
                return;
            }
            MoveInfo l_move = m_moveSet.GetMove(a_button, currentMove);
            if (l_move == null || (l_move.specialIndex >= 0 && !MyCharacterController.GaugeMgr.IsSPAvailable((CharacterController.eSpecialMoves)(l_move.specialIndex + 1))))
            {
                return;
            }
            PlayMove(l_move);
        }

        /// <summary>A held engine button let go: the block or the walk stops.</summary>
        public void OnButtonReleased(ButtonPress a_button)
        {
            if (a_button == ButtonPress.Button8_TwoFingerHold)
            {
                isBlocking = false;
            }
            else if (a_button == ButtonPress.Button11_Forward || a_button == ButtonPress.Button12_Backward)
            {
                m_physics.Walk(0);
            }
        }
        #endregion

        #region Moves
        void PlayMove(MoveInfo a_move)
        {
            currentMove = a_move;
            MyCharacterController.MyMoveStarted(a_move);
            MyCharacterController.MyNewAnimationStarted(a_move.m_eAnimationMovesState);
            RaiseMoveEvents(a_move.m_eAnimationMovesState);
            if (a_move.specialIndex < 0)
            {
                return;
            }

            CallSpecial(a_move.specialIndex, MyCharacterController.MySpecialMove1Start, MyCharacterController.MySpecialMove2Start, MyCharacterController.MySpecialMove3Start);
            // The opponent is caught in the special for its whole length, unless it blocks it.
            if (opControlsScript.IsInBlockPose())
            {
                opControlsScript.StartReaction(new BasicMoveInfo(eAnimationMovesState.blockingHighHit, c_blockHitFrames));
                if (opControlsScript.InGameEvtMgr != null)
                {
                    Raise(opControlsScript.InGameEvtMgr.m_MySpecialBlocked);
                }
                Interrupt();
            }
            else
            {
                opControlsScript.Interrupt();
                opControlsScript.StartReaction(new BasicMoveInfo(a_move.m_eAnimationMovesState + 1, a_move.totalFrames));
            }
        }

        void FixedUpdate()
        {
            MoveInfo l_move = currentMove;
            if (l_move != null)
            {
                l_move.currentFrame++;
                // The hit lands on this exact frame, however far apart the fighters stand, because
                // no hit box overlap is tested. The engine lands a hit only when the attacker's
                // active hit boxes meet the opponent's.
                if (l_move.currentFrame == l_move.hitFrame)
                {
                    opControlsScript.TakeHit(this, l_move);
                }
                if (currentMove == l_move && l_move.currentFrame >= l_move.totalFrames)
                {
                    EndMove(l_move);
                }
            }
            if (m_reaction != null && ++m_reactionFrame >= m_reaction.totalFrames)
            {
                BasicMoveInfo l_next = m_nextReaction;
                eAnimationMovesState l_done = m_reaction.m_eAnimationMovesState;
                m_reaction = null;
                m_nextReaction = null;
                MyCharacterController.MyActionMoveCompleted(l_done);
                if (l_next != null)
                {
                    StartReaction(l_next);
                }
            }
        }

        void EndMove(MoveInfo a_move)
        {
            currentMove = null;
            eAnimationMovesState l_state = a_move.m_eAnimationMovesState;
            MyCharacterController.MyActionMoveCompleted(l_state);
            if (a_move.specialIndex >= 0)
            {
                CallSpecial(a_move.specialIndex, MyCharacterController.MySpecialMove1End, MyCharacterController.MySpecialMove2End, MyCharacterController.MySpecialMove3End);
                if (InGameEvtMgr != null)
                {
                    CallSpecial(a_move.specialIndex, InGameEvtMgr.m_SpecialMove1Completed, InGameEvtMgr.m_SpecialMove2Completed, InGameEvtMgr.m_SpecialMove3Completed);
                }
            }
            else if (l_state == eAnimationMovesState.ralletec_intro)
            {
                MyCharacterController.MyIntroFinish();
            }
            else if (l_state == eAnimationMovesState.ralletec_win)
            {
                MyCharacterController.MyWinFinish();
            }
        }

        /// <summary>Breaks off the move being played; a special move is reported cancelled.</summary>
        void Interrupt()
        {
            MoveInfo l_move = currentMove;
            currentMove = null;
            if (l_move != null && l_move.specialIndex >= 0)
            {
                CallSpecial(l_move.specialIndex, MyCharacterController.MySpecialMove1Cancelled, MyCharacterController.MySpecialMove2Cancelled, MyCharacterController.MySpecialMove3Cancelled);
            }
        }

        /// <summary>
        /// The hit of a_attacker's move lands on this fighter: its reaction, the events of both sides,
        /// then the damage through the game's health manager and the attacker's gauge.
        /// </summary>
        void TakeHit(ControlsScript a_attacker, MoveInfo a_move)
        {
            eAnimationMovesState l_state = a_move.m_eAnimationMovesState;
            eAnimationMovesState l_plain = Unarmed(l_state);
            if (l_plain == eAnimationMovesState.ripoff_noweapon)
            {
                StartReaction(new BasicMoveInfo(l_state + 1, a_move.totalFrames - a_move.hitFrame));
                return;
            }
            bool l_special = a_move.specialIndex >= 0;
            bool l_blocked = !l_special && isBlocking && currentMove == null && (m_reaction == null || IsInBlockReaction());
            bool l_projectile = l_plain == eAnimationMovesState.comboAttack_6_Projectile;
            if (!l_special)
            {
                Interrupt();
                StartReaction(l_blocked ? new BasicMoveInfo(eAnimationMovesState.blockingHighHit, c_blockHitFrames) : ReactionTo(a_move, l_plain));
            }
            m_hitBoxes.Strike(l_special || l_plain == eAnimationMovesState.comboAttack_7_CinematicBite ? BodyPart.head : BodyPart.body);

            if (InGameEvtMgr != null)
            {
                if (l_blocked)
                {
                    Raise(l_projectile ? InGameEvtMgr.m_IsInProjectileBlockReaction : InGameEvtMgr.m_IsInBlockReaction);
                }
                else if (l_projectile)
                {
                    Raise(InGameEvtMgr.m_IsInProjectileReaction);
                }
                Raise(InGameEvtMgr.m_HandleConsecutiveAttacks, false);
            }
            if (a_attacker.InGameEvtMgr != null)
            {
                Raise(a_attacker.InGameEvtMgr.m_HandleConsecutiveAttacks, !l_blocked);
                if (!l_blocked && l_plain >= eAnimationMovesState.comboAttack_1 && l_plain <= eAnimationMovesState.comboAttack_14 && a_attacker.InGameEvtMgr.m_HandleIndividualComboAttacks_CollVector != null)
                {
                    a_attacker.InGameEvtMgr.m_HandleIndividualComboAttacks_CollVector(l_state, character.transform.position);
                }
            }

            HealthManager l_health = MyCharacterController.HealthMgr;
            float l_ufeMaxLife = l_health.DamageMe(a_move.damage, a_move.specialIndex);
            myInfo.currentLifePoints = l_ufeMaxLife * l_health.CurrentHealth / l_health.MaxHealth;
            a_attacker.MyCharacterController.GaugeMgr.AddGauge(l_blocked ? a_move.gaugeGain / 2f : a_move.gaugeGain);
        }

        BasicMoveInfo ReactionTo(MoveInfo a_move, eAnimationMovesState a_plain)
        {
            switch (a_plain)
            {
                case eAnimationMovesState.comboAttack_8_KnockDown:
                    m_nextReaction = new BasicMoveInfo(eAnimationMovesState.standUp, c_knockDownFrames);
                    return new BasicMoveInfo(eAnimationMovesState.getHitHighKnockdown, c_knockDownFrames);
                case eAnimationMovesState.comboAttack_5_ShortCinematic:
                case eAnimationMovesState.comboAttack_7_CinematicBite:
                    return new BasicMoveInfo(a_move.m_eAnimationMovesState + 1, a_move.totalFrames - a_move.hitFrame);
            }
            return new BasicMoveInfo(eAnimationMovesState.getHitHigh, c_getHitFrames);
        }

        void StartReaction(BasicMoveInfo a_reaction)
        {
            m_reaction = a_reaction;
            m_reactionFrame = 0;
            MyCharacterController.MyReactionStarted(a_reaction);
            MyCharacterController.MyNewAnimationStarted(a_reaction.m_eAnimationMovesState);
        }

        void RaiseMoveEvents(eAnimationMovesState a_state)
        {
            if (InGameEvtMgr == null)
            {
                return;
            }
            eAnimationMovesState l_plain = Unarmed(a_state);
            bool l_armed = l_plain != a_state;
            if (l_plain >= eAnimationMovesState.basicAttack_1 && l_plain <= eAnimationMovesState.comboAttack_14)
            {
                Raise(InGameEvtMgr.m_HandleIndividualAttacks, a_state);
            }
            InGameEventManager e = InGameEvtMgr;
            switch (l_plain)
            {
                case eAnimationMovesState.comboAttack_5_ShortCinematic: Raise(l_armed ? e.m_ExecuteShortCinematicComboWeapon : e.m_ExecuteShortCinematicComboNoWeapon); break;
                case eAnimationMovesState.comboAttack_6_Projectile: Raise(l_armed ? e.m_ExecuteProjectileComboWeapon : e.m_ExecuteProjectileComboNoWeapon); break;
                case eAnimationMovesState.comboAttack_7_CinematicBite: Raise(l_armed ? e.m_ExecuteCinematicBiteComboWeapon : e.m_ExecuteCinematicBiteComboNoWeapon); break;
                case eAnimationMovesState.comboAttack_8_KnockDown: Raise(l_armed ? e.m_ExecuteKnockDownComboWeapon : e.m_ExecuteKnockDownComboNoWeapon); break;
                case eAnimationMovesState.comboAttack_10:
                case eAnimationMovesState.comboAttack_11:
                case eAnimationMovesState.comboAttack_12:
                case eAnimationMovesState.comboAttack_13:
                case eAnimationMovesState.comboAttack_14: Raise(l_armed ? e.m_ExecuteClassComboWeapon : e.m_ExecuteClassComboNoWeapon); break;
                case eAnimationMovesState.sp1_noweapon: Raise(l_armed ? e.m_ExecuteSpecialMove1_Weapon : e.m_ExecuteSpecialMove1_NoWeapon); break;
                case eAnimationMovesState.sp2_noweapon: Raise(l_armed ? e.m_ExecuteSpecialMove2_Weapon : e.m_ExecuteSpecialMove2_NoWeapon); break;
                case eAnimationMovesState.sp3_noweapon: Raise(l_armed ? e.m_ExecuteSpecialMove3_Weapon : e.m_ExecuteSpecialMove3_NoWeapon); break;
            }
        }

        /// <summary>The unarmed twin of a move or reaction (comboAttack_3_weapon gives comboAttack_3).</summary>
        internal static eAnimationMovesState Unarmed(eAnimationMovesState a_state)
        {
            if (a_state >= eAnimationMovesState.basicAttack_1_weapon && a_state <= eAnimationMovesState.comboAttack_14_weapon)
            {
                return a_state - c_weaponOffset;
            }
            if (a_state >= eAnimationMovesState.sp1_weapon && a_state <= eAnimationMovesState.ripoff_weapon_reaction && (a_state - eAnimationMovesState.sp1_noweapon) % 4 >= 2)
            {
                return a_state - 2;
            }
            return a_state;
        }

        static void CallSpecial(int a_index, Action a_sp1, Action a_sp2, Action a_sp3)
        {
            Raise(a_index == 0 ? a_sp1 : a_index == 1 ? a_sp2 : a_sp3);
        }

        static void Raise(Action a_event)
        {
            if (a_event != null) a_event();
        }

        static void Raise<T>(Action<T> a_event, T a_value)
        {
            if (a_event != null) a_event(a_value);
        }
        #endregion

        #region State
        bool IsPlaying(eAnimationMovesState a_state)
        {
            return currentMove != null && Unarmed(currentMove.m_eAnimationMovesState) == a_state;
        }

        bool IsReacting(eAnimationMovesState a_state)
        {
            return m_reaction != null && Unarmed(m_reaction.m_eAnimationMovesState) == a_state;
        }

        public bool IsInIdle() { return currentMove == null && m_reaction == null && !isBlocking && !m_physics.IsMoving; }
        public bool IsInAction() { return currentMove != null; }
        public bool IsInMovement() { return currentMove == null && m_physics.IsMoving; }
        public bool IsInBlockPose() { return isBlocking && currentMove == null && m_reaction == null; }
        public bool IsInBlockReaction() { return IsReacting(eAnimationMovesState.blockingHighHit); }
        public bool IsInReaction() { return m_reaction != null && !IsInBlockReaction(); }
        public bool IsInFalling() { return IsReacting(eAnimationMovesState.getHitHighKnockdown); }
        public bool IsInKnockDownReaction() { return IsReacting(eAnimationMovesState.getHitHighKnockdown); }
        public bool IsInGetUpAnimation() { return IsReacting(eAnimationMovesState.standUp); }
        public bool IsInKnockDownAction() { return IsPlaying(eAnimationMovesState.comboAttack_8_KnockDown); }
        public bool IsInShortCinematicAction() { return IsPlaying(eAnimationMovesState.comboAttack_5_ShortCinematic); }
        public bool IsInCinematicBiteAction() { return IsPlaying(eAnimationMovesState.comboAttack_7_CinematicBite); }
        public bool IsInProjectileComboAction() { return IsPlaying(eAnimationMovesState.comboAttack_6_Projectile); }
        public bool IsInCinematicComboReaction() { return IsReacting(eAnimationMovesState.comboAttack_5_ShortCinematic_reaction) || IsReacting(eAnimationMovesState.comboAttack_7_CinematicBite_reaction); }
        public bool IsInSpecialMove1Reaction() { return IsReacting(eAnimationMovesState.sp1_noweapon_reaction); }
        public bool IsInSpecialMove2Reaction() { return IsReacting(eAnimationMovesState.sp2_noweapon_reaction); }
        public bool IsInSpecialMove3Reaction() { return IsReacting(eAnimationMovesState.sp3_noweapon_reaction); }
        public bool IsInSpecialMoveReaction() { return IsInSpecialMove1Reaction() || IsInSpecialMove2Reaction() || IsInSpecialMove3Reaction(); }
        public bool IsInUndefinedState() { return !enabled || !character.activeInHierarchy; }
        #endregion

        #region Round
        /// <summary>Puts the character back on its control object.</summary>
        public void ResetCharacterPositionToControlObject()
        {
            character.transform.localPosition = Vector3.zero;
        }

        /// <summary>After a cinematic move both characters are put back on their control objects.</summary>
        public void SetBothCharacterControlTransformPositionAtCinematicMoveEnd()
        {
            ResetCharacterPositionToControlObject();
            opControlsScript.ResetCharacterPositionToControlObject();
        }

        /// <summary>The round is over for this fighter: its move, reaction, block and walk stop.</summary>
        public void EndGame()
        {
            currentMove = null;
            m_reaction = null;
            m_nextReaction = null;
            isBlocking = false;
            m_physics.Walk(0);
        }
        #endregion
    }
}

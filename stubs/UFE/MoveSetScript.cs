// Stands in for the fighting engine: a fighter's move set. It turns engine buttons into moves: a tap or
// swipe plays a basic attack, a second one inside the first one's link frames a combo (same swipe twice
// a medium combo, the cinematic, projectile and knock-down combos, the class combos), the special
// buttons the specials, and the game's own buttons the intro, win, taunt, groggy and rip-off. A move the
// character has not unlocked is not played.
using System.Collections.Generic;
using UnityEngine;

namespace Custom.UFE
{
    /// <summary>
    /// Moves come from two fixed tables, and Create gives them fixed frame, damage and gauge
    /// numbers that are the same for every character. The engine builds each character's move set
    /// from that character's own move data.
    /// </summary>
    public class MoveSetScript : MonoBehaviour
    {
        const int c_weaponOffset = eAnimationMovesState.basicAttack_1_weapon - eAnimationMovesState.basicAttack_1;

        static readonly Dictionary<ButtonPress, eAnimationMovesState> c_basics = new Dictionary<ButtonPress, eAnimationMovesState>
        {
            { ButtonPress.Button1_Tap, eAnimationMovesState.basicAttack_1 },
            { ButtonPress.Button2_LeftSwipe, eAnimationMovesState.basicAttack_2 },
            { ButtonPress.Button3_RightSwipe, eAnimationMovesState.basicAttack_3 },
            { ButtonPress.Button4_UpSwipe, eAnimationMovesState.basicAttack_4 },
            { ButtonPress.Button5_DownSwipe, eAnimationMovesState.basicAttack_5 },
            { ButtonPress.Button6_DoubleSwipeUp, eAnimationMovesState.basicAttack_6 },
        };

        static readonly Dictionary<string, eAnimationMovesState> c_combos = new Dictionary<string, eAnimationMovesState>
        {
            { "Button2_LeftSwipe+Button2_LeftSwipe", eAnimationMovesState.comboAttack_1 },
            { "Button3_RightSwipe+Button3_RightSwipe", eAnimationMovesState.comboAttack_2 },
            { "Button5_DownSwipe+Button5_DownSwipe", eAnimationMovesState.comboAttack_3 },
            { "Button4_UpSwipe+Button4_UpSwipe", eAnimationMovesState.comboAttack_4 },
            { "Button1_Tap+Button1_Tap", eAnimationMovesState.comboAttack_9 },
            { "Button2_LeftSwipe+Button3_RightSwipe", eAnimationMovesState.comboAttack_5_ShortCinematic },
            { "Button3_RightSwipe+Button2_LeftSwipe", eAnimationMovesState.comboAttack_6_Projectile },
            { "Button5_DownSwipe+Button4_UpSwipe", eAnimationMovesState.comboAttack_7_CinematicBite },
            { "Button4_UpSwipe+Button5_DownSwipe", eAnimationMovesState.comboAttack_8_KnockDown },
            { "Button3_RightSwipe+Button5_DownSwipe", eAnimationMovesState.comboAttack_10 },
            { "Button3_RightSwipe+Button4_UpSwipe", eAnimationMovesState.comboAttack_11 },
            { "Button3_RightSwipe+Button1_Tap", eAnimationMovesState.comboAttack_12 },
            { "Button4_UpSwipe+Button3_RightSwipe", eAnimationMovesState.comboAttack_13 },
            { "Button2_LeftSwipe+Button1_Tap", eAnimationMovesState.comboAttack_14 },
        };

        ControlsScript m_controls;

        /// <summary>The move being played, idle when none.</summary>
        public eAnimationMovesState CurrentMoveState
        {
            get { return m_controls.currentMove != null ? m_controls.currentMove.m_eAnimationMovesState : eAnimationMovesState.idle; }
        }

        internal void Init(ControlsScript a_controls)
        {
            m_controls = a_controls;
        }

        /// <summary>
        /// The move a button plays, given the move being played (a combo when it links), or null.
        /// </summary>
        public MoveInfo GetMove(ButtonPress a_button, MoveInfo a_current)
        {
            eAnimationMovesState l_combo;
            if (a_current != null && a_current.frameLinks.Length > 0
                && a_current.currentFrame >= a_current.frameLinks[0].activeFramesBegins
                && a_current.currentFrame <= a_current.frameLinks[0].activeFramesEnds
                && c_combos.TryGetValue(a_current.input + "+" + a_button, out l_combo))
            {
                return Create(Armed(l_combo), a_button);
            }
            if (a_current != null)
            {
                return null;
            }

            eAnimationMovesState l_basic;
            if (c_basics.TryGetValue(a_button, out l_basic))
            {
                return Create(Armed(l_basic), a_button);
            }
            switch (a_button)
            {
                case ButtonPress.Button7_DoubleSwipeDown: return Create(eAnimationMovesState.crouching, a_button);
                case ButtonPress.Button9_Special1: return Create(Armed(eAnimationMovesState.sp1_noweapon), a_button);
                case ButtonPress.Button10_Special2: return Create(Armed(eAnimationMovesState.sp2_noweapon), a_button);
                case ButtonPress.Button13_Special3: return Create(Armed(eAnimationMovesState.sp3_noweapon), a_button);
                case ButtonPress.Button14_RipOff: return Create(Armed(eAnimationMovesState.ripoff_noweapon), a_button);
                case ButtonPress.Button15_Taunt: return Create(eAnimationMovesState.ralletec_taunt, a_button);
                case ButtonPress.Button16_Groggy: return Create(eAnimationMovesState.ralletec_groggy, a_button);
                case ButtonPress.Button17_Win: return Create(eAnimationMovesState.ralletec_win, a_button);
                case ButtonPress.Button18_Intro: return Create(eAnimationMovesState.ralletec_intro, a_button);
            }
            return null;
        }

        eAnimationMovesState Armed(eAnimationMovesState a_move)
        {
            if (!m_controls.myInfo.weaponMoves)
            {
                return a_move;
            }
            if (a_move >= eAnimationMovesState.basicAttack_1 && a_move <= eAnimationMovesState.comboAttack_14)
            {
                return a_move + c_weaponOffset;
            }
            // sp1_weapon, sp2_weapon, sp3_weapon and ripoff_weapon come two after their unarmed twin.
            return a_move + 2;
        }

        /// <summary>
        /// Length, hit frame, damage and gauge depend only on the move's group. For example, any
        /// basic attack lasts 20 frames and hits on frame 10. The engine reads these values from
        /// each move's own data.
        /// </summary>
        MoveInfo Create(eAnimationMovesState a_state, ButtonPress a_button)
        {
            if (m_controls.myInfo.lockedMoves.Contains(a_state))
            {
                return null;
            }
            MoveInfo l_move = new MoveInfo();
            l_move.m_eAnimationMovesState = a_state;
            l_move.input = a_button;
            eAnimationMovesState l_plain = ControlsScript.Unarmed(a_state);
            if (l_plain >= eAnimationMovesState.basicAttack_1 && l_plain <= eAnimationMovesState.basicAttack_6)
            {
                Set(l_move, 20, 10, 1f, 5f);
                l_move.frameLinks = new FrameLink[] { new FrameLink { activeFramesBegins = 4, activeFramesEnds = 18 } };
            }
            else if (l_plain >= eAnimationMovesState.comboAttack_1 && l_plain <= eAnimationMovesState.comboAttack_4 || l_plain == eAnimationMovesState.comboAttack_9)
            {
                Set(l_move, 25, 12, 1.5f, 7f);
            }
            else if (l_plain >= eAnimationMovesState.comboAttack_5_ShortCinematic && l_plain <= eAnimationMovesState.comboAttack_8_KnockDown)
            {
                Set(l_move, 35, 18, 2f, 8f);
            }
            else if (l_plain >= eAnimationMovesState.comboAttack_10 && l_plain <= eAnimationMovesState.comboAttack_14)
            {
                Set(l_move, 35, 18, 2.5f, 10f);
            }
            else if (l_plain == eAnimationMovesState.sp1_noweapon || l_plain == eAnimationMovesState.sp2_noweapon || l_plain == eAnimationMovesState.sp3_noweapon)
            {
                l_move.specialIndex = (l_plain - eAnimationMovesState.sp1_noweapon) / 4;
                Set(l_move, 75, 60, 3f + l_move.specialIndex, 0f);
            }
            else if (l_plain == eAnimationMovesState.ripoff_noweapon)
            {
                Set(l_move, 40, 10, 0f, 0f);
            }
            else
            {
                Set(l_move, a_state == eAnimationMovesState.crouching ? 15 : 40, 0, 0f, 0f);
            }
            return l_move;
        }

        static void Set(MoveInfo a_move, int a_totalFrames, int a_hitFrame, float a_damage, float a_gaugeGain)
        {
            a_move.totalFrames = a_totalFrames;
            a_move.hitFrame = a_hitFrame;
            a_move.damage = a_damage;
            a_move.gaugeGain = a_gaugeGain;
        }
    }
}

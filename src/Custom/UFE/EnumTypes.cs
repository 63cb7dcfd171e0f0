/*
 * Groups the shared combat enumerations: move and animation references, input buttons, block and
 * parry rules, hit, damage and stun kinds, and AI, stance and cinematic selectors. None of them
 * carries behaviour. Every member takes default numbering from zero except in
 * eRalletecInputSOPStates, which starts None at -1. FalseAIStates, eAnimationMovesState and
 * eAttackCategory end with a LAST or MAX member whose value equals the number of members before
 * it. Several lists line up by offset, so inserting or reordering a member shifts every later
 * value and breaks any stored or cast integer.
 */
namespace Custom.UFE
{
	public enum AirJuggleDeteriorationType
	{
		ComboHits,
		AirHits
	}
	public enum AnimationFlow
	{
		MorePrecision,
		Smoother
	}
	public enum AnimationType
	{
		Legacy,
		Mecanim
	}
	public enum AttackType
	{
		Regular,
		Special,
		EX,
		Super
	}
	/// <summary>
	/// Its values do not match eAnimationMovesState: Idle is 0 here but idle is 5 there, and
	/// TakeOff has no counterpart there. An integer cast between the two would therefore land on an
	/// unrelated state.
	/// </summary>
	public enum BasicMoveReference
	{
		Idle,
		MoveForward,
		MoveBack,
		TakeOff,
		JumpStraight,
		JumpBack,
		JumpForward,
		FallStraight,
		FallBack,
		FallForward,
		Landing,
		Crouching,
		BlockingCrouchingPose,
		BlockingCrouchingHit,
		BlockingHighPose,
		BlockingHighHit,
		BlockingLowHit,
		BlockingAirPose,
		BlockingAirHit,
		ParryCrouching,
		ParryHigh,
		ParryAir,
		Bounce,
		FallingFromBounce,
		FallDown,
		GetHitCrouching,
		GetHitHigh,
		GetHitLow,
		GetHitHighKnockdown,
		GetHitHighLowKnockdown,
		GetHitAir,
		GetHitCrumple,
		GetHitKnockBack,
		GetHitSweep,
		StandUp
	}
	/// <summary>
	/// None is 0, HoldBack 1 and AutoBlock 2, so HoldButtonN has the value N + 2; for example,
	/// HoldButton1 is 3 and HoldButton18 is 20. ParryType's TapButtonN uses the same offset.
	/// </summary>
	public enum BlockType
	{
		None,
		HoldBack,
		AutoBlock,
		HoldButton1,
		HoldButton2,
		HoldButton3,
		HoldButton4,
		HoldButton5,
		HoldButton6,
		HoldButton7,
		HoldButton8,
		HoldButton9,
		HoldButton10,
		HoldButton11,
		HoldButton12,
		HoldButton13,
		HoldButton14,
		HoldButton15,
		HoldButton16,
		HoldButton17,
		HoldButton18
	}
	/// <summary>
	/// The four directions take 0 to 3, so ButtonN has the value N + 3; for example, Button1_Tap is
	/// 4 and Button18_Intro is 21. Start follows at 22.
	/// </summary>
	public enum ButtonPress
	{
		Foward,
		Back,
		Up,
		Down,
		Button1_Tap,
		Button2_LeftSwipe,
		Button3_RightSwipe,
		Button4_UpSwipe,
		Button5_DownSwipe,
		Button6_DoubleSwipeUp,
		Button7_DoubleSwipeDown,
		Button8_TwoFingerHold,
		Button9_Special1,
		Button10_Special2,
		Button11_Forward,
		Button12_Backward,
		Button13_Special3,
		Button14_RipOff,
		Button15_Taunt,
		Button16_Groggy,
		Button17_Win,
		Button18_Intro,
		Start
	}
	public enum CinematicType
	{
		CameraEditor,
		AnimationFile,
		Prefab
	}
	public enum ClipNum
	{
		Clip1,
		Clip2,
		Clip3,
		Clip4,
		Clip5,
		Clip6
	}
	public enum CollisionType
	{
		bodyCollider,
		hitCollider,
		noCollider,
		throwCollider
	}
	public enum CombatStances
	{
		Stance1,
		Stance2,
		Stance3,
		Stance4,
		Stance5,
		Stance6,
		Stance7,
		Stance8,
		Stance9,
		Stance10
	}
	public enum CounterMoveType
	{
		MoveFilter,
		SpecificMove
	}
	public enum DamageType
	{
		Percentage,
		Points
	}
	public enum ExecutionBufferType
	{
		OnlyMoveLinks,
		AnyMove,
		NoBuffer
	}
	/// <summary>
	/// LAST is 5, the number of real states before it.
	/// </summary>
	public enum FalseAIStates
	{
		attack,
		block,
		fwd,
		bk,
		idle,
		LAST
	}
	public enum FontId
	{
		Font1,
		Font2,
		Font3,
		Font4,
		Font5,
		Font6,
		Font7,
		Font8,
		Font9,
		Font10
	}
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
	public enum HitBoxShape
	{
		circle,
		rectangle
	}
	public enum HitBoxType
	{
		high,
		low
	}
	public enum HitConfirmType
	{
		Hit,
		Throw
	}
	/// <summary>
	/// The four named strengths take 0 to 3, so CustomN has the value N + 3; for example,
	/// Custom15_HeavyUp is 18.
	/// </summary>
	public enum HitStrengh
	{
		Weak,
		Medium,
		Heavy,
		Crumple,
		Custom1,
		Custom2_WeakLeft,
		Custom3_WeakRight,
		Custom4_WeakDown,
		Custom5_WeakUp,
		Custom6,
		Custom7,
		Custom8_MediumLeft,
		Custom9_MediumRight,
		Custom10_MediumDown,
		Custom11_MediumUp,
		Custom12_HeavyLeft,
		Custom13_HeavyRight,
		Custom14_HeavyDown,
		Custom15_HeavyUp
	}
	public enum HitStunType
	{
		FrameAdvantage,
		Frames,
		Seconds
	}
	public enum HitType
	{
		HighLow,
		Low,
		Overhead,
		Launcher,
		HighKnockdown,
		MidKnockdown,
		KnockBack,
		Sweep
	}
	public enum InputManagerType
	{
		UnityInputManager,
		cInput,
		ControlFreak
	}
	public enum InputType
	{
		HorizontalAxis,
		VerticalAxis,
		Button
	}
	public enum JumpArc
	{
		Any,
		TakeOff,
		Jumping,
		Top,
		Falling,
		Landing,
		Other
	}
	public enum LinkType
	{
		HitConfirm,
		CounterMove,
		NoConditions
	}
	public enum OpponentDistance
	{
		Any,
		VeryClose,
		Close,
		Mid,
		Far,
		VeryFar,
		Other
	}
	public enum ParryStunType
	{
		Fixed,
		BlockStunPercentage
	}
	/// <summary>
	/// TapBack and TapForward take 1 and 2, so TapButtonN is N + 2, the same value as BlockType's
	/// HoldButtonN.
	/// </summary>
	public enum ParryType
	{
		None,
		TapBack,
		TapForward,
		TapButton1,
		TapButton2,
		TapButton3,
		TapButton4,
		TapButton5,
		TapButton6,
		TapButton7,
		TapButton8,
		TapButton9,
		TapButton10,
		TapButton11,
		TapButton12,
		TapButton13,
		TapButton14,
		TapButton15,
		TapButton16,
		TapButton17,
		TapButton18
	}
	public enum Player
	{
		Player1,
		Player2
	}
	public enum PossibleStates
	{
		Stand,
		Crouch,
		StraightJump,
		ForwardJump,
		BackJump,
		Down
	}
	public enum ProjectileType
	{
		Shot,
		Beam
	}
	public enum Side
	{
		Left,
		Right
	}
	public enum Sizes
	{
		None,
		Small,
		Medium,
		High
	}
	public enum StandUpOptions
	{
		None,
		DefaultClip,
		HighKnockdownClip,
		LowKnockdownClip,
		SweepClip
	}
	public enum SubStates
	{
		MovingForward,
		MovingBack,
		Idle,
		Blocking,
		Stunned
	}
	/// <summary>
	/// Every _reaction member comes directly after its move, one higher. For example,
	/// comboAttack_7_CinematicBite is 54 and its reaction is 55.
	/// </summary>
	public enum eAnimationMovesState
	{
		none,
		cinematicIntro,
		cinematicOutro,
		intro,
		outro,
		idle,
		moveForward,
		moveBack,
		jumpStraight,
		jumpBack,
		jumpForward,
		fallStraight,
		fallBack,
		fallForward,
		landing,
		crouching,
		blockingCrouchingPose,
		blockingCrouchingHit,
		blockingHighPose,
		blockingHighHit,
		blockingLowHit,
		blockingAirPose,
		blockingAirHit,
		parryCrouching,
		parryHigh,
		parryAir,
		bounce,
		fallingFromBounce,
		fallDown,
		getHitCrouching,
		getHitHigh,
		getHitLow,
		getHitHighKnockdown,
		getHitHighLowKnockdown,
		getHitAir,
		getHitCrumple,
		getHitKnockBack,
		getHitSweep,
		standUp,
		dashforward,
		dashbackward,
		/// <summary>
		/// The unarmed attacks run from basicAttack_1 (41) to comboAttack_14 (62). That is 22
		/// members, mirrored in the same order by the _weapon block.
		/// </summary>
		basicAttack_1,
		basicAttack_2,
		basicAttack_3,
		basicAttack_4,
		basicAttack_5,
		basicAttack_6,
		comboAttack_1,
		comboAttack_2,
		comboAttack_3,
		comboAttack_4,
		comboAttack_5_ShortCinematic,
		comboAttack_5_ShortCinematic_reaction,
		comboAttack_6_Projectile,
		comboAttack_7_CinematicBite,
		comboAttack_7_CinematicBite_reaction,
		comboAttack_8_KnockDown,
		comboAttack_9,
		comboAttack_10,
		comboAttack_11,
		comboAttack_12,
		comboAttack_13,
		comboAttack_14,
		ralletec_intro,
		sp1_noweapon,
		sp1_noweapon_reaction,
		sp1_weapon,
		sp1_weapon_reaction,
		sp2_noweapon,
		sp2_noweapon_reaction,
		sp2_weapon,
		sp2_weapon_reaction,
		sp3_noweapon,
		sp3_noweapon_reaction,
		sp3_weapon,
		sp3_weapon_reaction,
		ripoff_noweapon,
		ripoff_noweapon_reaction,
		ripoff_weapon,
		ripoff_weapon_reaction,
		/// <summary>
		/// Each _weapon member is its unarmed counterpart plus 39. For example, basicAttack_1 is 41
		/// and basicAttack_1_weapon is 80; comboAttack_14 is 62 and comboAttack_14_weapon is 101.
		/// </summary>
		basicAttack_1_weapon,
		basicAttack_2_weapon,
		basicAttack_3_weapon,
		basicAttack_4_weapon,
		basicAttack_5_weapon,
		basicAttack_6_weapon,
		comboAttack_1_weapon,
		comboAttack_2_weapon,
		comboAttack_3_weapon,
		comboAttack_4_weapon,
		comboAttack_5_ShortCinematic_weapon,
		comboAttack_5_ShortCinematic_weapon_reaction,
		comboAttack_6_Projectile_weapon,
		comboAttack_7_CinematicBite_weapon,
		comboAttack_7_CinematicBite_weapon_reaction,
		comboAttack_8_KnockDown_weapon,
		comboAttack_9_weapon,
		comboAttack_10_weapon,
		comboAttack_11_weapon,
		comboAttack_12_weapon,
		comboAttack_13_weapon,
		comboAttack_14_weapon,
		ralletec_groggy,
		ralletec_win,
		ralletec_taunt,
		/// <summary>
		/// LAST is 105, one past ralletec_taunt, so it equals the state count.
		/// </summary>
		LAST
	}
	/// <summary>
	/// After None, categories come in base and weapon pairs. Each base value is odd and its Weapon
	/// variant is one higher, for example LightAttack 1 and LightAttackWeapon 2, up to RipOffWeapon
	/// 12. MAX is 13.
	/// </summary>
	public enum eAttackCategory
	{
		None,
		LightAttack,
		LightAttackWeapon,
		MediumComboAttack,
		MediumComboAttackWeapon,
		HeavyComboAttack,
		HeavyComboAttackWeapon,
		ClassComboAttack,
		ClassComboAttackWeapon,
		SpecialAttack,
		SpecialAttackWeapon,
		RipOff,
		RipOffWeapon,
		MAX
	}
	public enum eCinematicMoveType
	{
		None,
		eRalletecIntro,
		eSpecialMove1,
		eSpecialMove2,
		eSpecialMove3,
		eRipOff,
		eComboAttack5,
		eComboAttack7,
		eWin
	}
	public enum eProjectileType
	{
		PhysicsBased,
		Animated
	}
	/// <summary>
	/// None is -1, so Tap takes 0 and the directions take 1 to 4. Their order differs from
	/// eSwipeDirection's, where LEFT is 0 but Left here is 3.
	/// </summary>
	public enum eRalletecInputSOPStates
	{
		None = -1,
		Tap,
		Right,
		Up,
		Left,
		Down
	}
}

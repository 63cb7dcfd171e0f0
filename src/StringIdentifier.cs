using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>      
/// Defines Identifier for strings used in Game
/// </summary>
public static class StringIdentifier
{
#region Various Constants 

    /// <summary>      
    /// Use this as a tag name for your Tag.
    /// </summary>
    public const string PROJECT_NAME = "UFZ";

    /// <summary>      
    /// Denotes null values
    /// </summary>
    public const string NULL = "NULL";

    /// <summary>      
    /// Denotes any value
    /// </summary>
    public const string ANY = "ANY";

#endregion Various Constants

#region Version
  
    public const string VERSION_NUMBER = "VersionNumber";

    public const string LOOKUP_DATA_VERSION_INFO_KEY = "LOOKUP_DATA_VERSION_INFO_KEY";
    public const string FIRST_LAUNCH_INFO_KEY = "FIRST_LAUNCH_INFO_KEY";

    /// <summary>
    /// This name carries its file extension, unlike the resource paths below, which are loaded
    /// without one.
    /// </summary>
    public const string COMMON_ONLINE_VERSION_INFO_FILE = "CommonOnlineVersionInfo.txt";

#endregion Version
    
#region Game Object Names
    

    /// <summary>
    /// Use this as a tag name for your Game Controller.
    /// </summary>
    public const string GAME_CONTROLLER_NAME = "(GameManagerController)";


    /// <summary>
    /// Use this string to check the clones of rockOff Heads
    /// </summary>
    public const string RIP_OFF_HEAD_CLONE = "New RipOff Head";

    // Name of the object holding prefabs for loading Screen.
    public const string LOADING_OBJECT_NAME = "(Loading Scene)";
    
    public const string DEFAULT_PLAYER_KEY = "DefaultKey";

    /// <summary>
    /// Name of level controller game object, level controller is added during run time
    /// </summary>
    public const string LEVEL_CONTROLLER_GO_NAME = "(Level Controller)";


#region Keys

    /// <summary>
    /// Underscores on both sides let this sit between two key parts with no added separator. For
    /// example, a joined with b gives a_upgrade_b.
    /// </summary>
    public const string EQUIPMENT_UPGRADE_IDENTIFIER = "_upgrade_";
    public const string BATTLE_USE_IDENTIFIER = "_battleUse_";
    public const string ZOMBIE_HEALTH_UPGRADE_IDENTIFIER="_HealthUpgrade_";
    public const string ZOMBIE_DAMAGE_UPGRADE_IDENTIFIER="_DamageUpgrade_";
    /// <summary>
    /// Same infix pattern as the upgrade identifiers above, with underscores on both sides.
    /// </summary>
    public const string ZOMBIE_SP_IDENTIFIER = "_Special_moves_";
    public const string ZOMBIE_SP1_KEY = "sp_1";
    public const string ZOMBIE_SP2_KEY = "sp_2";
    public const string ZOMBIE_SP3_KEY = "sp_3";

#endregion

    /// <summary>
    /// Must match a layer defined in the project's tag manager. LayerMask.NameToLayer returns -1
    /// for a name that does not exist.
    /// </summary>
    public const string LAYER_NAME_3DUI = "3DUI";

    public const string BONE_BRUTE_WEAPON = "hulk_hammer_bone";

    public const string BONE_MAULER_WEAPON = "mauler_cutter_bone";

    public const string BONE_STALKER_WEAPON = "stalker_weapon";

    public const string LOGIN_USER_ID = "LOGIN_USER_ID";
    public const string IOS_APP_ID = "YOUR_IOS_APP_ID";

    public const string ENABLE_PROMO_REDEEM = "EnablePromoRedeem";

    public const string StalkerClassAdvantage = "StalkerClassAdvantage";

    public const string StalkerClassDisAdvantage = "StalkerClassDisAdvantage";

    public const string MaulerClassAdvantage = "MaulerClassAdvantage";

    public const string MaulerClassDisAdvantage = "MaulerClassDisAdvantage";

    public const string BruteClassAdvantage = "BruteClassAdvantage";

    public const string BruteClassDisAdvantage = "BruteClassDisAdvantage";

    public const string EnableSoftGating = "EnableSoftGating";

#region Fight Specific String

    public const string VIDEO_INTRO_VIDEO_1 = "narrative_in";
    public const string VIDEO_INTRO_VIDEO_2 = "narrative_out";

    public const string UFE_GAME_GO_NAME = "(Game)";

    public const string UFE_PLAYER1_GO_NAME = "Player1";

    public const string UFE_PLAYER2_GO_NAME = "Player2";

    /// <summary>
    /// Unity's default name for the main camera object. A lookup by name returns whichever matching
    /// object it finds first.
    /// </summary>
    public const string GAMECAMERA_GO_NAME = "Main Camera";

    /// <summary>
    /// Also the default name Unity gives a new camera, so any other camera left with this name can
    /// be matched in its place.
    /// </summary>
    public const string INGAMEUI_CAMERA_GO_NAME = "Camera";

    public const string PLAYER_INPUT_CONTROLLER_GO = "RalletecInputControllerPlayer1";

    public const string OPPONENT_INPUT_CONTROLLER_GO = "RalletecInputControllerPlayer2";
    
    public const string ZOMBIE_BODY_ID = "body";

    public const string ZOMBIE_HEAD_ID = "head";

    public const string ZOMBIE_ARMOR_ID = "armor";

    public const string ZOMBIE_WEAPON_ID = "weapon";

    /// <summary>
    /// Matching is exact, so the space and the capital letter are part of this id, unlike the other
    /// part ids.
    /// </summary>
    public const string ZOMBIE_HEAD_ARMOR_ID = "zombie Head";

    public const string ZOMBIE_WINGS_ID = "wings";

    public const string CONTROLS_SPECIAL1_GO_NAME = "1Sprite_SP_1";

    public const string CONTROLS_SPECIAL2_GO_NAME = "2Sprite_SP_2";

    public const string CONTROLS_SPECIAL3_GO_NAME = "3Sprite_SP_3";

    public const string CONTROLS_TAP_GO_NAME = "0Sprite_Tap";

    public const string CONTROLS_GESTUREHANDLER_GO_NAME = "GestureHandler";

    public const string SPRITE_RIGHT_ARROW = "1Sprite_rightSwipe";

    public const string SPRITE_LEFT_ARROW = "1Sprite_leftSwipe";

    public const string SPRITE_UP_ARROW = "1Sprite_upSwipe";

    public const string SPRITE_DOWN_ARROW = "1Sprite_downSwipe";

    public const string WIN_LOC_KEY = "KEY_VICTORY";

    public const string LOOSE_LOC_KEY = "KEY_DEFEAT";

    public const string KEY_FIGHT_TIME = "KEY_FIGHT_TIME";

    public const string KEY_SECONDS = "KEY_SECONDS";

    public const string KEY_LOADING = "KEY_LOADING";

    public const string KEY_LOADING_TIP_4 = "KEY_LOADING_TIP_4";

    public const string KEY_DOWNLOADING = "KEY_DOWNLOADING";

    public const string KEY_INTRO_VIDEO_TEXT1 = "KEY_INTRO_VIDEO_TEXT1";

    public const string KEY_INTRO_VIDEO_TEXT2 = "KEY_INTRO_VIDEO_TEXT2";

    public const string KEY_MOVE_FEEDBACK_FLAG = "KEY_MOVE_FEEDBACK_FLAG";

    /// <summary>
    /// The class arrays here all run brute, mauler, stalker, so one index picks the same class in
    /// each. A reorder or a new class has to be applied to every one of them. Being static readonly
    /// fixes only the array reference, and any caller can still overwrite the elements at run time.
    /// </summary>
    public static readonly string[] SPRITE_CLASS_ICON = {"graphic_class_icon_brute", "graphic_class_icon_mauler", "graphic_class_icon_stalker"};

    public const string ZOMBIE_SMALLICON_PATH = "UI/UITextures/IngameZombieIcon";

    /// <summary>
    /// Same brute, mauler, stalker order as SPRITE_CLASS_ICON.
    /// </summary>
    public static readonly string[] KEY_CLASS_ONLY = {"KEY_brute_class_only","KEY_mauler_class_only","KEY_stalker_class_only"};
    
    /// <summary>
    /// Same brute, mauler, stalker order as SPRITE_CLASS_ICON.
    /// </summary>
    public static readonly string[] MOVE_UNLOCK_MSG = {"KEY_BRUTE_CLASS_MOVE_UNLOCK","KEY_MAULER_CLASS_MOVE_UNLOCK","KEY_STALKER_CLASS_MOVE_UNLOCK"};

    /// <summary>
    /// Same brute, mauler, stalker order as SPRITE_CLASS_ICON.
    /// </summary>
    public static readonly string[] ZOMBIE_CLASS_KEY = {"KEY_BRUTE","KEY_MAULER","KEY_STALKER"};

    public const string KEY_ENOYING_GAME_MSG = "KEY_ENOYING_GAME_MSG";

    public const string KEY_NO_THANKS_MSG = "KEY_NO_THANKS";

    public const string KEY_NOT_REALLY_MSG = "KEY_NOT_REALLY_MSG";

    public const string KEY_FEEDBACK_MSG = "KEY_FEEDBACK";

    public const string KEY_GIVE_FEEDBACK_MSG = "KEY_FEEDBACK";

    public const string KEY_SURE = "KEY_SURE";

    public const string KEY_RATE_US_MSG = "KEY_RATE_US_MSG";

    public const string KEY_YES = "KEY_YES";
    
    public const string KEY_TERMS_CONDITIONS = "KEY_T_C";

    public const string KEY_PRVIVACY_POLICY = "KEY_PRVIVACY";

    public const string KEY_TECH_SUPPORT = "KEY_T_SUPPORT";

    /// <summary>
    /// Seven labels in a fixed order, so moving an entry changes which label each position returns.
    /// The first entry has a different key prefix from the rest and is looked up under that exact
    /// name.
    /// </summary>
    public static readonly string[] KEY_MOVE_TYPE_NAME = { "LOC_BLOCK_1", "KEY_LIGHT_ATTACK","KEY_MEDIUM_ATTACK","KEY_HEAVY_ATTACK", "KEY_SECRET_ATTACK", "KEY_SPECIAL_ATTACK","KEY_REST_IN_PIECES" };

    public const string SPRITE_MOVELIST_LEFT_ARROW = "button_back";

    public const string SPRITE_TAP_ICON = "tap_icon";

    public const string SPRITE_WEAPON_ICON = "icon_weapon";

    public const string SPRITE_ARMOR_ICON = "icon_armor";

    public const string KEY_ZOMBIE_ONLY = "KEY_ZOMBIE_ONLY";

    public const string KEY_WRANGLER_LVL = "KEY_WRANGLER_LVL";

    public const string KEY_UPGRADE_LOCK_MSG = "KEY_UPGRADE_LOCK_MSG";

    public const string KEY_DURABILITY = "KEY_DURABILITY";

    public const string KEY_DAMAGE = "KEY_DAMAGE";

    public const string KEY_PROTECTION = "KEY_PROTECTION";

    public const string KEY_UNLOCK_WRANGLER_LVL = "KEY_UNLOCK_WRANGLER_LVL";

    public const string KEY_WRANG_REWARD_COIN = "KEY_WRANG_REWARD_COIN";

    public const string KEY_WRANG_REWARD_GACHA = "KEY_WRANG_REWARD_GACHA";

    public const string KEY_SP_UNLOCK_MSG = "KEY_SP_UNLOCK_MSG";
    
    public const string KEY_UNLOCK = "KEY_UNLOCK";

    public const string KEY_REWARD = "KEY_REWARD";

    public const string KEY_UNEQUIP = "KEY_UNEQUIP";

    public const string KEY_KNOCK_DOWN = "KEY_KNOCK_DOWN";

    public const string KEY_CLASS_FIGHT_TIP = "KEY_CLASS_FIGHT_TIP";

    public const string KEY_CHAR_SPECIFIC_TIP = "KEY_CHAR_SPECIFIC_TIP";

    public const string KEY_KNUCKLES_ONLY_TIP = "KEY_KNUCKLES_ONLY_TIP";

    public const string KEY_PAUSED = "KEY_PAUSED";

    public const string KEY_FIGHT = "KEY_FIGHT";

    public const string TRYOUT_PURCHASE = "TRYOUT_PURCHASE";

    public const string KEY_REWARD_CLAIM = "LEY_REWARD_CLAIM";


    public const string KEY_LVL = "KEY_LVL";

    public const string KEY_EQUIPPED = "KEY_EQUIPPED";

    public const string KEY_EQUIP = "KEY_EQUIP";

    public const string KEY_UPGRADE_FULL = "KEY_UPGRADE_FULL";


    public const string KEY_DURABILITY_FULL = "KEY_DURABILITY_FULL";
    
    public const string KEY_ATTACK = "KEY_ATTACK";

    public const string KEY_MOVE = "KEY_MOVE";

    public const string KEY_ATTACK_LIST = "KEY_ATTACK_LIST";

    public const string SPRITE_GOLD_CURRENCY = "cash_topbar_icon";

    public const string SPRITE_SILVER_CURRENCY = "coin_topbar_icon";

    public const string KEY_UPGRADE_IMPLEMENTED_IN = "KEY_UPGRADE_IMPLEMENTED_IN";

    public const string KEY_INSUFFICIENT_ENERGY_TIMER_MSG = "KEY_INSUFFICIENT_ENERGY_TIMER_MSG";

    public const string KEY_KNUCKLES_ONLY_MSG_OVER = "key_KnucklesOnlyMsgShownAtPrefight";

    public const string KEY_KNUCKLES_ONLY_MSG = "KNCKLSONLY_INTRO";

    public const string INTRO_WINVITE = "WRNGLRINVITE_INTRO";

    public const string INTRO_PRIZEFIGHT = "PRIZEFIGHT_INTRO";

    public const string KEY_TRY_OUT = "KEY_TRY_OUT";

    public const string KEY_INCOMPATIBLE_ZOMBIE_STORE_ALERT = "KEY_INCOMPATIBLE_ZOMBIE_ALERT_MSG" ;
    
    public const string KEY_INCOMPATIBLE_ZOMBIE_TRY_OUT_ALERT = "KEY_INCOMPATIBLE_ZOMBIE_ALERT_MSG_TRY_OUT";

    public const string KEY_INCOMPATIBLE_ZOMBIE_CLASS_STORE_ALERT = "KEY_INCOMPATIBLE_ZOMBIE_CLASS_ALERT_MSG";

    public const string KEY_INCOMPATIBLE_ZOMBIE_CLASS_TRY_OUT_ALERT = "KEY_INCOMPATIBLE_ZOMBIE_CLASS_ALERT_MSG_TRY_OUT";

    public const string IMAGE_SUNSHINE_EMPTY = "graphic_sunshine_empty";

    public const string IMAGE_SUNSHINE_FULL = "graphic_sunshine_full";

    public const string KEY_SPEED = "KEY_SPEED";

    public const string KEY_ARENA = "KEY_ARENA";

    public const string KEY_LEAGUE = "KEY_LEAGUE";

    public const string KEY_BOSS_FIGHT_LOCK_MSG = "KEY_BOSS_FIGHT_LOCK_MSG";

    public const string KEY_WRANGLER_FIGHT_LOCK_MSG = "KEY_WRANGLER_FIGHT_LOCK_MSG";

    public const string KEY_WRANGLER_INVITE = "KEY_WRANGLER_INVITE";

    public const string KEY_GRIND_FIGHT = "KEY_GRIND_FIGHT";

    public const string KEY_BOSS_FIGHT = "KEY_BOSS_FIGHT";

    public const string SPRITE_CHARACTER_SPECIFIC_ICON = "icon_brute_normal";

    public const string SPRITE_ANYTHING_GOES_ICON = "graphic_anything_goes_icon";

    public const string SPRITE_LEAGUE1_BOSS = "league_boss_Jubalhaas";

    public const string SPRITE_LEAGUE2_BOSS = "league_boss_lucrezia";

    public const string SPRITE_LEAGUE3_BOSS = "league_boss_temple";

    public const string SPRITE_LEAGUE4_BOSS = "league_boss_paparainbow";

    public const string SPRITE_LEAGUE5_BOSS = "league_boss_XMathers";

    public const string KEY_CLASS_SPECIFIC = "KEY_CLASS_SPECIFIC";

    public const string KEY_STALKER_FIGHT = "KEY_STALKER_FIGHT";

    public const string KEY_BRUTE_FIGHT = "KEY_BRUTE_FIGHT";

    public const string KEY_MAULER_FIGHT = "KEY_MAULER_FIGHT";

    public const string KEY_CHARACTER_SPECIFIC = "KEY_CHARACTER_SPECIFIC";


    public const string KEY_EXCLUSIVE = "KEY_EXCLUSIVE";


    public const string KEY_ANYTHING_GOES = "KEY_ANYTHING_GOES";

    public const string KEY_VENOMDRAIN = "KEY_VENOM_DRAIN";

    public const string KEY_KNUCKLES_ONLY = "KEY_KNUCKLES_ONLY";

    public const string SPRITE_WEAPON_DURABILITY = "icon_weapon_durability";

    public const string SPRITE_ARMOR_DURABILITY = "icon_armor_durability";

    public const string KEY_MAULER_CLASS = "KEY_MAULER_CLASS";

    public const string KEY_STALKER_CLASS = "KEY_STALKER_CLASS";

    public const string KEY_BRUTE_CLASS = "KEY_BRUTE_CLASS";

#endregion Fight Specific String  

#region Sprite Identifier

    /// <summary>
    /// Represents native store sprite name
    /// </summary>
    public const string SPRITE_NATIVE_STORE = "google_play_service_icon";

    /// <summary>
    /// Represents google sing in sprite name
    /// </summary>
    public const string SPRITE_GOOGLE_SING = "google_play_service_icon";

    public const string KEY_ZOMBIE_HEALTH_UPGRADE_NOTOFICATION = "KEY_ZOMBIE_HEALTH_UPGRADE_NOTOFICATION";

    public const string KEY_ZOMBIE_BRAIN_POWER_FILLED = "KEY_ZOMBIE_BRAIN_POWER_FILLED";

    public const string KEY_WEAPON_DAMAGE_UPGRADE_NOTIFICATION = "KEY_WEAPON_DAMAGE_UPGRADE_NOTIFICATION";

    public const string KEY_ARMOR_PROTECTION_UPGRADE_NOTIFICATION = "KEY_ARMOR_PROTECTION_UPGRADE_NOTIFICATION";

    public const string KEY_MENDOR_TIP_ON_CLASS_SPECIFIC_FIGHT = "KEY_MENDOR_TIP_ON_CLASS_SPECIFIC_FIGHT";

    public const string KEY_MENDOR_TIP_ON_CHARACTER_SPECIFIC_FIGHT = "KEY_MENDOR_TIP_ON_CHARACTER_SPECIFIC_FIGHT";

    public const string KEY_MENDOR_TIP_ON_KNUCKLES_ONLY_FIGHT = "KEY_MENDOR_TIP_ON_KNUCKLES_ONLY_FIGHT";

#endregion
    
#region Language

    public const string LANG_ENGLISH_NAME = "English";
    public const string LANG_FRENCH_NAME = "French";
    public const string LANG_ITALIAN_NAME = "Italian";
    public const string LANG_GERMAN_NAME = "German";
    public const string LANG_SPANISH_NAME = "Spanish";

#endregion Language
     
#region Popups 

    /// <summary>
    /// Name of insufficient energy popup, remember to change the corresponding data also if this is changed
    /// </summary>
    public const string POPUP_INSUFFICIENT_ENERGY = "InsufficientEnergyPopup";

    /// <summary>
    /// Mange energy popup, remember to change the corresponding data also if this is changed
    /// </summary>
    public const string POPUP_MANAGE_ENERGY = "ManageEnergyPopup";

    /// <summary>
    /// Fight Selection popup
    /// </summary>
    public const string POPUP_FIGHT_SELECTION = "FightSelectionPopup";

    public const string POPUP_FREE_RECHARGE = "FreeRechargePopup";
    public const string POPUP_INSUFFICIENT_CURRENCY = "InsufficientCurrencyPopup";
    
    /// <summary>
    /// Zombie compatibitly popup
    /// </summary>
    public const string POPUP_TRY_OUT_INCOMPATIBLE_ZOMBIE = "IncompatibleZombiePopup";

    /// <summary>
    /// Boost IAP popup, showing buty boost option
    /// </summary>
    public const string POPUP_BOOST_IAP = "BoostIAPPopup";

    /// <summary>
    /// Boss fight popup
    /// </summary>
    public const string POPUP_BOSS_FIGHT = "PreFightBOSSPopup";

   /// <summary>
    /// Wrangler invite popup properties
    /// </summary>
    public const string POPUP_WRANGLER_FIGHT = "WranglerInvitePopup";

    /// <summary>
    /// Insufficient Durability Popup properties
    /// </summary>
    public const string POPUP_INSUFFICIENT_DURABILITY_EQUIPMENT = "InsufficientArmorWeaponDurability";

    /// <summary>
    /// Wrangler level up popup properties
    /// </summary>
    public const string POPUP_WRANG_LVL_UP = "WranglerLvlUp";

    /// <summary>
    /// After Each Fight Move/Boost unlock popup
    /// </summary>
    public const string POPUP_MOVE_UNLOCK = "MoveUnlock";

    /// <summary>
    /// After each fight controls popup dispalying the what they can perform in the fight
    /// </summary>
    public const string POPUP_MOVE_CONTROLS = "MoveControls";
    

    /// <summary>
    /// Show up if tries to equip a noncompatible armor or weapon
    /// </summary>
    public const string POPUP_NONCOMPATIBLE_EQUIPMENT_BUY_ALERT = "NonCompatibleEquipmentBuyAlert";

    /// <summary>
    /// Alert during durability and protection upgrade if protection is below 50% 
    /// </summary>
    public const string POPUP_EQUIPMENT_DURABILITY_ALERT = "EquipmentDurabilityAlertPopup";

    /// <summary>
    /// Challenges Popup 
    /// </summary>
    public const string POPUP_CHALLENGES = "ChallengesPopup";

    /// <summary>
    /// Popup after finishing a league
    /// </summary>
    public const string POPUP_LEAGUE_CHAMPION = "LeagueChampionPopup";

    /// <summary>
    /// Achievement unlock popup
    /// </summary>
    public const string POPUP_ACHIEVEMENT_UNLOCK = "AchievementUnlockedPopup";

    /// <summary>
    /// Tutorial Full Screen sprite popup for different controls action
    /// </summary>
    public const string POPUP_TUTORIAL_FIGHT = "TutorialFightPopup";

    /// <summary>
    /// Opens a page of micro site containing formula description
    /// </summary>
    public const string POPUP_SUNSHINE_FORMULA = "SunShineFormulaHelpPopup";

    /// <summary>
    /// Pop up from boost unlock event for suggesting store zombie purchase
    /// </summary>
    public const string POPUP_STORE_SUGGESTION = "StoreSuggestionsPopup";

    /// <summary>
    /// Popup for dispalying after achievement of 3 bosses, allowing user to rate the app and give feedback.
    /// </summary>
    public const string POPUP_RATING_FEEDBACK = "RatingFeedbackPopup";

    /// <summary>
    /// Knuckles Only Unlocked Msg Popup
    /// </summary>
    public const string POPUP_KNUCKLES_ONLY_MSG = "KnucklesOnlyUnlockedMsg";

    /// <summary>
    /// Fight Unlocked Msg Popup
    /// </summary>
    public const string POPUP_FIGHT_UNLOCK_MSG = "FightUnlockMsg";

    /// <summary>
    /// Gacha Popup
    /// </summary>
    public const string POPUP_GACHA = "GachaPopup";



	public const string POPUP_GAMESERVICES = "GoogleService";


    public const string POPUP_SOFTGATING = "SoftGating";
    public const string POPUP_TRY_OUT_ZOMBIE_PURCHASE_MSG = "TryOutPurchasePopup";

#endregion

#region Gacha Specific Identifier

    /// <summary>
    /// Ends with a slash for building paths. GACHA_ASSET holds the same word without one and serves
    /// as a bare name.
    /// </summary>
    public const string PATH_GACHA_FILE = "Gacha/";

    public const string GACHA_ASSET = "Gacha";

#endregion

#region Star Properties

    /// <summary>
    /// Star GUI Properties.
    /// </summary>
    public const string StarHighLight = "icon_star";

    /// <summary>
    /// Empty star. No properties.
    /// </summary>
    public const string StarEmpty = "icon_star2";

#endregion

#endregion


#region Data File Names 

    /// <summary>
    /// Data file  name for  int data type
    /// </summary>
    public const string FILE_INT_SAVE = "iData";

    /// <summary>
    /// Data file  name for  float data type
    /// </summary>
    public const string FILE_FLOAT_SAVE = "fData";

    /// <summary>
    /// Data file  name for  string data type
    /// </summary>
    public const string FILE_STRING_SAVE = "sData";

    /// <summary>
    /// Data file name for bool type
    /// </summary>
    public const string FILE_BOOL_SAVE = "bData";

    /// <summary>
    ///Data file  name for  LeagueInfo
    /// </summary>
    public const string FILE_LEAGUE_INFO = "LeagueInfo";

    /// <summary>
    /// Grind League xml data file name
    /// </summary>
    public const string FILE_GRIND_INFO = "GrindLeagueInfo";

    /// <summary>
    /// Data file  name for classic fight info
    /// </summary>
    public const string FILE_CLASSIC_FIGHT_INFO = "ClassicFightInfo";

    /// <summary>
    /// Classic fight info file name for promo carnage for compatible zombies
    /// </summary>
    public const string FILE_CARNAGE_FIGHT_INFO = "CarnageFightInfo";

    public const string FILE_TWO_WAY_FIGHT_INFO = "TwoWayFightInfo";

    /// <summary>
    ///fight info data file name for character specific.
    /// </summary>
    public const string FILE_CHAR_SPEC_FIGHT_INFO = "CharSpecFightInfo";

    /// <summary>
    /// Fight info data file name for Grind League
    /// </summary>
    public const string FILE_GRIND_FIGHT_INFO = "GrindFightInfo";

    /// <summary>
    ///Data file  name for  opponent info
    /// </summary>
    public const string FILE_OPPONENT_INFO = "OpponentInfo";

    /// <summary>
    /// Data file name for Meleepack Info
    /// </summary>
    public const string FILE_MELEE_PACK_INFO = "MeleePackInfo";

    /// <summary>
    /// Data file name for Boost Info
    /// </summary>
    public const string FILE_BOOST_DATA = "BoostsData";

    /// <summary>
    /// Data file name for Secondary Objective Info
    /// </summary>
    public const string FILE_SEC_OBJ = "SecondaryObj";

    /// <summary>
    /// Data file name for Zombie Control List
    /// </summary>
    public const string FILE_ZOMBIE_CONTROLLIST = "Control";

    /// <summary>
    /// Data file name for League crown data
    /// </summary>
    public const string FILE_CROWN_DATA = "LeagueCrownRewards";
    
    /// <summary>
    /// Data file name for Suggestion System info
    /// </summary>
    public const string FILE_SUGGESTION_INFO = "SuggestionSystemData";

    /// <summary>
    /// data file name for IAPStore pack info
    /// </summary>
    public const string FILE_IAPSTORE_PACK_INFO = "IAPStorePacksData";

    /// <summary>
    /// data file name for gold gacha info
    /// </summary>
    public const string FILE_GACHA_GOLD_INFO = "Gold";

    /// <summary>
    /// data file name for silver gacha info
    /// </summary>
    public const string FILE_GACHA_SILVER_INFO = "Silver";

    /// <summary>
    /// data file name for bronze gacha info
    /// </summary>
    public const string FILE_GACHA_BRONZE_INFO = "Bronze";

    /// <summary>
    /// data file name for gacha probability info
    /// </summary>
    public const string FILE_GACHA_PROB_INFO = "GachaProb";

    /// <summary>
    /// data file name for fight reward gacha info
    /// </summary>
    public const string FILE_GACHA_FIGHT_RWD_INFO = "FightRewardGacha";

    /// <summary>
    /// data file name for gacha price info
    /// </summary>
    public const string FILE_GACHA_PRICE_INFO = "GachaPrices";
#endregion Data File Names

#region Back Up

    /// <summary>
    /// Data backup directrory development time.
    /// </summary>
    public const string DATA_BACKUP_DIRECTORY = "DataBackup";

#endregion

#region Weapon Specific Prefix

    /// <summary>
    /// Same numbered top-level folder scheme as 01_Zombies and 08_ArenaCubeMaps in the path
    /// builders below. It ends with a slash so a name can be appended.
    /// </summary>
    public const string PATH_WEAOPN = "03_Weapons/";

#endregion

#region Character Set Used
    /// <summary>
    /// Represents character tilde
    /// </summary>
    public const string CHAR_TILDE = "~";

    /// <summary>
    /// Represents character Grave Accent
    /// </summary>
    public const string CHAR_GRAVE_ACCENT = "`";

    /// <summary>
    /// Represents character # denote comments in shell style
    /// </summary>
    public const string CHAR_COMMENT_SHELL_STYLE = "#";

    /// <summary>
    /// Represents character comma
    /// </summary>
    public const string CHAR_COMA = ",";

    /// <summary>
    /// Represents character new line
    /// </summary>
    public const string CHAR_NEW_LINE = "\n";

    /// <summary>
    /// Represents string end of file
    /// </summary>
    public const string STRING_EOF = "~EOF";

#endregion Character Set Used

#region URL

    public const string URL_GOOGLE = "http://www.google.com";
    public const string URL_INDIA = "http://india.content.example";
    /// <summary>
    /// Ends with a slash, unlike URL_INDIA, so text appended to it must not start with one.
    /// </summary>
    public const string URL_CDN = "http://cdn.content.example/";
    /// <summary>
    /// The video folder lies under a different layout on each host, so the two video URLs cannot be
    /// built from their base URLs by one rule.
    /// </summary>
    public const string URL_INDIA_VIDEO = "http://india.content.example/Global/UFZ/Videos";
    public const string URL_CDN_VIDEO = "http://cdn.content.example/content/UFZ/Videos";
    


#region MicroSite

	public const string MAIL_SUPPORT = "support@studio.example";
	public const string URL_MICRO_SITE = "http://aws.studio.example/zdm/zombie_death_match.php";
    public const string URL_FB_LIKE = "http://aws.studio.example/zdm/fb_like.php";
    public const string URL_YOU_TUBE = "http://aws.studio.example/zdm/youtube_video.php";
    public const string URL_TWITTER = "http://aws.studio.example/zdm/twitter.php";
    public const string URL_T_C = "http://aws.studio.example/zdm/tandc.php";
    public const string URL_PRIVACY_POLICY = "http://aws.studio.example/zdm/policy.php";
    public const string URL_SUPPORT = "http://aws.studio.example/zdm/support.php";
    public const string URL_HOT_TOPICS = "http://aws.studio.example/zdm/hot_topics_android.php";
    public const string URL_VISIT_FORUM = "http://aws.studio.example/zdm/visit_forum_android.php";


    /// <summary>
    /// URL for rate us button
    /// </summary>
    public const string URL_RATE_US = "https://play.google.com/store/apps/details?id=com.examplestudio.zombiedeathmatch";
#endregion MicroSite

#endregion URL

#region Configuration Parent Folder

    /// <summary>
    /// Folder prefixes end with a slash so a file name can be appended directly. Resource paths use
    /// forward slashes and no file extension.
    /// </summary>
    public const string PATH_ZOMBIE_DATA_FOLDER = "Zombie/";
    public const string PATH_WEAPON_DATA_FOLDER = "Weapon/";
    public const string PATH_ARMOR_DATA_FOLDER = "Armor/";
    public const string PATH_OPPONENT_INFO = "Opponents/";
    public const string PATH_FIGHT_INFO = "Fights/LeagueFights/";
    public const string PATH_GRIND_FIGHT_INFO = "Fights/GrindFights/";
    public const string PATH_WRANGLER_FIGHT_INFO = "Fights/WranglerFights/";
    public const string PATH_LEAAGUE_INFO = "League/";
    public const string PATH_MELEE_PACK_INFO = "MeleePacks/";
    public const string PATH_BOOST_DATA = "Boosts/";
    public const string PATH_SEC_OBJ_DATA = "SecondaryObjectives/";
    public const string PATH_TIPS = "Tips/";
    public const string PATH_CROWN_DATA = "LeagueCrownReward/";
    public const string PATH_COLOR_TINT = "CharacterTint/";
    public const string PATH_WRANGLER_DATA_INFO = "WranglerInfo/";
    public const string PATH_MOVE_INFO = "MoveInfo/";
    /// <summary>
    /// A file path rather than a folder, so it has no trailing slash and takes no further name.
    /// </summary>
    public const string PATH_QTE_INFO = "QTE/QTEInfoXml";
    public const string PATH_PASSIVE_INFO = "Passive/";
    public const string PATH_META_INFO = "MetaInfo/";
    public const string PATH_SUGGESTION_SYSTEM_INFO = "SuggestionSystemData/";
    public const string PATH_GACHA_INFO = "GachaConfig/";
    public const string PATH_IAPSTORE_PACK_INFO = "IAPStorePacks/";

    #region Asset Folders 

    public const string PATH_PLAYER_ZOMBIE_ASSET = "Characters/01_EmptySources/PlayerZombie";
    public const string PATH_OPPONENT_ZOMBIE_ASSET = "Characters/01_EmptySources/OpponentZombie";

    public const string PATH_BASIC_ZOMBIE_ASSET = "Characters/01_EmptySources/BasicZombie";

    public const string PATH_PLAYER_ZOMBIE_MOVE_ASSETS = "Characters/02_EmptyMoves/PlayerMove";
    public const string PATH_OPPONENT_ZOMBIE_MOVE_ASSETS = "Characters/02_EmptyMoves/OpponentMove";

    public const string PATH_ZOMBIE_INFO_FOLDER = "data/ZombieInfo/";

    #endregion Asset Folders 

#endregion Configuration Folder

#region Prefab Name

    /// <summary>
    /// Resource path of the controls prefab, given without an extension.
    /// </summary>
    public const string PATH_CONTROLS_PREFAB = "Prefabs_2d/Controls";

#endregion
    
#region FALSE AI 

    /// <summary>
    /// A file path with no extension, so no name is appended to it.
    /// </summary>
    public const string PATH_FALSE_AI_FILE = "Data/false_ai/AIfalse_ai";
    public const string PATH_NPC = "UI/UITextures/NPC/";
    public const string PATH_ZOMBIE_ICON = "UI/UITextures/Store/Zombies/";
    public const string PATH_ARMOR_ICON = "UI/UITextures/Store/Armor/";
    public const string PATH_WEAPON_ICON = "UI/UITextures/Store/Weapon/";
    public const string PATH_SUNSHINETUBE = "UI/UITextures/SunshineTube";
    

#endregion

#region NPD

    public const string KEY_PAPA_RAINBOW_INTRO_MSG_1 = "PAPA_HELLO";
    public const string KEY_PAPA_RAINBOW_INTRO_MSG_2 = "KEY_PAPA_RAINBOW_INTRO_MSG_2";
    public const string KEY_FTUE_FIGHT_SELECTION_MSG = "FIGHT1_POPUP";
    public const string KEY_BOOST_FTUE_MSG_1 = "BOOST_FTUE01";
    public const string KEY_BOOST_FTUE_MSG_2 = "BOOST_FTUE02";
    public const string KEY_WA_FTUE_MSG_PREFIGHT = "W&A_UNLOCKED";
    public const string KEY_FTUE_WEAPON = "stalker_weapon_2";
    public const string KEY_FTUE_ARMOR = "stalker_1_armor_1";
    /// <summary>
    /// Same sprite name as SPRITE_WEAPON_ICON, so renaming the sprite means updating both.
    /// </summary>
    public const string KEY_FTUE_WEAPON_ICON = "icon_weapon";
    /// <summary>
    /// Same sprite name as SPRITE_ARMOR_ICON, so renaming the sprite means updating both.
    /// </summary>
    public const string KEY_FTUE_ARMOR_ICON = "icon_armor";
    public const string KEY_BOOST_UNLOCK_EVENT_OVER = "FTUE_BOOST_UNLOCKED";
    public const string KEY_FIGHT_3_REWARD_ZOMBIE = "brute_1";
    public const string KEY_FIGHT_8_REWARD_ZOMBIE = "mauler_1";
    public const string KEY_FTUE_LOADING_TIP_TEXT = "KEY_LOADING_TIP_11";
    public const string KEY_BOOST_SUGGESTION_TIP = "KEY_BOOST_SUGGESTION_TIP";

#region Zombie FT_UE

    public const string FTUE_PLAYER_ZOMBIE_KEY = "mauler_4";
    public const string FTUE_BUY_ZOMBIE = "stalker_1";
    public const string FTUE_FIGHT1_KEY = "fight_1";
    public const string FTUE_FIGHT2_KEY = "fight_2";
    public const string FTUE_FIGHT3_KEY = "fight_3";
    public const string FTUE_FIGHT4_KEY = "fight_4";
    public const string FIGHT9_KEY = "fight_9";

    /// <summary>
    /// First League dialog key
    /// </summary>
    public const string FTUE_LEAGUE_1 = "league_1";

#endregion Zombie FTUE

#region NPC 
    public const string NPC_LUCREZIA = "npc1_Lucrezia";
    public const string NPC_LUCREZIA_SMALL = "npc_lucrezia_small";
    public const string NPC_JUBALHAAS = "npc2_JubalHaas";
    public const string NPC_PAPARAINBOW = "npc3_PapaRainbow";
    public const string NPC_MENDER = "npc4_Mender";
    public const string NPC_CHUCKLES = "npc5_Chuckles";
    public const string NPC_JONLUNA = "npc6_JonLuna";
    public const string NPC_SEVERIN = "npc7_Mr.Severin";

#endregion NPC

#endregion FT UE sting

#region AI

    public const string AIDATAFOLDER = "AIData/";

#region Common

    /// <summary>
    /// Flags kept as text, 1 and 0 rather than true and false, so compare them as strings.
    /// </summary>
    public const string YES = "1";
    public const string NO = "0";

    public const string Y = "Y";
    public const string N = "N";
    /// <summary>
    /// Single letters, and S is shared with STALKER_AI_KEY below.
    /// </summary>
    public const string SMART = "S";
    public const string DUMB = "D";
    public const string AVERAGE = "A";

    public const string MAULER_AI_KEY = "M";
    /// <summary>
    /// Same value as SMART, so the two cannot be told apart by value alone. The field they are read
    /// from decides the meaning.
    /// </summary>
    public const string STALKER_AI_KEY = "S";
    public const string BRUTE_AT_KEY = "B";

#endregion Common

#endregion AI

#region Sound 

    public const string FLESH_METAL_PREFIX = "fm";
    public const string METAL_METAL_PREFIX = "mm";
    /// <summary>
    /// Carries its own leading underscore, unlike the two prefixes above.
    /// </summary>
    public const string TURKEY_FLESH_PREFIX = "_tf";


    public const string GROUP_GAME_SFX = "sfx";

    /// <summary>
    /// block sound
    /// </summary>
    public const string GROUP_GAME_BLOCK = "Block";

    public const string VARIATION_GAME_TIMER = "ufz_sfx_timer";
    /// <summary>
    /// Rip off sound in zombie stabbed state is KO
    /// </summary>
    public const string VARIATION_GAME_RIP = "uzf_rip_stinger";

    public const string VARIATION_GAME_SP1 = "ufz_sfx_sp_active_1";
    public const string VARIATION_GAME_SP2 = "ufz_sfx_sp_active_2";
    public const string VARIATION_GAME_SP3 = "ufz_sfx_sp_active_3";
    public const string VARIATION_GAME_SP = "ufz_sfx_sp_button";
    /// <summary>
    /// Variation name for pain group
    /// </summary>
    public const string VARIATION_SFX_PAIN = "ufz_sfx_pain";


    /// <summary>
    /// Victory sound
    /// </summary>
    public const string UZF_MUSIC_RESULT = "ufz_music_result";

    /// <summary>
    /// Ambient music for menu screens.
    /// </summary>
    public const string UZF_MUSIC_MENUAMBIENT = "amb_stingers";

#endregion Sound

#region Images

    /// <summary>
    /// Directory path for Blood spatter
    /// </summary>
    public const string BLOODSPATTER_PATH = "UI/BloodSplatter/blood_splat_";
 

#endregion Images

#region Gacha Specific

    public const string INPUTSOP_TAP = "TAP";
    public const string INPUTSOP_RIGHT = "RIGHT";
    public const string INPUTSOP_UP = "UP";
    public const string INPUTSOP_LEFT = "LEFT";
    public const string INPUTSOP_DOWN = "DOWN";

    public const string KEY_GACHA_GOLD = "graphic_goldbar_pack1";

    public const string KEY_GACHA_SILVER = "graphic_coin_pack3";

    public const string KEY_GACHA_ENERGY = "energy";

#endregion Gacha Specific

#region Achievement Highlight 

    public const string ACHIEVMENT_SIGNPOST_KEY = "AchivmentSignPost_key";

    public const string PLAYERPROFILESINGPOST_KEY = "PlayeProfileSignPost_key";

#endregion

#region Schedular 

    public const string KEY_PUSH_REWARD = "UNLOCK";

#endregion Schedular

#region Push Notification 

    public const string ENABLE_MOBILE_CORE = "EnableMobileCore";

#endregion Push Notification

#region Analytics

    public const string FLURRY_KEY = "YOUR_FLURRY_API_KEY";

#region Ad Colony 

    public const string ADCOLONY_APP_ID = "YOUR_ADCOLONY_APP_ID";

    public const string ADCOLONY_ZONE_ID_PREMIUM = "YOUR_ADCOLONY_ZONE_ID_PREMIUM";

    public const string ADCOLONY_ZONE_ID_GRIND = "YOUR_ADCOLONY_ZONE_ID_GRIND";

#endregion Ad Colony

#region Upsight

#region Active Point Names

    public const string MAIN_MENU_UPSIGHT = "main_menu";
    public const string STORE_ZOMBIE_UPSIGHT = "store_zombie";
    public const string STORE_WEAPON_UPSIGHT = "Store_Weapon";
    public const string STORE_ARMOR_UPSIGHT = "store_armor";
    public const string STORE_NEW_UPSIGHT = "store_new";
    public const string FIGHT_LOSS_UPSIGHT = "fight_loss";
    public const string FIGHT_WIN_UPSIGHT = "fight_win";
    public const string THREE_FIGHT_LOSS_UPSIGHT = "three_fight_loss";
    public const string ACHIVEMENT_UPSIGHT = "achievement";
    public const string IAP_GOLD_UPSIGHT = "iap_gold";
    public const string IAP_HOME_SCREEN = "home_screen";
    public const string IAP_SILVER_UPSIGHT = "iap_silver";
    public const string IAP_FREE_UPSIGHT = "iap_free";
    public const string PLAYER_PROFILE_UPSIGHT = "player_profile";
    public const string LEAGUE_ONE_UPSIGHT = "league_one_complete";
    public const string LEAGUE_TWO_UPSIGHT = "league_two_complet";
    public const string LEAGUE_THREE_UPSIGHT = "league_three_complete";



    public const string TRANACTION_CANCLE_UPSIGHT = "transaction_cancelled";

#endregion Active Point Names
    public const string PLAYER_LEVEL_CAP_FOR_ADDS = "playerLevelCapForAdds";

#region AdColony Video Id
	public const string FREE_ENERGY_CORE_VIDEO = "eb2824c";
	public const string FREE_GOLD_VIDEO = "7daa726d";

    public const string FIGHT_END = "11abdabb";

    public const string FREE_UPGRADE = "4349cf8";
   

    public const string FREE_BOOST = "7eca87df";
    public const string FREE_SILVER = "551b2a2d";
#endregion AdColony Video Id

#endregion Upsight

#endregion Analystics
   
#region IAPStore 

    public const string KEY_CANISTER_TYPE = "CanisterType";

    /// <summary>
    /// Bare folder names with no slash, so callers supply the separators.
    /// </summary>
    public const string CANISTER_NORMAL_PATH = "Normal";
    public const string CANISTER_TURKEY_PATH = "Turkey";

#endregion IAP Store specific string

#region Resource Paths

    /// <summary>
    /// Path of the zombie character asset, depending on the equipped weapon
    /// </summary>
    public static string GetZombieCharacterAssetPath(AbstractZombieConfig a_Config)
    {
        // The asset file repeats the asset name inside its own folder. For example, type Brute and
        // asset name brute_1 give 01_Zombies/Brute/brute_1/brute_1 as the stem. A null config or a
        // null MyZombie throws here before the weapon is looked at.
        string zombieFolder = "01_Zombies/" + a_Config.MyZombie.Type.ToString() + "/" + a_Config.MyZombie.AssetName + "/" + a_Config.MyZombie.AssetName;

        // A zombie with no weapon has its own asset, so every zombie needs a _noweapon_asset
        // variant in the resources.
        if (a_Config.MyWeapon == null)
        {
            return zombieFolder + "_noweapon_asset";
        }
        // The weapon's animation class picks the variant, not the weapon itself. For example,
        // class id hammer turns the stem into 01_Zombies/Brute/brute_1/brute_1_hammer_asset. Every
        // animation class a zombie can equip needs its own asset file.
        return zombieFolder + "_" + a_Config.MyWeapon.AnimationClassStrID + "_asset";
    }

    /// <summary>
    /// Path of the zombie prefab
    /// </summary>
    public static string GetZombiePrefabPath(AbstractZombieConfig a_Config)
    {
        // Same folder layout as the character asset, but it ends in _prefab and does not depend on
        // the weapon. For example, 01_Zombies/Brute/brute_1/brute_1_prefab.
        return "01_Zombies/" + a_Config.MyZombie.Type.ToString() + "/" + a_Config.MyZombie.AssetName + "/" + a_Config.MyZombie.AssetName + "_prefab";
    }

    /// <summary>
    /// Path of the stage prefab for a scene
    /// </summary>
    public static string GetScenePrefabPath(eScene a_sceneID)
    {
        string sceneName = SceneIdentifier.GetSceneString(a_sceneID);
        // Folder and prefab both take the scene string, so a stage prefab must sit in a folder of
        // its own name. For example, a scene string Graveyard gives Stages/Graveyard/Graveyard.
        return "Stages/" + sceneName + "/" + SceneIdentifier.GetSceneString(a_sceneID);
    }

    /// <summary>
    /// Path of the zombie store icon
    /// </summary>
    public static string GetZombieTexturePath(AbstractZombieConfig a_Config)
    {
        // PATH_ZOMBIE_ICON already ends with a slash, so none is added here. The folder comes from
        // AssetName and the file from IconName, and the two may differ.
        return PATH_ZOMBIE_ICON + a_Config.MyZombie.Type.ToString() + "/" + a_Config.MyZombie.AssetName + "/" + a_Config.MyZombie.IconName;
    }

    /// <summary>
    /// Path of the armor store icon
    /// </summary>
    public static string GetArmorTexturePath(Equipment a_equip)
    {
        // Armor icons are grouped by zombie type and then by zombie key, so each zombie keeps its
        // own armor icon folder.
        return PATH_ARMOR_ICON + a_equip.ZombieType + "/" + a_equip.ZombieKey + "/" + a_equip.IconName;
    }

    /// <summary>
    /// Path of the weapon store icon
    /// </summary>
    public static string GetWeaponTexturePath(Equipment a_equip)
    {
        // Weapon icons have no zombie key level, so all zombies of one type share one weapon icon
        // folder. Icon names must therefore be unique within that type.
        return PATH_WEAPON_ICON + a_equip.ZombieType + "/" + a_equip.IconName;
    }

    /// <summary>
    /// Path of the boost icon
    /// </summary>
    public static string GetBoostTexturePath(BoostBase a_boost)
    {
        // No folder is prefixed here, so BoostIconName must already hold the full resource path.
        return a_boost.BoostIconName;
    }

    /// <summary>
    /// Path of the IAP pack icon
    /// </summary>
    public static string GetPackTexturePath(string paclID)
    {
        // The pack id is used as the file name as it stands. For example, pack id starter gives
        // UI/UITextures/Store/IAPPacks/starter.
        return "UI/UITextures/Store/IAPPacks/" + paclID;
    }

    /// <summary>
    /// Path of the arena cube map for a scene
    /// </summary>
    public static string GetArenaCubeMapPath(eScene a_sceneID)
    {
        // Uses the cube map string for the scene, which is looked up apart from the stage name
        // used by GetScenePrefabPath.
        return "08_ArenaCubeMaps/" + SceneIdentifier.GetArenaCubeMapString(a_sceneID);
    }

    /// <summary>
    /// Path of an NPC image
    /// </summary>
    public static string GetNPCPath(string a_npc)
    {
        // PATH_NPC ends with a slash, so passing NPC_MENDER gives UI/UITextures/NPC/npc4_Mender.
        return PATH_NPC + a_npc;
    }

    /// <summary>
    /// Loads a UI texture from the given resource path
    /// </summary>
    public static Texture LoadUITexture(string _path)
    {
        // The as cast turns a loaded object of another type into null rather than an exception, so
        // callers need a null check.
        return AssetBundles.LoadResource(_path, typeof(Texture)) as Texture;
    }

#endregion Resource Paths

} // End of StringIdentifier

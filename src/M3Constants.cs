using UnityEngine;
using System;

/// <summary>
/// Game-wide settings read statically; the MonoBehaviour base adds no behaviour here.
/// </summary>
public class M3Constants: MonoBehaviour {

	public static string CURRENT_PLATFORM = "Android";

	#region Battle Field Constants
	/// <summary>
	/// The sets the gird size. Normally 5X8
	/// </summary>
	public static GridSize BATTLE_FIELD_GRID_SIZE = new GridSize(5, 8);
	public const bool BATTLE_FIELD_COMBOS_ON =  true;
	public static bool isComboAnimationsActive = true;
	public static bool DISABLE_MULTI_COMBO_BREAK = true;

	/// <summary>
	/// Enable this bool to allow a jewel to participate in more than 1 combo at a time if the combos intersect at that jewel.
	/// </summary>
	public const bool ALLOW_JEWEL_PARTICIPATES_IN_MORE_THAN_ONE_COMBO =  false;
	public const int MAXIMUM_JEWEL_REGENERATION_TRY = 7;
	public const int BIG_BOARD_ROWS = 100;

	/// <summary>
	/// Colour channels are given as 0 to 255 and divided by 255, because Unity's Color takes 0 to
	/// 1.
	/// </summary>
	public static Color BATTLE_FIELD_COLOR = new Color(81f/255f, 198f/255f, 216f/255f);
	public static Color[] BATTLE_FIELD_CELL_COLORS = {new UnityEngine.Color(1f,1f,1f,1f),new UnityEngine.Color(0.8f,0.8f,0.8f,1f)};

	public static Color HP_BAR_HEALTHY = new Color(0f/255f, 228f/255f, 27f/255f);
	/// <summary>
	/// Channels above 1 are kept as written; only the colour that results from them depends on how
	/// they are used.
	/// </summary>
	public static Color HP_BAR_WEAK_MID = new Color(1.0977777f, 1.1333333f, 0.10666667f);
	public static Color HP_BAR_WEAK_END = new Color(175f/255f, 52f/255f, 8f/255f);//175, 52, 8

	/// <summary>
	/// Size of a grid cell. Normally 93X93
	/// </summary>
	public static Vector3 BATTLE_FIELD_GRID_CELL_SIZE = new Vector2(93, 93);
	public static Vector3 BATTLE_FIELD_GRID_CELL_SPACING = new Vector2(1, 1);

	/// <summary>
	/// Max attack value user can attach by hand for this mode
	/// </summary>
	public const int MAX_ATTACK_BY_HAND = 0 ;

	/// <summary>
	/// When this flag is true, player can only move 1 jewel or combo of 3 or more jewels till board gets stable
	/// unless a combo based attack of 2X+ which will allow extra combos/combo moves
	/// if false, player can move any number of jewel/combo till there is a valid match
	/// </summary>
	public const bool RESTRICT_PLAYER_MOVES = false;

	public const TimerType BATTLE_FIELD_TIMER_TYPE = TimerType.Thumb;
	/// <summary>
	/// When this flag is true, player's jewel swap animation cannot short swap animation duration of computer's jewel  swap .
	/// </summary>
	public const bool BATTLE_FIELD_TIMER_RESTRAIN_ENABLED =  false;
	#endregion

	public const String GAME_NAME = "ObvaTix";

	#region Adjust Keys
	public const string ADJUST_IOS_KEY = "YOUR_ADJUST_IOS_APP_TOKEN";
	public const string ADJUST_ANDROID_KEY = "YOUR_ADJUST_ANDROID_APP_TOKEN";
	#endregion

	public const string GAME_VERSION = "0.62";
	public const bool SKIP_TUTORIAL = false;
	public const string BUILD_NUMBER = "82";
	/// <summary>
	/// To decouple lobby instances (build configuration)
	/// </summary>
	private const string LOBBY_SUFFIX = "";
	/// <summary>
	/// Players only meet in Photon under the same game version, so changing this number or the
	/// suffix separates them from older builds.
	/// </summary>
	public const string PHOTON_GAME_VERSION = "102" + LOBBY_SUFFIX;
	public const bool BORAD_IN_MANUAL_TRANSMISSION_MODE = false;
	public const String USER_DEFAULT_LOCATION = "United_States";

	public static int PHOTON_NETWORK_MANAGER_VIEW_ID = 1; // For photon network view

	#region local game only: Jewel Swap Animation

	/// <summary>
	/// Swap animation time in seconds
	/// </summary>
	public const float JEWEL_SWAP_ANIMATION_DURATION = 0.15f;

	public const float JEWEL_SWAP_ANIMATION_DURATION_SWAP_MATCH = 0.35f;

	/// <summary>
	/// Delay in seconds before the next state after a swap match
	/// </summary>
	public const float JEWEL_SWAP_MATCH_NEXTSTATE_DELAY = 0.12f;

	/// <summary>
	/// Animation ease type.  Ease options are:
	/// linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, 
	/// easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, 
	/// easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
	///  easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, easeInBounce
	/// </summary>
	public const iTween.EaseType JEWEL_SWAP_EASE_TYPE = iTween.EaseType.easeOutBounce;

	/// <summary>
	/// Destroy animation duration in seconds
	/// </summary>
	public const float GAME_END_JEWEL_DESTROY_DURATION = 0.03f;

	/// <summary>
	/// Computed once when the class is first used: 0.03 × 8 × 5 = 1.2 s. Changing the grid size
	/// later leaves this value as it was.
	/// </summary>
	public static float GAME_END_JEWEL_DESTROY_DURATION_ALL = GAME_END_JEWEL_DESTROY_DURATION * BATTLE_FIELD_GRID_SIZE.cols * BATTLE_FIELD_GRID_SIZE.rows;

	#endregion


	#region New Jewel Refill Animation

	/// <summary>
	/// Slide animation time in seconds
	/// </summary>
	public const float NEW_JEWEL_SLIDE_ANIMATION_DURATION = 0.12f;

	/// <summary>
	/// Animation ease type.  Ease options are:
	/// linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, 
	/// easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, 
	/// easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
	///  easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, easeInBounce
	/// </summary>
	public const iTween.EaseType NEW_JEWEL_SLIDE_EASE_TYPE = iTween.EaseType.easeOutBounce;


	#endregion
	/// <summary>
	/// Placeholder sent in place of a Facebook id.
	/// </summary>
	public const string PHOTON_DEFAULT_FACEBOOK_ID = "*";
	public const string NOT_ENOUGH_GEMS_TITLE = "Not Enough Gems!";
	public const string NOT_ENOUGH_GEMS_DESC = "You're out of Gems. Visit the Shop to get some more!";
	public const string NOT_ENOUGH_GOLD_TITLE = "Not Enough Gold!";
	public const string NOT_ENOUGH_GOLD_DESC = "You're out of Gold. Visit the Shop to get some more!";
	public const string NOT_ENOUGH_CURRENCY_BUTTON_TEXT = "Go to Shop";

	public const string WAIT = "Wait!";

	public const string OK_BUTTON_TEXT = "OK";
	/// <summary>
	/// Format string; {0} is filled with the trophy count through string.Format.
	/// </summary>
	public const string NOT_ENOUGH_TROPHIES_DESC = "You need {0} trophies to create guild.";
	public const string ALREADY_IN_A_GUILD = "Leave your current guild to join.";

	/// <summary>
	/// Names used as saved keys; renaming one loses values already stored under the old name.
	/// </summary>
	public const string UP_AUTH_TOKEN = "UP_AUTH_TOKEN";
	public const string UP_AUTH_TOKEN_EXPIRY = "UP_AUTH_TOKEN_EXPIRY";

	#region Jewel Break Animation
	public const int MIN_JEWEL_MATCHES = 3;
	/// <summary>
	/// Break animation time in seconds
	/// </summary>
	public const float JEWEL_BREAK_ANIMATION_DURATION = 0.15f;

	/// <summary>
	/// Delay in seconds before jewel break animation starts
	/// </summary>
	public const float JEWEL_BREAK_DELAY = 0.01f;

	/// <summary>
	/// Delay before giving a thumb control so it appears to the player that 
	/// the board is stable before the new jewel is actually broken (scored)
	/// </summary>
	public const float JEWEL_BREAK_GROUP_DELAY = 0.24f;

	public const float PATTERN_MATCH_ANIMATION_DURATION  = 0.25f;

	#endregion

	#region Mana and HP Animation
	public const float MANA_BAR_ANIM_DURATION = 0.02f;
	public const float MANA_BAR_FILL_SCALE_DURATION = 0.1f;
	public const iTween.EaseType MANA_BAR_FILL_SCALE_EASE_TYPE = iTween.EaseType.linear ;

	#endregion

	#region Fade Out Animation
	public const float FADE_OUT_DURATION = 0.3f;
	#endregion

	public const string KEY_USER_ID = "userId";
	public const string KEY_SERVER_USER_ID = "serverUserId";
	public const string KEY_MATCH_DRAW = "DRAW";
	public const string KEY_UNLINK_ACCOUNT = "unlink";
	public const string GAME_BOARD = "GameBoard";
	public const string KEY_MAX_HP = "maxHP";
	public const string KEY_HEALING = "healing";
	public const string KEY_HITS_TAKEN = "hitsTaken";
	public const string KEY_MAX_ATTACK = "maxAttack";
	public const string KEY_MAX_FIRE_MANA = "maxFireMana";
	public const string KEY_MAX_WATER_MANA = "maxWaterMana";
	public const string KEY_MAX_EARTH_MANA = "maxEarthMana";
	public const string KEY_LEADER_ID = "leaderID";
	public const string KEY_MINION_ID = "MinionID";

	public const string KEY_LEADERBOARD_URL = "LeaderboardURL";
	public const string KEY_PLAYER_PREF_LEADERBOARD = "UserLeaderboardURL";
	public const string KEY_PLAYER_PREF_META_DIGEST = "MetaDigest";


	#region Server Response Codes
	public const string SERVER_STATUS_CODE_KEY = "status";
	public const string SERVER_STATUS_DESC_KEY = "statusDesc";

	/// <summary>
	/// Prefixes below are appended to this base, which ends with a slash, so prefixes must not
	/// start with one.
	/// </summary>
	public const string SERVER_BASE_URL = "https://game-server.example/";
	public const string SERVER_PREFIX_MAIN = "main/";
	public const string SERVER_PREFIX_LEADERBOARD = "leaderboard/";
	public const string SERVER_PREFIX_AUTH = "auth/";
	public const string SERVER_ERROR = "error";
	public const string SERVER_REQUEST_STATE = "requestState";
	public const string SERVER_ACTUAL_REQUEST = "actualRequest";
	public const string SERVER_RESPONSE_HEADER = "responseHeader";
	public const string SERVER_RESPONSE = "response";
	public const string SERVER_STATUS = "status";

	#endregion

	#region Photon Player Time To Live
	/// <summary>
	/// Stays in milliseconds, as Photon's player time-to-live expects: 5000 is five seconds.
	/// </summary>
	public const float PHOTON_PLAYER_TTL = 5000f;
	#endregion

	#region Non-configurable rarity strings
	/// <summary>
	/// Rarity names compared as exact strings, so case matters.
	/// </summary>
	public const string STR_Common = "Common";
	public const string STR_Uncommon = "Uncommon";
	public const string STR_Rare = "Rare";
	public const string STR_Epic = "Epic";
	public const string STR_Legendary = "Legendary";
	#endregion

}

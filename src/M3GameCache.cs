/*
 * Keeps data shared between scenes in one static string-keyed dictionary: a profile backup,
 * leaderboards, owned heroes, battle decks, chests, chest type, friendly-battle and reload flags,
 * and server time. Setters store objects by reference under fixed keys, and getters cast the
 * stored value back. So each key must be written with the type its getter expects. Missing keys
 * mostly give a new empty collection, null, -1 or a default value rather than an error. Server
 * time needs SetServerTime first, because it writes both keys that the time getters read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class M3GameCache {

	public static string KEY_LEADERBOARD_GLOBAL = "LEADERBOARD_GLOBAL";
	public static string KEY_LEADERBOARD_FRIENDS = "LEADERBOARD_FRIENDS";
	private static string KEY_USER_PROFILE = "USER_PROFILE";
	private static string KEY_USER_PROFILE_OLD = "USER_PROFILE_TEMP";
	private static string KEY_USER_HEROES = "USER_HEROES";
	private static string KEY_USER_BATTLE_DECK = "BATTLE_DECK";
	private static string KEY_USER_CHEST_TYPE = "CHEST_TYPE";
	private static string KEY_USER_CHEST = "USER_CHEST";
	private static string KEY_SERVER_TIME = "KEY_SERVER_TIME";
	private static string KEY_GAME_START_TIME = "KEY_GAME_START_TIME";
	private static string KEY_RELOAD_LEADERBOARD = "RELOAD_LEADERBOARD";
	private static string KEY_FRIENDLY_BATTLE = "FRIENDLY_BATTLE";
    private static Dictionary<string, object> sharedSceneData = new Dictionary<string, object>();
	/// <summary>
	/// Replacing the dictionary through the setter drops every cached entry, and the static methods
	/// below then work on the new one.
	/// </summary>
	public static Dictionary<string, object> SharedSceneData {
        get {
            return sharedSceneData;
        }
        set {
			sharedSceneData = value;
        }
    }

	#region Game State
	public static void BackupUserProfile() {
		// Deep copy user profile
		sharedSceneData[KEY_USER_PROFILE_OLD] = new UserProfile(UserProfile.GetUserProfile());
	}

	/// <summary>
	/// Hands out the backup only once: the entry is removed, so a second call returns null until
	/// BackupUserProfile runs again.
	/// </summary>
	public static UserProfile GetBackupUserProfileAndRemoveIt()
	{
		UserProfile userProfile = null;
		if (sharedSceneData.ContainsKey(KEY_USER_PROFILE_OLD))
		{
			userProfile = (UserProfile)sharedSceneData[KEY_USER_PROFILE_OLD];
			sharedSceneData.Remove(KEY_USER_PROFILE_OLD);
		}
		return userProfile;
	}
	#endregion

	#region Leaderboard
	/// <summary>
	/// The key comes from M3Utils.GetLeaderboardName, the same lookup SetLeaderboard and
	/// IsLeaderboardExist use, so each leaderboard type has its own entry.
	/// </summary>
	public static List<LeaderboardResponse> GetLeaderboard(LeaderboardType leaderboardType)
	{
		string key = M3Utils.GetLeaderboardName(leaderboardType);
		if (sharedSceneData.ContainsKey(key))
		{
			return (List<LeaderboardResponse>)sharedSceneData[key];
		}

		return new List<LeaderboardResponse>();
	}
	#endregion

	#region User Hero
	/// <summary>
	/// Keys are hero ids as strings, e.g. hero 12 is stored under "12". The returned dictionary is
	/// the stored one, so changes made to it are kept.
	/// </summary>
	public static Dictionary<string, UserHero> GetUserHerosDicByHeroId()
	{
		if (sharedSceneData.ContainsKey(KEY_USER_HEROES))
		{
			return (Dictionary<string, UserHero>)sharedSceneData[KEY_USER_HEROES];
		}
		
		return new Dictionary<string, UserHero>();
	}

	public static void SetUserHeros(Dictionary<string, UserHero> userHeroDic)
	{
		sharedSceneData[KEY_USER_HEROES] = userHeroDic;
	}

	public static UserHero GetUserHeroByHeroId(int heroId)
	{
		Dictionary<string, UserHero> userHeroDic = GetUserHerosDicByHeroId();
		
		if (userHeroDic.ContainsKey(heroId.ToString())) {
			return userHeroDic[heroId.ToString()];
		}
		return null;
	}

	/// <summary>
	/// Collects the ids from DBManager.GetAllHeroes that have no entry in the owned-hero
	/// dictionary. With no heroes cached, every hero id is listed.
	/// </summary>
	public static List<string> GetLockedHeroes() {
		Dictionary<string, UserHero> userHeroDic = GetUserHerosDicByHeroId();
		Dictionary<string, MetaHero> heroesDic = DBManager.GetAllHeroes ();
		List<string> lockedHeroes = new List<string> ();
		foreach (KeyValuePair<string, MetaHero> kvp in heroesDic) {
			if (!userHeroDic.ContainsKey (kvp.Key)) {
				lockedHeroes.Add (kvp.Key);
			}
		}
		return lockedHeroes;
	}

	/// <summary>
	/// Merges into the dictionary GetUserHerosDicByHeroId returns. An owned hero's count grows by
	/// the new count, so 2 owned plus 3 new gives 5, and an unknown hero's object is added as is.
	/// Only a dictionary already stored by SetUserHeros keeps the result.
	/// </summary>
	public static void AddUserHeros(List<UserHero> newUserHeroList)
	{
		Dictionary<string, UserHero> userHeroDic = GetUserHerosDicByHeroId();
		for(int i = 0 ; i < newUserHeroList.Count ; i ++)
		{
			UserHero newUserHero = newUserHeroList[i];
			UserHero loopUserHero = null;
			if(userHeroDic.ContainsKey(newUserHero.HeroId.ToString()))
			{
				loopUserHero = userHeroDic[newUserHero.HeroId.ToString()];
				loopUserHero.SetCount(loopUserHero.Count + newUserHero.Count);
			}
			else
			{
				// The incoming object itself is stored. A later entry with the same id in this
				// list therefore adds its count to this object.
				userHeroDic.Add(newUserHero.HeroId.ToString(), newUserHero);
			}
		}
	}
	#endregion



	#region User Battle Deck
	public static List<BattleDeck> GetBattleDeckList()
	{
		if (sharedSceneData.ContainsKey(KEY_USER_BATTLE_DECK))
		{
			return (List<BattleDeck>)sharedSceneData[KEY_USER_BATTLE_DECK];
		}
		
		return new List<BattleDeck>();
	}

	/// <summary>
	/// Returns the first deck flagged IsDefault, in list order. It returns null when no list is
	/// cached or no deck is flagged.
	/// </summary>
	public static BattleDeck GetDefaultBattleDeck()
	{
		if (sharedSceneData.ContainsKey(KEY_USER_BATTLE_DECK))
		{
			List<BattleDeck> battleDeckList = (List<BattleDeck>)sharedSceneData[KEY_USER_BATTLE_DECK];
			foreach(BattleDeck deck in battleDeckList)
			{
				if(deck.IsDefault) return deck;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Removes every entry, including the profile backup and server time. GetServerTime then
	/// returns -1 until SetServerTime runs again.
	/// </summary>
	public static void ClearCache()
	{
		sharedSceneData.Clear();
	}
	#endregion

	#region Server Time
	/// <summary>
	/// The stored server value plus the seconds elapsed since it was stored. SetServerTime(1000) at
	/// realtimeSinceStartup 20.0, read at 25.5, gives 1005.5. The result is -1 if the value was
	/// never set.
	/// </summary>
	public static double GetServerTime()
	{
		if (sharedSceneData.ContainsKey(KEY_SERVER_TIME))
		{
			int serverTime = (int)sharedSceneData[KEY_SERVER_TIME];
			double secondSinceServerDateTime = GetTimeSinceGameStart();
			
			return serverTime + secondSinceServerDateTime;
		}
		
		return -1;
	}

	/// <summary>
	/// The value last passed to SetServerTime, with no elapsed time added, or -1 if it was never
	/// set.
	/// </summary>
	public static double GetServerStartTime()
	{
		if (sharedSceneData.ContainsKey(KEY_SERVER_TIME))
		{
			int serverTime = (int)sharedSceneData[KEY_SERVER_TIME];
			return serverTime;
		}
		return -1;
	}

	/// <summary>
	/// Reads the start key without a check, so the lookup throws KeyNotFoundException unless
	/// SetServerTime has run. GetServerTime guards this through the server-time key, which
	/// SetServerTime writes alongside it.
	/// </summary>
	public static double GetTimeSinceGameStart()
	{
			float gameStartTime = (float)sharedSceneData[KEY_GAME_START_TIME];
			double secondSinceServerDateTime = Time.realtimeSinceStartup - gameStartTime;
		return secondSinceServerDateTime;
	}
	#endregion

	#region User Chest
	/// <summary>
	/// The dictionary passed in is the one stored, so RemoveChestFromUserChests changes the
	/// caller's dictionary too.
	/// </summary>
	public static void SetUserChestDic(Dictionary <ChestSlotType, ChestResponse> userChestList)
	{
		sharedSceneData[KEY_USER_CHEST] = userChestList;
	}
	
	public static Dictionary <ChestSlotType, ChestResponse> GetUserChestsDic()
	{
		if (sharedSceneData.ContainsKey(KEY_USER_CHEST))
		{
			return (Dictionary <ChestSlotType, ChestResponse>)sharedSceneData[KEY_USER_CHEST];
		}
		
		return new Dictionary<ChestSlotType, ChestResponse>();
	}

	/// <summary>
	/// Does nothing when no chests are cached or the slot has no entry.
	/// </summary>
	public static void RemoveChestFromUserChests(ChestSlotType slotType)
	{
		if (sharedSceneData.ContainsKey(KEY_USER_CHEST)) {
			Dictionary <ChestSlotType, ChestResponse> userChestList = (Dictionary <ChestSlotType, ChestResponse>)sharedSceneData [KEY_USER_CHEST];
			if (userChestList.ContainsKey (slotType)) {
				userChestList.Remove(slotType);
			}
		}
	}

	#endregion

	#region Set functions
	public static void SetBattleDeckList(List<BattleDeck> userBattleDeck) {
		sharedSceneData[KEY_USER_BATTLE_DECK] = userBattleDeck;
	}

	/// <summary>
	/// A null list is ignored, leaving any earlier leaderboard of that type in place.
	/// </summary>
	public static void SetLeaderboard(LeaderboardType leaderboardType, List<LeaderboardResponse> leaderboardList)
	{
		if (leaderboardList != null)
		{
			string key = M3Utils.GetLeaderboardName(leaderboardType);
			sharedSceneData[key] = leaderboardList;
		}
	}

	public static bool IsLeaderboardExist(LeaderboardType leaderboardType)
	{
		return sharedSceneData.ContainsKey(M3Utils.GetLeaderboardName(leaderboardType));
	}


	public static void SetBattleChestType(ChestType chestType) {
		sharedSceneData[KEY_USER_CHEST_TYPE] = chestType;
	}

	/// <summary>
	/// ChestType.NONE is returned when no chest type has been set.
	/// </summary>
	public static ChestType GetBattleChestType()
	{
		if (sharedSceneData.ContainsKey(KEY_USER_CHEST_TYPE))
		{
			return (ChestType)sharedSceneData[KEY_USER_CHEST_TYPE];
		}
		
		return ChestType.NONE;
	}

	/// <summary>Whether the battle being started is a friendly one (no trophies at stake).</summary>
	public static void SetIsFriendlyBattle(bool isFriendlyBattle)
	{
		sharedSceneData[KEY_FRIENDLY_BATTLE] = isFriendlyBattle;
	}

	/// <summary>
	/// False when the flag has never been set, as after ClearCache.
	/// </summary>
	public static bool GetIsFriendlyBattle()
	{
		return sharedSceneData.ContainsKey(KEY_FRIENDLY_BATTLE) && (bool)sharedSceneData[KEY_FRIENDLY_BATTLE];
	}

	public static void SetLeaderboardReloadFlag(bool isReloadRequired)
	{
		sharedSceneData[KEY_RELOAD_LEADERBOARD] = isReloadRequired;
	}

	/// <summary>
	/// A missing flag is written as false before it is read, so after this call the key exists.
	/// </summary>
	public static bool GetLeaderboardReloadFlag()
	{
		if (!sharedSceneData.ContainsKey(KEY_RELOAD_LEADERBOARD))
			sharedSceneData[KEY_RELOAD_LEADERBOARD] = false;
		return (bool)sharedSceneData[KEY_RELOAD_LEADERBOARD];
	}
	#endregion
	
	/// <summary>
	/// The server time and the seconds since the app started are stored together; GetServerTime
	/// adds the time passed since this moment.
	/// </summary>
	public static void SetServerTime(int time) {
		sharedSceneData[KEY_SERVER_TIME] = time;

		sharedSceneData[KEY_GAME_START_TIME] = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// The kind of friendly battle being set up; NONE makes the next battle not a friendly one.
	/// </summary>
	public static void SetFriendlyBattleType(M3FriendlyBattleController.FriendlyBattleType type)
	{
		SetIsFriendlyBattle(type != M3FriendlyBattleController.FriendlyBattleType.NONE);
	}
}

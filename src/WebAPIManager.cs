using System;
using System.Collections.Generic;

/// <summary>
/// The game's calls to its server. Each posts its parameters to one endpoint and hands the reply,
/// in the keys of M3Constants, to the callback; APIResponseManager reads it.
/// </summary>
public class WebAPIManager
{
	#region Endpoints
	const string API_CREATE_SESSION = "createSession";
	const string API_UPDATE_PROFILE = "updateProfile";
	const string API_RESTORE_USER_STATE = "restoreUserState";
	const string API_GET_META_INFO = "getMetaInfo";
	const string API_GET_SERVER_TIME = "getServerTime";
	const string API_GET_USER_LOCATION = "getUserLocation";
	const string API_GET_LEADERBOARD = "getLeaderboard";
	const string API_GET_USER_PROFILE = "getUserProfile";
	const string API_GET_USER_HEROS = "getUserHeros";
	const string API_GET_BATTLE_DECK = "getBattleDeck";
	const string API_UPDATE_BATTLE_DECK = "updateBattleDeck";
	const string API_UPGRADE_HERO = "upgradeHero";
	const string API_SELECT_LEADER = "selectLeader";
	const string API_GET_USER_CHEST = "getUserChest";
	const string API_UPDATE_NICK = "updateNick";
	const string API_GET_LINK_DEVICE_PIN = "getLinkDevicePin";
	const string API_VERIFY_LINK_DEVICE_PIN = "verifyLinkDevicePin";
	const string API_LINK_NEW_DEVICE = "linkNewDevice";
	const string API_OPEN_USER_CHEST = "openUserChest";
	const string API_OPEN_FREE_USER_CHEST = "openFreeUserChest";
	const string API_UNLOCK_USER_CHEST = "unlockUserChest";
	const string API_PURCHASE_FROM_STORE = "purchaseFromStore";
	const string API_GET_HERO_OFFERS = "getHeroOffers";
	const string API_INAPP_VERIFY_AND_REWARD = "inappVerifyAndReward";
	const string API_BATTLE_RESULT = "battleResult";
	#endregion

	static JSONRequestObject sendRequest(string baseUrl, string api, Dictionary<string, object> parameters, Action<Dictionary<string, object>> callback)
	{
		JSONRequestObject request = new JSONRequestObject(baseUrl + api, parameters, callback);
		JSONRequestManager.SharedInstance().SendRequest(request);
		return request;
	}

	#region Session
	/// <summary>
	/// Makes a new account on the server; the reply holds its user.
	/// </summary>
	public static void CreateSession(Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["platform"] = M3Constants.CURRENT_PLATFORM;
		sendRequest(APIContextManager.URL_AUTH, API_CREATE_SESSION, parameters, callback);
	}

	/// <summary>
	/// Sends the social ids of the signed-in player. When another account already holds one of
	/// them, the reply carries that account under "old_user" and the ids stay with it.
	/// </summary>
	public static void UpdateProfile(User user, Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_AUTH, API_UPDATE_PROFILE, userParameters(user), callback);
	}

	/// <summary>
	/// Takes over the earlier account holding the user's social ids; the reply holds that account
	/// with a new session.
	/// </summary>
	public static void RestoreUserState(User user, Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_AUTH, API_RESTORE_USER_STATE, userParameters(user), callback);
	}

	static Dictionary<string, object> userParameters(User user)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["facebook_id"] = user.FacebookId;
		parameters["game_center_id"] = user.GameCenterId;
		return parameters;
	}
	#endregion

	#region Static data
	public static void GetMetaInfo(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_META_INFO, null, callback);
	}

	public static void GetServerTime(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_SERVER_TIME, null, callback);
	}

	public static void GetUserLocation(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_USER_LOCATION, null, callback);
	}

	/// <summary>
	/// leaderboardNames is a comma-separated list; the reply has one list per name.
	/// </summary>
	public static void GetLeaderboard(string leaderboardNames, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["names"] = leaderboardNames;
		sendRequest(APIContextManager.URL_LEADERBOARD, API_GET_LEADERBOARD, parameters, callback);
	}
	#endregion

	#region User data
	public static void GetUserProfile(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_USER_PROFILE, null, callback);
	}

	public static void GetUserHeros(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_USER_HEROS, null, callback);
	}

	public static void GetBattleDeck(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_BATTLE_DECK, null, callback);
	}

	/// <summary>
	/// Replaces the heroes of the player's deck at position; heroIds are hero ids, leader first.
	/// </summary>
	public static void UpdateBattleDeck(int position, int[] heroIds, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["position"] = position;
		parameters["hero_ids"] = heroIds;
		sendRequest(APIContextManager.URL_MAIN, API_UPDATE_BATTLE_DECK, parameters, callback);
	}

	/// <summary>
	/// Raises the hero's card level for the cards and gold the next level needs; the reply holds
	/// the player's heroes and profile after it.
	/// </summary>
	public static void UpgradeHero(int heroId, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["hero_id"] = heroId;
		sendRequest(APIContextManager.URL_MAIN, API_UPGRADE_HERO, parameters, callback);
	}

	/// <summary>
	/// A new player's pick: the server gives the starting heroes and a battle deck led by leaderId.
	/// </summary>
	public static void SelectLeader(int leaderId, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["leader_id"] = leaderId;
		sendRequest(APIContextManager.URL_MAIN, API_SELECT_LEADER, parameters, callback);
	}

	public static void GetUserChest(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_USER_CHEST, null, callback);
	}

	public static void UpdateNick(string nick, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["nick"] = nick;
		sendRequest(APIContextManager.URL_MAIN, API_UPDATE_NICK, parameters, callback);
	}
	#endregion

	#region Link device
	public static void GetLinkDevicePin(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_AUTH, API_GET_LINK_DEVICE_PIN, null, callback);
	}

	public static void VerifyLinkDevicePin(string pin, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["pin"] = pin;
		sendRequest(APIContextManager.URL_AUTH, API_VERIFY_LINK_DEVICE_PIN, parameters, callback);
	}

	public static void LinkNewDevice(string pin, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["pin"] = pin;
		sendRequest(APIContextManager.URL_AUTH, API_LINK_NEW_DEVICE, parameters, callback);
	}
	#endregion

	#region Battle
	/// <summary>
	/// The end of a battle: the winner's user id, or M3Constants.KEY_MATCH_DRAW; chestType is the
	/// chest the battle was set to give (ChestType.NONE: the server draws one).
	/// </summary>
	public static void BattleResult(string winnerId, string opponentId, ChestType chestType, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["winner_id"] = winnerId;
		parameters["opponent_id"] = opponentId;
		parameters["chest_type"] = (int)chestType;
		sendRequest(APIContextManager.URL_MAIN, API_BATTLE_RESULT, parameters, callback);
	}
	#endregion

	#region Chests
	/// <summary>
	/// openNow pays gems for a chest still locked; isTutorial and chestCount mark the tutorial's
	/// first and second chest.
	/// </summary>
	public static void OpenUserChest(int slot, bool openNow, Action<Dictionary<string, object>> callback, bool isTutorial, int chestCount)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["slot"] = slot;
		parameters["open_now"] = openNow;
		parameters["is_tutorial"] = isTutorial;
		parameters["chest_count"] = chestCount;
		sendRequest(APIContextManager.URL_MAIN, API_OPEN_USER_CHEST, parameters, callback);
	}

	public static void OpenFreeUserChest(string userId, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["user_id"] = userId;
		sendRequest(APIContextManager.URL_MAIN, API_OPEN_FREE_USER_CHEST, parameters, callback);
	}

	public static void UnlockUserChest(int slot, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["slot"] = slot;
		sendRequest(APIContextManager.URL_MAIN, API_UNLOCK_USER_CHEST, parameters, callback);
	}
	#endregion

	#region Store
	/// <summary>
	/// heroId and heroCount are -1 for store items that are not cards.
	/// </summary>
	public static void PurchaseFromStore(string userId, int storeId, int heroId, int heroCount, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["user_id"] = userId;
		parameters["store_id"] = storeId;
		parameters["hero_id"] = heroId;
		parameters["hero_count"] = heroCount;
		sendRequest(APIContextManager.URL_MAIN, API_PURCHASE_FROM_STORE, parameters, callback);
	}

	public static void GetHeroOffers(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, API_GET_HERO_OFFERS, null, callback);
	}

	/// <summary>
	/// Returns the request so the caller can keep it in OfflineRequestManager until it is answered.
	/// </summary>
	public static JSONRequestObject InappVerifyAndReward(string transId, string prodId, string receipt, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["transaction_id"] = transId;
		parameters["product_id"] = prodId;
		parameters["receipt"] = receipt;
		return sendRequest(APIContextManager.URL_MAIN, API_INAPP_VERIFY_AND_REWARD, parameters, callback);
	}
	#endregion
	#region Guilds
	/// <summary>
	/// The guild calls; fizzId is the player's chat user, whom the guild's chat room takes in.
	/// </summary>
	public static void CreateGuild(string name, string desc, int guildType, int emblemId, int requiredTrophies, string fizzId, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = guildParameters(name, desc, guildType, emblemId, requiredTrophies);
		parameters["fizz_id"] = fizzId;
		sendRequest(APIContextManager.URL_MAIN, "createGuild", parameters, callback);
	}

	public static void UpdateGuild(string name, string desc, int guildType, int emblemId, int requiredTrophies, Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, "updateGuild", guildParameters(name, desc, guildType, emblemId, requiredTrophies), callback);
	}

	static Dictionary<string, object> guildParameters(string name, string desc, int guildType, int emblemId, int requiredTrophies)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["name"] = name;
		parameters["desc"] = desc;
		parameters["guild_type"] = guildType;
		parameters["emblem_id"] = emblemId;
		parameters["required_trophies"] = requiredTrophies;
		return parameters;
	}

	public static void SearchGuild(string name, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["name"] = name;
		sendRequest(APIContextManager.URL_MAIN, "searchGuild", parameters, callback);
	}

	public static void GetTopGuilds(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, "getTopGuilds", null, callback);
	}

	public static void GetGuildInfo(int guildId, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["guild_id"] = guildId;
		sendRequest(APIContextManager.URL_MAIN, "getGuildInfo", parameters, callback);
	}

	/// <summary>
	/// Joins an open guild, or asks to join a closed one.
	/// </summary>
	public static void JoinGuild(int guildId, string fizzId, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["guild_id"] = guildId;
		parameters["fizz_id"] = fizzId;
		sendRequest(APIContextManager.URL_MAIN, "joinGuild", parameters, callback);
	}

	public static void LeaveGuild(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, "leaveGuild", null, callback);
	}

	public static void DeleteGuild(Action<Dictionary<string, object>> callback)
	{
		sendRequest(APIContextManager.URL_MAIN, "deleteGuild", null, callback);
	}

	public static void AcceptGuild(int[] requestIds, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["request_ids"] = requestIds;
		sendRequest(APIContextManager.URL_MAIN, "acceptGuild", parameters, callback);
	}

	public static void RejectGuild(int[] requestIds, Action<Dictionary<string, object>> callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["request_ids"] = requestIds;
		sendRequest(APIContextManager.URL_MAIN, "rejectGuild", parameters, callback);
	}
	#endregion
}

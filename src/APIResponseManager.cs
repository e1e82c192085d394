using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Reads the replies WebAPIManager hands to its callbacks. The payload of a reply is its
/// "response" entry; a parse method returns null or an empty collection when the payload lacks
/// what it reads.
/// </summary>
public class APIResponseManager
{
	/// <summary>
	/// The status the server sends with a reply that did what was asked.
	/// </summary>
	public const int STATUS_OK = 200;

	/// <summary>
	/// True when the request got a reply, the server reports success and a payload came with it.
	/// </summary>
	public static bool IsValidResponse(Dictionary<string, object> response)
	{
		if (response == null || response.ContainsKey(M3Constants.SERVER_ERROR))
			return false;
		if (!response.ContainsKey(M3Constants.SERVER_REQUEST_STATE) || Convert.ToInt32(response[M3Constants.SERVER_REQUEST_STATE]) != (int)JSONRequestState.STATE_SUCCESS)
			return false;
		if (!response.ContainsKey(M3Constants.SERVER_STATUS_CODE_KEY) || Convert.ToInt32(response[M3Constants.SERVER_STATUS_CODE_KEY]) != STATUS_OK)
			return false;
		return getPayload(response) != null;
	}

	/// <summary>
	/// The server's description of what failed, else the transport error, else an empty string.
	/// </summary>
	public static string ParseErrorResponse(Dictionary<string, object> response)
	{
		if (response == null)
			return string.Empty;
		if (response.ContainsKey(M3Constants.SERVER_STATUS_DESC_KEY) && response[M3Constants.SERVER_STATUS_DESC_KEY] != null)
			return Convert.ToString(response[M3Constants.SERVER_STATUS_DESC_KEY]);
		if (response.ContainsKey(M3Constants.SERVER_ERROR) && response[M3Constants.SERVER_ERROR] != null)
			return Convert.ToString(response[M3Constants.SERVER_ERROR]);
		return string.Empty;
	}

	static Dictionary<string, object> getPayload(Dictionary<string, object> response)
	{
		if (response == null || !response.ContainsKey(M3Constants.SERVER_RESPONSE))
			return null;
		return response[M3Constants.SERVER_RESPONSE] as Dictionary<string, object>;
	}

	static Dictionary<string, object> getPayloadEntry(Dictionary<string, object> response, string key)
	{
		Dictionary<string, object> payload = getPayload(response);
		if (payload == null || !payload.ContainsKey(key))
			return null;
		return payload[key] as Dictionary<string, object>;
	}

	static object[] getPayloadArray(Dictionary<string, object> response, string key)
	{
		Dictionary<string, object> payload = getPayload(response);
		if (payload == null || !payload.ContainsKey(key))
			return new object[0];
		return (payload[key] as object[]) ?? new object[0];
	}

	#region Static data
	/// <summary>
	/// Gives the database's download path and md5, and takes the server's settings and gates into
	/// ServerConfigurableValues.
	/// </summary>
	public static void ParseMetaInfoResponse(Dictionary<string, object> response, ref string dbPath, ref string dbMD5Hash)
	{
		Dictionary<string, object> payload = getPayload(response);
		if (payload == null)
			return;

		if (payload.ContainsKey("db_path"))
			dbPath = Convert.ToString(payload["db_path"]);
		if (payload.ContainsKey("db_md5"))
			dbMD5Hash = Convert.ToString(payload["db_md5"]);

		ServerConfigurableValues.Instance.SetGates(payload);
		Dictionary<string, object> config = getPayloadEntry(response, "config");
		if (config != null)
			ServerConfigurableValues.Instance.SetValues(config);
	}

	/// <summary>
	/// Server time in seconds; 0 when absent.
	/// </summary>
	public static int ParseServerTimeResponse(Dictionary<string, object> response)
	{
		Dictionary<string, object> payload = getPayload(response);
		if (payload == null || !payload.ContainsKey("server_time"))
			return 0;
		return Convert.ToInt32(payload["server_time"]);
	}

	/// <summary>
	/// Falls back to M3Constants.USER_DEFAULT_LOCATION when the reply names none.
	/// </summary>
	public static string ParseUserLocation(Dictionary<string, object> response)
	{
		Dictionary<string, object> payload = getPayload(response);
		if (payload == null || !payload.ContainsKey("location") || string.IsNullOrEmpty(Convert.ToString(payload["location"])))
			return M3Constants.USER_DEFAULT_LOCATION;
		return Convert.ToString(payload["location"]);
	}

	/// <summary>
	/// One list per board name the reply holds, in rank order.
	/// </summary>
	public static Dictionary<string, List<LeaderboardResponse>> ParseLeaderboardsResponse(Dictionary<string, object> response)
	{
		Dictionary<string, List<LeaderboardResponse>> result = new Dictionary<string, List<LeaderboardResponse>>();
		Dictionary<string, object> boards = getPayloadEntry(response, "leaderboards");
		if (boards == null)
			return result;

		foreach (KeyValuePair<string, object> board in boards)
		{
			List<LeaderboardResponse> rows = new List<LeaderboardResponse>();
			object[] entries = (board.Value as object[]) ?? new object[0];
			foreach (object entry in entries)
			{
				rows.Add(LeaderboardResponse.Parse((Dictionary<string, object>)entry));
			}
			result[board.Key] = rows;
		}
		return result;
	}
	#endregion

	#region User data
	public static UserProfile ParseUserProfileResponse(Dictionary<string, object> response)
	{
		Dictionary<string, object> dictProfile = getPayloadEntry(response, "user_profile");
		if (dictProfile == null)
			return null;
		return UserProfile.Parse(dictProfile);
	}

	public static User ParseUser(Dictionary<string, object> response)
	{
		return parseUser(getPayloadEntry(response, "user"));
	}

	/// <summary>
	/// The earlier account the server found for the social ids sent, or null.
	/// </summary>
	public static User ParseOldUser(Dictionary<string, object> response)
	{
		return parseUser(getPayloadEntry(response, "old_user"));
	}

	/// <summary>
	/// Whether the account in the reply's "user" entry has chosen its leader.
	/// </summary>
	public static bool ParseIsLeaderSelected(Dictionary<string, object> response)
	{
		Dictionary<string, object> dictUser = getPayloadEntry(response, "user");
		return dictUser != null && dictUser.ContainsKey("leader_selected") && Convert.ToBoolean(dictUser["leader_selected"]);
	}

	static User parseUser(Dictionary<string, object> dictUser)
	{
		if (dictUser == null)
			return null;
		return new User(
			readString(dictUser, "id"),
			readString(dictUser, "session_id"),
			readString(dictUser, "username"),
			readString(dictUser, "facebook_id"),
			readString(dictUser, "device_id"),
			readString(dictUser, "game_center_id"));
	}

	static string readString(Dictionary<string, object> dict, string key)
	{
		return dict.ContainsKey(key) && dict[key] != null ? Convert.ToString(dict[key]) : string.Empty;
	}

	/// <summary>
	/// The player's heroes keyed by hero id as a string.
	/// </summary>
	public static Dictionary<string, UserHero> ParseUserHeroResponse(Dictionary<string, object> response)
	{
		Dictionary<string, UserHero> userHeros = new Dictionary<string, UserHero>();
		foreach (object obj in getPayloadArray(response, "user_heroes"))
		{
			UserHero userHero = UserHero.Parse((Dictionary<string, object>)obj);
			userHeros[userHero.HeroId.ToString()] = userHero;
		}
		return userHeros;
	}

	/// <summary>
	/// Each deck names its heroes by id, leader first; the cards are the player's heroes already in
	/// M3GameCache, so the heroes must be cached before the decks are read.
	/// </summary>
	public static List<BattleDeck> ParseBattleDeckResponse(Dictionary<string, object> response)
	{
		List<BattleDeck> battleDeckList = new List<BattleDeck>();
		foreach (object obj in getPayloadArray(response, "battle_decks"))
		{
			Dictionary<string, object> dictDeck = (Dictionary<string, object>)obj;
			object[] heroIds = dictDeck.ContainsKey("hero_ids") ? ((dictDeck["hero_ids"] as object[]) ?? new object[0]) : new object[0];
			UserHero[] userHeroes = new UserHero[heroIds.Length];
			for (int i = 0; i < heroIds.Length; i++)
			{
				userHeroes[i] = M3GameCache.GetUserHeroByHeroId(Convert.ToInt32(heroIds[i]));
			}
			bool isActive = dictDeck.ContainsKey("is_active") && Convert.ToBoolean(dictDeck["is_active"]);
			string userId = readString(dictDeck, "user_id");
			int position = dictDeck.ContainsKey("position") ? Convert.ToInt32(dictDeck["position"]) : 0;
			battleDeckList.Add(new BattleDeck(isActive, heroIds.Length, userHeroes, userId, position));
		}
		return battleDeckList;
	}

	/// <summary>
	/// The player's chests keyed by the slot each sits in.
	/// </summary>
	public static Dictionary<ChestSlotType, ChestResponse> ParseUserChests(Dictionary<string, object> response)
	{
		Dictionary<ChestSlotType, ChestResponse> userChests = new Dictionary<ChestSlotType, ChestResponse>();
		foreach (object obj in getPayloadArray(response, "user_chests"))
		{
			ChestResponse chest = ChestResponse.Parse((Dictionary<string, object>)obj);
			userChests[chest.chestSlot] = chest;
		}
		return userChests;
	}
	#endregion

	#region Battle
	/// <summary>
	/// A battle's reward: the winner's trophies, gold, gems and chest ("win_reward", empty for a
	/// loss or a draw) and the trophies a loss took ("lose_reward").
	/// </summary>
	public static BattleRewardResponse ParseBattleResult(Dictionary<string, object> response)
	{
		Dictionary<string, object> payload = getPayload(response);
		Dictionary<string, object> win = getPayloadEntry(response, "win_reward") ?? new Dictionary<string, object>();
		int lose = payload.ContainsKey("lose_reward") ? Convert.ToInt32(payload["lose_reward"]) : 0;
		return new BattleRewardResponse(BattleWinReward.Parse(win), lose);
	}
	#endregion

	#region Chests
	/// <summary>
	/// The gold, gems and heroes a chest gave, from the payload's "reward" entry.
	/// </summary>
	public static ChestReward ParseOpenChest(Dictionary<string, object> response)
	{
		Dictionary<string, object> reward = getPayloadEntry(response, "reward");
		if (reward == null)
			return null;
		return new ChestReward(reward);
	}

	/// <summary>
	/// The chest whose unlocking just started, from the payload's "user_chest" entry.
	/// </summary>
	public static ChestResponse ParseUnlockChest(Dictionary<string, object> response)
	{
		Dictionary<string, object> chest = getPayloadEntry(response, "user_chest");
		if (chest == null)
			return null;
		return ChestResponse.Parse(chest);
	}
	#endregion

	#region Store
	/// <summary>
	/// The day's card offers keyed by hero id as a string, each with the shop's prices for its rarity
	/// and the cards bought today; level and cards owned are the player's cached ones (the card shop
	/// reads them again from the cache).
	/// </summary>
	public static Dictionary<string, StoreHero> ParseGetStoreHeroOffersResponse(Dictionary<string, object> response)
	{
		Dictionary<string, StoreHero> offers = new Dictionary<string, StoreHero>();
		foreach (object obj in getPayloadArray(response, "hero_offers"))
		{
			Dictionary<string, object> offer = (Dictionary<string, object>)obj;
			int heroId = Convert.ToInt32(offer["hero_id"]);
			UserHero userHero = M3GameCache.GetUserHeroByHeroId(heroId);
			offers[heroId.ToString()] = new StoreHero(heroId, Convert.ToInt32(offer["store_id"]), DBManager.getMetaHeroById(heroId),
				userHero == null ? 1 : userHero.Level, userHero == null ? 0 : userHero.Count, Convert.ToInt32(offer["cost"]),
				Convert.ToInt32(offer["multiplier"]), Convert.ToInt32(offer["purchased"]), Convert.ToInt32(offer["purchase_limit"]),
				0, string.Empty);
		}
		return offers;
	}

	/// <summary>
	/// Seconds until the offers change, at the next UTC day; 0 when absent.
	/// </summary>
	public static int ParseDateStoreHeroOffersResponse(Dictionary<string, object> response)
	{
		Dictionary<string, object> payload = getPayload(response);
		if (payload == null || !payload.ContainsKey("date"))
			return 0;
		return Convert.ToInt32(payload["date"]);
	}
	#endregion

	#region Link device
	public static string ParseLinkDevicePin(Dictionary<string, object> response)
	{
		Dictionary<string, object> payload = getPayload(response);
		if (payload == null || !payload.ContainsKey("pin") || payload["pin"] == null)
			return null;
		return Convert.ToString(payload["pin"]);
	}
	#endregion
}

using System;
using System.Collections.Generic;

/// <summary>
/// The player's profile as the server last sent it, with the local changes made since (currency
/// spent, experience gained). One profile is current at a time; see Get/SetUserProfile.
/// </summary>
public class UserProfile
{
	static UserProfile _currentProfile = new UserProfile();

	string _userId = string.Empty;
	string _nick = string.Empty;
	int _trophies;
	int _maxTrophies;
	int _gold;
	int _gems;
	int _userLevel;
	int _userExperience;
	int _arenaLevel;
	int _wins;
	int _totalBattles;
	int _battleStars;
	int _lastFreeChestOpenedTime;
	int _lastStarChestReceivedTime;
	float _aiAttackFrequency;
	bool _isFBConnected;
	GuildData _guild;

	public UserProfile()
	{
		ResetProfile();
	}

	/// <summary>
	/// Copies every value, so later changes to either profile leave the other as it was.
	/// </summary>
	public UserProfile(UserProfile other)
	{
		_userId = other._userId;
		_nick = other._nick;
		_trophies = other._trophies;
		_maxTrophies = other._maxTrophies;
		_gold = other._gold;
		_gems = other._gems;
		_userLevel = other._userLevel;
		_userExperience = other._userExperience;
		_arenaLevel = other._arenaLevel;
		_wins = other._wins;
		_totalBattles = other._totalBattles;
		_battleStars = other._battleStars;
		_lastFreeChestOpenedTime = other._lastFreeChestOpenedTime;
		_lastStarChestReceivedTime = other._lastStarChestReceivedTime;
		_aiAttackFrequency = other._aiAttackFrequency;
		_isFBConnected = other._isFBConnected;
		_guild = other._guild;
	}

	public static UserProfile GetUserProfile()
	{
		return _currentProfile;
	}

	public static void SetUserProfile(UserProfile userProfile)
	{
		_currentProfile = userProfile;
	}

	#region Properties
	public string UserId { get { return _userId; } }
	public string Nick { get { return _nick; } }
	public int Trophies { get { return _trophies; } }
	public int MaxTrophies { get { return _maxTrophies; } }
	public int Gold { get { return _gold; } }
	public int Gems { get { return _gems; } }
	public int UserLevel { get { return _userLevel; } }
	/// <summary>
	/// Experience gathered over all levels; a level is reached when this meets its row's value.
	/// </summary>
	public int UserExperience { get { return _userExperience; } }
	public int ArenaLevel { get { return _arenaLevel; } }
	public int Wins { get { return _wins; } }
	public int TotalBattles { get { return _totalBattles; } }
	public int BattleStars { get { return _battleStars; } }
	/// <summary>
	/// Server time in seconds.
	/// </summary>
	public int LastFreeChestOpenedTime { get { return _lastFreeChestOpenedTime; } }
	/// <summary>
	/// Server time in seconds.
	/// </summary>
	public int LastStarChestReceivedTime { get { return _lastStarChestReceivedTime; } }
	/// <summary>
	/// Seconds between the AI opponent's actions.
	/// </summary>
	public float AIAttackFrequency { get { return _aiAttackFrequency; } }
	public bool IsFBConnected { get { return _isFBConnected; } }
	/// <summary>
	/// The player's guild, null when in none.
	/// </summary>
	public GuildData Guild { get { return _guild; } }
	#endregion

	#region Guild
	public void SetGuild(GuildData guild)
	{
		_guild = guild;
	}

	/// <summary>
	/// The player's GuildConstants.Role in its guild as a number, 0 (None) when in no guild.
	/// </summary>
	public int GetRole()
	{
		if (_guild == null || !_guild.Members.ContainsKey(_userId))
			return (int)GuildConstants.Role.None;
		return (int)_guild.Members[_userId].Role;
	}

	/// <summary>
	/// Whether the player may found a guild: in none yet, with the trophies and the gems the settings ask.
	/// </summary>
	public GuildConstants.Validation CanCreateGuild(GuildSettings settings)
	{
		if (_guild != null)
			return GuildConstants.Validation.AlreadyInGuild;
		if (_trophies < settings.RequiredTrophies)
			return GuildConstants.Validation.NotEnoughLevel;
		if (_gems < settings.CreationCost)
			return GuildConstants.Validation.NotEnoughGems;
		return GuildConstants.Validation.OK;
	}
	#endregion

	#region Local changes
	/// <summary>
	/// A negative amount spends.
	/// </summary>
	public void AddGems(int gems)
	{
		_gems += gems;
	}

	/// <summary>
	/// A negative amount spends.
	/// </summary>
	public void AddGold(int gold)
	{
		_gold += gold;
	}

	/// <summary>
	/// Experience stops at the top level's value.
	/// </summary>
	public void IncrementUserExperience(int experience)
	{
		_userExperience += experience;
		Dictionary<int, UserExperience> levels = DBManager.getUserExperienceData();
		if (levels.ContainsKey(UserExperienceUtil.UseExperienceMaxLevel))
		{
			int maxExperience = levels[UserExperienceUtil.UseExperienceMaxLevel].Experience;
			if (_userExperience > maxExperience)
				_userExperience = maxExperience;
		}
	}

	public void IncrementUserLevel()
	{
		_userLevel++;
	}

	/// <summary>
	/// Back to a profile that belongs to no one.
	/// </summary>
	public void ResetProfile()
	{
		_userId = string.Empty;
		_nick = string.Empty;
		_trophies = 0;
		_maxTrophies = 0;
		_gold = 0;
		_gems = 0;
		_userLevel = 1;
		_userExperience = 0;
		_arenaLevel = 1;
		_wins = 0;
		_totalBattles = 0;
		_battleStars = 0;
		_lastFreeChestOpenedTime = 0;
		_lastStarChestReceivedTime = 0;
		_aiAttackFrequency = 1.2f;
		_isFBConnected = false;
		_guild = null;
	}
	#endregion

	/// <summary>
	/// Absent keys keep the values of a reset profile.
	/// </summary>
	public static UserProfile Parse(Dictionary<string, object> dict)
	{
		UserProfile profile = new UserProfile();
		if (dict.ContainsKey("user_id"))
			profile._userId = Convert.ToString(dict["user_id"]);
		if (dict.ContainsKey("nick"))
			profile._nick = Convert.ToString(dict["nick"]);
		if (dict.ContainsKey("trophies"))
			profile._trophies = Convert.ToInt32(dict["trophies"]);
		if (dict.ContainsKey("max_trophies"))
			profile._maxTrophies = Convert.ToInt32(dict["max_trophies"]);
		if (dict.ContainsKey("gold"))
			profile._gold = Convert.ToInt32(dict["gold"]);
		if (dict.ContainsKey("gems"))
			profile._gems = Convert.ToInt32(dict["gems"]);
		if (dict.ContainsKey("user_level"))
			profile._userLevel = Convert.ToInt32(dict["user_level"]);
		if (dict.ContainsKey("user_experience"))
			profile._userExperience = Convert.ToInt32(dict["user_experience"]);
		if (dict.ContainsKey("arena_level"))
			profile._arenaLevel = Convert.ToInt32(dict["arena_level"]);
		if (dict.ContainsKey("wins"))
			profile._wins = Convert.ToInt32(dict["wins"]);
		if (dict.ContainsKey("total_battles"))
			profile._totalBattles = Convert.ToInt32(dict["total_battles"]);
		if (dict.ContainsKey("battle_stars"))
			profile._battleStars = Convert.ToInt32(dict["battle_stars"]);
		if (dict.ContainsKey("last_free_chest_opened_time"))
			profile._lastFreeChestOpenedTime = Convert.ToInt32(dict["last_free_chest_opened_time"]);
		if (dict.ContainsKey("last_star_chest_received_time"))
			profile._lastStarChestReceivedTime = Convert.ToInt32(dict["last_star_chest_received_time"]);
		if (dict.ContainsKey("ai_attack_frequency"))
			profile._aiAttackFrequency = Convert.ToSingle(dict["ai_attack_frequency"]);
		if (dict.ContainsKey("is_fb_connected"))
			profile._isFBConnected = Convert.ToBoolean(dict["is_fb_connected"]);
		if (dict.ContainsKey("guild") && dict["guild"] is Dictionary<string, object>)
			profile._guild = new GuildData((Dictionary<string, object>)dict["guild"]);
		return profile;
	}
}

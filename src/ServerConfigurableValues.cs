using System;
using System.Collections.Generic;

/// <summary>
/// Game settings the server can change, sent in the meta info under "config", and the server's
/// gates (maintenance, forced update, notice before maintenance), sent at the meta info's top. The
/// values below hold until the first meta info arrives; a key the server leaves out keeps its value.
/// </summary>
public class ServerConfigurableValues
{
	static ServerConfigurableValues _instance;

	public static ServerConfigurableValues Instance
	{
		get
		{
			if (_instance == null)
				_instance = new ServerConfigurableValues();
			return _instance;
		}
	}

	/// <summary>
	/// Drops the server's values; the next read starts from the defaults again.
	/// </summary>
	public static void ResetInstance()
	{
		_instance = null;
	}

	#region Gates
	public bool IsMaintenance { get; private set; } = false;
	public string MaintenanceMessage { get; private set; } = string.Empty;
	public bool IsForceUpdate { get; private set; } = false;
	/// <summary>
	/// Where the forced update sends the player.
	/// </summary>
	public string UpdateUrl { get; private set; } = string.Empty;
	public bool IsPreMaintenance { get; private set; } = false;
	public string PreMaintenanceMessage { get; private set; } = string.Empty;
	#endregion

	#region Values
	public bool SkillsAutoProc { get; private set; } = false;
	/// <summary>
	/// Days between two location requests.
	/// </summary>
	public int UserLocationFetchFrequency { get; private set; } = 7;
	/// <summary>
	/// Seconds between meta info checks while playing.
	/// </summary>
	public int MetaRefreshTime { get; private set; } = 300;
	/// <summary>
	/// Gems for each second of chest unlock time left.
	/// </summary>
	public float ChestTimeToGemsMapping { get; private set; } = 0.01f;
	public bool IsChatEnabled { get; private set; } = false;
	public string HelpUrl { get; private set; } = string.Empty;
	public string NewsUrl { get; private set; } = string.Empty;
	/// <summary>
	/// Seconds to look for a battle partner before the AI steps in.
	/// </summary>
	public int TimeForBattlePartnerSearch { get; private set; } = 10;
	public bool AllowRejoinBattle { get; private set; } = true;
	public int StarChestMaxCount { get; private set; } = 10;
	/// <summary>
	/// Seconds the versus screen waits before giving up and loading the main menu.
	/// </summary>
	public float LoadingFailureTime { get; private set; } = 30f;
	public float FriendlyBattleOfflineSmallWait { get; private set; } = 5f;
	public float FriendlyBattleOfflineLongWait { get; private set; } = 30f;
	public float FriendlyBattleOfflineRoomWait { get; private set; } = 10f;

	public float Attack6Multiplier { get; private set; } = 2f;
	public float Attack5Multiplier { get; private set; } = 1.5f;
	public float Attack4Multiplier { get; private set; } = 1.25f;
	public float Faction6Multiplier { get; private set; } = 2f;
	public float Faction5Multiplier { get; private set; } = 1.5f;
	public float Faction4Multiplier { get; private set; } = 1.25f;
	public float Health6Multiplier { get; private set; } = 2f;
	public float Health5Multiplier { get; private set; } = 1.5f;
	public float Health4Multiplier { get; private set; } = 1.25f;
	public int HealthTileValue { get; private set; } = 10;
	public int AttackTileValueEarth { get; private set; } = 10;
	public int AttackTileValueWater { get; private set; } = 10;
	public int AttackTileValueFire { get; private set; } = 10;
	public int EarthTileValue { get; private set; } = 5;
	public int WaterTileValue { get; private set; } = 5;
	public int FireTileValue { get; private set; } = 5;
	/// <summary>
	/// Seconds between granted board moves; 0 turns granting off, so a side out of moves stops.
	/// </summary>
	public int GrantMovesTimeInSeconds { get; private set; } = 0;
	/// <summary>
	/// Board moves each side starts a battle with.
	/// </summary>
	public int BattleMoves { get; private set; } = 30;
	/// <summary>
	/// Length of a battle.
	/// </summary>
	public int BattleTimeInSeconds { get; private set; } = 180;
	#endregion

	/// <summary>
	/// Takes the values of the meta info's "config" entry.
	/// </summary>
	public void SetValues(Dictionary<string, object> config)
	{
		SkillsAutoProc = readBool(config, "skills_auto_proc", SkillsAutoProc);
		UserLocationFetchFrequency = readInt(config, "user_location_fetch_frequency", UserLocationFetchFrequency);
		MetaRefreshTime = readInt(config, "meta_refresh_time", MetaRefreshTime);
		ChestTimeToGemsMapping = readFloat(config, "chest_time_to_gems_mapping", ChestTimeToGemsMapping);
		IsChatEnabled = readBool(config, "is_chat_enabled", IsChatEnabled);
		HelpUrl = readString(config, "help_url", HelpUrl);
		NewsUrl = readString(config, "news_url", NewsUrl);
		TimeForBattlePartnerSearch = readInt(config, "time_for_battle_partner_search", TimeForBattlePartnerSearch);
		AllowRejoinBattle = readBool(config, "allow_rejoin_battle", AllowRejoinBattle);
		StarChestMaxCount = readInt(config, "star_chest_max_count", StarChestMaxCount);
		LoadingFailureTime = readFloat(config, "loading_failure_time", LoadingFailureTime);
		FriendlyBattleOfflineSmallWait = readFloat(config, "friendly_battle_offline_small_wait", FriendlyBattleOfflineSmallWait);
		FriendlyBattleOfflineLongWait = readFloat(config, "friendly_battle_offline_long_wait", FriendlyBattleOfflineLongWait);
		FriendlyBattleOfflineRoomWait = readFloat(config, "friendly_battle_offline_room_wait", FriendlyBattleOfflineRoomWait);
		Attack6Multiplier = readFloat(config, "attack_6_multiplier", Attack6Multiplier);
		Attack5Multiplier = readFloat(config, "attack_5_multiplier", Attack5Multiplier);
		Attack4Multiplier = readFloat(config, "attack_4_multiplier", Attack4Multiplier);
		Faction6Multiplier = readFloat(config, "faction_6_multiplier", Faction6Multiplier);
		Faction5Multiplier = readFloat(config, "faction_5_multiplier", Faction5Multiplier);
		Faction4Multiplier = readFloat(config, "faction_4_multiplier", Faction4Multiplier);
		Health6Multiplier = readFloat(config, "health_6_multiplier", Health6Multiplier);
		Health5Multiplier = readFloat(config, "health_5_multiplier", Health5Multiplier);
		Health4Multiplier = readFloat(config, "health_4_multiplier", Health4Multiplier);
		HealthTileValue = readInt(config, "health_tile_value", HealthTileValue);
		AttackTileValueEarth = readInt(config, "attack_tile_value_earth", AttackTileValueEarth);
		AttackTileValueWater = readInt(config, "attack_tile_value_water", AttackTileValueWater);
		AttackTileValueFire = readInt(config, "attack_tile_value_fire", AttackTileValueFire);
		EarthTileValue = readInt(config, "earth_tile_value", EarthTileValue);
		WaterTileValue = readInt(config, "water_tile_value", WaterTileValue);
		FireTileValue = readInt(config, "fire_tile_value", FireTileValue);
		GrantMovesTimeInSeconds = readInt(config, "grant_moves_time_in_seconds", GrantMovesTimeInSeconds);
		BattleMoves = readInt(config, "battle_moves", BattleMoves);
		BattleTimeInSeconds = readInt(config, "battle_time_in_seconds", BattleTimeInSeconds);
	}

	/// <summary>
	/// Takes the gates from the meta info's payload.
	/// </summary>
	public void SetGates(Dictionary<string, object> metaInfo)
	{
		IsMaintenance = readBool(metaInfo, "maintenance", IsMaintenance);
		MaintenanceMessage = readString(metaInfo, "maintenance_message", MaintenanceMessage);
		IsForceUpdate = readBool(metaInfo, "force_update", IsForceUpdate);
		UpdateUrl = readString(metaInfo, "update_url", UpdateUrl);
		IsPreMaintenance = readBool(metaInfo, "pre_maintenance", IsPreMaintenance);
		PreMaintenanceMessage = readString(metaInfo, "pre_maintenance_message", PreMaintenanceMessage);
	}

	static int readInt(Dictionary<string, object> config, string key, int current)
	{
		return config.ContainsKey(key) ? Convert.ToInt32(config[key]) : current;
	}

	static float readFloat(Dictionary<string, object> config, string key, float current)
	{
		return config.ContainsKey(key) ? Convert.ToSingle(config[key]) : current;
	}

	static bool readBool(Dictionary<string, object> config, string key, bool current)
	{
		return config.ContainsKey(key) ? Convert.ToBoolean(config[key]) : current;
	}

	static string readString(Dictionary<string, object> config, string key, string current)
	{
		return config.ContainsKey(key) ? Convert.ToString(config[key]) : current;
	}
}

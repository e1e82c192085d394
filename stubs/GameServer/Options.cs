// Stands in for the game's server: its start options (gates, data folder, what a new account gets).
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>What the server is started with. The defaults make a plain running server.</summary>
	public class Options
	{
		/// <summary>Folder of the *.sql files the static database is built from; found from the
		/// working or program folder (the first "src/Data" upwards) when null.</summary>
		public string DataDirectory;
		/// <summary>Where the built database file goes; a file in the temp folder when null.</summary>
		public string DatabaseFile;
		/// <summary>Base of the database download URL sent in the meta info; the URL the request
		/// came to when null.</summary>
		public string PublicBaseUrl;

		// Gates sent in the meta info.
		public bool Maintenance;
		public string MaintenanceMessage = "The game is under maintenance. Please come back later.";
		/// <summary>Every client must update.</summary>
		public bool ForceUpdate;
		/// <summary>Clients whose "version" header is below this must update; none when null.</summary>
		public string MinVersion;
		public string UpdateUrl = string.Empty;
		public bool PreMaintenance;
		public string PreMaintenanceMessage = "The game will go down for maintenance soon.";

		/// <summary>The chat service's stand-in ("http://127.0.0.1:PORT/"), where guilds get their chat
		/// rooms; none when null.</summary>
		public string ChatUrl;

		/// <summary>Location of a new account (the local leaderboard's name).</summary>
		public string DefaultLocation = "United_States";
		public int StartGold = 100;
		public int StartGems = 50;
		/// <summary>Copies of each card a new player gets with the leader.</summary>
		public int StartCards = 1;
		public float AIAttackFrequency = 1.2f;
		/// <summary>Cards in a new player's battle deck, the leader included.</summary>
		public int DeckSize = 5;
		public int LeaderboardSize = 50;
		/// <summary>The billing stand-in's receipt signer (transaction, product -> payload), given by a
		/// host that runs this server in its own process; a server without it (run on its own) credits no receipt.</summary>
		public Func<string, string, string> ReceiptSigner;
		/// <summary>Seconds a link-device PIN stays valid.</summary>
		public int PinLifetime = 120;
		/// <summary>Trophies a battle won gives and a battle lost takes, 'min-max'.</summary>
		public string BattleWinTrophies = "25-35";
		public string BattleLoseTrophies = "10-20";

		/// <summary>The game settings sent in the meta info under "config" (ServerConfigurableValues).</summary>
		public Dictionary<string, object> Config = new Dictionary<string, object>
		{
			{ "skills_auto_proc", false },
			{ "user_location_fetch_frequency", 7 },
			{ "meta_refresh_time", 300 },
			{ "chest_time_to_gems_mapping", 0.01 },
			{ "is_chat_enabled", false },
			{ "help_url", "https://game-server.example/help" },
			{ "news_url", "https://game-server.example/news" },
			{ "time_for_battle_partner_search", 10 },
			{ "allow_rejoin_battle", true },
			{ "star_chest_max_count", 10 },
			{ "loading_failure_time", 60 },
			{ "friendly_battle_offline_small_wait", 5 },
			{ "friendly_battle_offline_long_wait", 30 },
			{ "friendly_battle_offline_room_wait", 10 },
			{ "attack_6_multiplier", 2.0 },
			{ "attack_5_multiplier", 1.5 },
			{ "attack_4_multiplier", 1.25 },
			{ "faction_6_multiplier", 2.0 },
			{ "faction_5_multiplier", 1.5 },
			{ "faction_4_multiplier", 1.25 },
			{ "health_6_multiplier", 2.0 },
			{ "health_5_multiplier", 1.5 },
			{ "health_4_multiplier", 1.25 },
			{ "health_tile_value", 10 },
			{ "attack_tile_value_earth", 10 },
			{ "attack_tile_value_water", 10 },
			{ "attack_tile_value_fire", 10 },
			{ "earth_tile_value", 5 },
			{ "water_tile_value", 5 },
			{ "fire_tile_value", 5 },
			{ "grant_moves_time_in_seconds", 0 },
			{ "battle_moves", 30 },
			{ "battle_time_in_seconds", 180 },
		};
	}
}

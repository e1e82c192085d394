using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Reads the static game database that StoreManager downloads into the persistent data path. Each
/// call queries the file again, so a newly downloaded database is read from the next call on.
/// </summary>
public static class DBManager
{
	public const string DatabaseFileName = "game_data.sqlite";

	/// <summary>
	/// Where StoreManager writes the downloaded database and where it is read from.
	/// </summary>
	public static string DatabasePath {
		get {
			return Application.persistentDataPath + "/" + DatabaseFileName;
		}
	}

	/// <summary>
	/// Runs a query and returns its rows, each value keyed by column name. parameters holds name and
	/// value pairs, as in "$id", 5.
	/// </summary>
	static List<DataRow> ExecuteQuery(string sql, params object[] parameters)
	{
		List<DataRow> rows = new List<DataRow>();
		// Pooling is off so no handle stays open on a file that a new download replaces.
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + DatabasePath + ";Mode=ReadOnly;Pooling=False")) {
			connection.Open();
			using (SqliteCommand command = connection.CreateCommand()) {
				command.CommandText = sql;
				for (int i = 0; i + 1 < parameters.Length; i += 2) {
					command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
				}
				using (SqliteDataReader reader = command.ExecuteReader()) {
					while (reader.Read()) {
						DataRow row = new DataRow();
						for (int c = 0; c < reader.FieldCount; c++) {
							row[reader.GetName(c)] = reader.IsDBNull(c) ? null : reader.GetValue(c);
						}
						rows.Add(row);
					}
				}
			}
		}
		return rows;
	}

	/// <summary>
	/// Level table keyed by level; the top level's row is also stored under
	/// UserExperienceUtil.UseExperienceMaxLevel.
	/// </summary>
	public static Dictionary<int, UserExperience> getUserExperienceData()
	{
		Dictionary<int, UserExperience> dict = new Dictionary<int, UserExperience>();
		UserExperience maxLevel = null;
		foreach (DataRow row in ExecuteQuery("SELECT id, level, experience, hp_tile FROM UserExperience ORDER BY level")) {
			UserExperience userExperience = new UserExperience(row);
			dict[userExperience.Level] = userExperience;
			maxLevel = userExperience;
		}
		if (maxLevel != null) {
			dict[UserExperienceUtil.UseExperienceMaxLevel] = maxLevel;
		}
		return dict;
	}

	static MetaHero metaHeroFromRow(DataRow row)
	{
		return new MetaHero(
			Convert.ToInt32(row["id"]), Convert.ToString(row["animation_id"]), Convert.ToString(row["name"]),
			(Faction)Convert.ToInt32(row["faction"]), (CardType)Convert.ToInt32(row["card_type"]), (CardRarity)Convert.ToInt32(row["card_rarity"]),
			Convert.ToInt32(row["primary_skill_function_id"]), Convert.ToInt32(row["primary_skill_mana_required"]),
			Convert.ToInt32(row["max_level"]), Convert.ToInt32(row["silver_cost"]), Convert.ToInt32(row["gold_cost"]), Convert.ToInt32(row["sale_cost"]),
			Convert.ToString(row["title"]), Convert.ToString(row["description"]), Convert.ToString(row["skill_description"]),
			Convert.ToSingle(row["animation_scale"]), Convert.ToInt32(row["arena_level"]));
	}

	/// <summary>
	/// Every hero, leaders too, keyed by the hero id as a string.
	/// </summary>
	public static Dictionary<string, MetaHero> GetAllHeroes()
	{
		Dictionary<string, MetaHero> heroes = new Dictionary<string, MetaHero>();
		foreach (DataRow row in ExecuteQuery("SELECT * FROM MetaHero ORDER BY id")) {
			MetaHero metaHero = metaHeroFromRow(row);
			heroes[metaHero.Id.ToString()] = metaHero;
		}
		return heroes;
	}

	/// <summary>
	/// Every hero card there is.
	/// </summary>
	public static List<MetaHero> getAllCharacters()
	{
		return new List<MetaHero>(GetAllHeroes().Values);
	}

	/// <summary>
	/// Null when no hero has the id.
	/// </summary>
	public static MetaHero getMetaHeroById(int heroId)
	{
		List<DataRow> rows = ExecuteQuery("SELECT * FROM MetaHero WHERE id = $id", "$id", heroId);
		return rows.Count > 0 ? metaHeroFromRow(rows[0]) : null;
	}

	/// <summary>
	/// Heroes keyed by their arena level, then by hero id, both as strings.
	/// </summary>
	public static Dictionary<string, Dictionary<string, MetaHero>> GetAllHerosByArena()
	{
		Dictionary<string, Dictionary<string, MetaHero>> heroesByArena = new Dictionary<string, Dictionary<string, MetaHero>>();
		foreach (MetaHero metaHero in GetAllHeroes().Values) {
			string arena = metaHero.ArenaLevel.ToString();
			if (!heroesByArena.ContainsKey(arena)) {
				heroesByArena[arena] = new Dictionary<string, MetaHero>();
			}
			heroesByArena[arena][metaHero.Id.ToString()] = metaHero;
		}
		return heroesByArena;
	}

	/// <summary>
	/// The hero's image name, its animation id.
	/// </summary>
	public static string GetHeroImageNameFromId(int heroId)
	{
		List<DataRow> rows = ExecuteQuery("SELECT animation_id FROM MetaHero WHERE id = $id", "$id", heroId);
		return Convert.ToString(rows[0]["animation_id"]);
	}

	/// <summary>
	/// The hero's HP and primary skill parameters at a level; both stay as they are when the level
	/// has no row.
	/// </summary>
	public static void GetCardHPAndParams(int heroId, int level, ref int hp, ref string parameters)
	{
		List<DataRow> rows = ExecuteQuery("SELECT hp, skill_function_parameters FROM MetaHeroLevel WHERE hero_id = $heroId AND level = $level",
			"$heroId", heroId, "$level", level);
		if (rows.Count > 0) {
			hp = Convert.ToInt32(rows[0]["hp"]);
			parameters = Convert.ToString(rows[0]["skill_function_parameters"]);
		}
	}

	/// <summary>
	/// Cards and gold needed to reach a level at a rarity. A level past the table gives cards and gold
	/// of Int32.MaxValue, the marker for no further level.
	/// </summary>
	public static CardLevelUp GetCardLevelUp(int level, CardRarity rarity)
	{
		List<DataRow> rows = ExecuteQuery("SELECT id, rarity, level, cards, gold FROM CardLevelUp WHERE level = $level AND rarity = $rarity",
			"$level", level, "$rarity", (int)rarity);
		if (rows.Count == 0) {
			return new CardLevelUp(0, (int)rarity, level, Int32.MaxValue, Int32.MaxValue);
		}
		DataRow row = rows[0];
		return new CardLevelUp(Convert.ToInt32(row["id"]), Convert.ToInt32(row["rarity"]), Convert.ToInt32(row["level"]),
			Convert.ToInt32(row["cards"]), Convert.ToInt32(row["gold"]));
	}

	/// <summary>
	/// Chest types keyed by ChestType, the row id.
	/// </summary>
	public static Dictionary<ChestType, Chest> getAllChestTypes()
	{
		Dictionary<ChestType, Chest> chests = new Dictionary<ChestType, Chest>();
		foreach (DataRow row in ExecuteQuery("SELECT id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost FROM Chest")) {
			Chest chest = new Chest(Convert.ToInt32(row["id"]), Convert.ToString(row["name"]), Convert.ToInt32(row["time_to_unlock"]),
				Convert.ToInt32(row["cool_down_time"]), Convert.ToInt32(row["gold_cost"]), Convert.ToInt32(row["gem_cost"]));
			chests[chest.chestType] = chest;
		}
		return chests;
	}

	/// <summary>
	/// Chest rewards in the player's arena, keyed by the chest's ChestType name. Arena level 0 reads
	/// arena 1, as the arena screens show it.
	/// </summary>
	public static Dictionary<string, ChestDetail> GetChestDetailsAccToArena()
	{
		int arenaLevel = UserProfile.GetUserProfile().ArenaLevel;
		arenaLevel = arenaLevel >= 1 ? arenaLevel : 1;

		Dictionary<string, ChestDetail> details = new Dictionary<string, ChestDetail>();
		foreach (DataRow row in ExecuteQuery("SELECT id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range FROM ChestDetail WHERE arena_level = $arenaLevel",
			"$arenaLevel", arenaLevel)) {
			ChestDetail detail = new ChestDetail(Convert.ToInt32(row["id"]), Convert.ToInt32(row["chest_id"]), Convert.ToInt32(row["arena_level"]),
				Convert.ToInt32(row["card_count"]), Convert.ToString(row["card_prob"]), Convert.ToString(row["card_musthave"]),
				Convert.ToString(row["gems_range"]), Convert.ToString(row["gold_range"]));
			details[((ChestType)detail.ChestId).ToString()] = detail;
		}
		return details;
	}

	/// <summary>
	/// Arenas keyed by their id as a string, from "1".
	/// </summary>
	public static Dictionary<string, ArenaDetail> GetAllArenas()
	{
		Dictionary<string, ArenaDetail> arenas = new Dictionary<string, ArenaDetail>();
		foreach (DataRow row in ExecuteQuery("SELECT id, name, trophies FROM ArenaDetail ORDER BY id")) {
			ArenaDetail arena = new ArenaDetail(Convert.ToInt32(row["id"]), Convert.ToString(row["name"]), Convert.ToInt32(row["trophies"]));
			arenas[arena.Id.ToString()] = arena;
		}
		return arenas;
	}

	/// <summary>
	/// Loading tips keyed by their id.
	/// </summary>
	public static Dictionary<int, string> GetGameTips()
	{
		Dictionary<int, string> tips = new Dictionary<int, string>();
		foreach (DataRow row in ExecuteQuery("SELECT id, tip FROM GameTips")) {
			tips[Convert.ToInt32(row["id"])] = Convert.ToString(row["tip"]);
		}
		return tips;
	}

	/// <summary>
	/// Chests of the chest shop keyed by their shop slot as a string, from "0".
	/// </summary>
	public static Dictionary<string, ChestMarketItem> GetStoreChests()
	{
		Dictionary<string, ChestMarketItem> items = new Dictionary<string, ChestMarketItem>();
		foreach (DataRow row in ExecuteQuery("SELECT id, slot, name, gems_price, reward_chest_type FROM StoreChest")) {
			items[Convert.ToInt32(row["slot"]).ToString()] = new ChestMarketItem(Convert.ToInt32(row["id"]), Convert.ToString(row["name"]),
				Convert.ToInt32(row["gems_price"]), Convert.ToInt32(row["reward_chest_type"]));
		}
		return items;
	}

	/// <summary>
	/// Gold packs keyed by their shop slot as a string, from "0".
	/// </summary>
	public static Dictionary<string, GoldMarketItem> getGoldItems()
	{
		Dictionary<string, GoldMarketItem> items = new Dictionary<string, GoldMarketItem>();
		foreach (DataRow row in ExecuteQuery("SELECT id, slot, name, gold_reward, gems_price FROM StoreGold")) {
			items[Convert.ToInt32(row["slot"]).ToString()] = new GoldMarketItem(Convert.ToInt32(row["id"]), Convert.ToString(row["name"]),
				Convert.ToInt32(row["gold_reward"]), Convert.ToInt32(row["gems_price"]));
		}
		return items;
	}

	/// <summary>
	/// Card shop prices keyed by the CardRarity number as a string.
	/// </summary>
	public static Dictionary<string, CardShopSettings> getCardShopData()
	{
		Dictionary<string, CardShopSettings> settings = new Dictionary<string, CardShopSettings>();
		foreach (DataRow row in ExecuteQuery("SELECT id, rarity, cost, multiplier, purchase_limit FROM CardShopSettings")) {
			settings[Convert.ToInt32(row["rarity"]).ToString()] = new CardShopSettings(Convert.ToInt32(row["id"]), Convert.ToInt32(row["cost"]),
				Convert.ToInt32(row["multiplier"]), Convert.ToInt32(row["purchase_limit"]));
		}
		return settings;
	}

	/// <summary>
	/// Gem packs keyed by their store product id.
	/// </summary>
	public static Dictionary<string, InappItem> getInappItems()
	{
		Dictionary<string, InappItem> items = new Dictionary<string, InappItem>();
		foreach (DataRow row in ExecuteQuery("SELECT product_id, description, reward_gems FROM StoreInapp")) {
			items[Convert.ToString(row["product_id"])] = new InappItem(Convert.ToString(row["description"]), Convert.ToInt32(row["reward_gems"]));
		}
		return items;
	}

	/// <summary>
	/// The guild rules: the one GuildSettings row.
	/// </summary>
	public static GuildSettings GetGuildSettings()
	{
		DataRow row = ExecuteQuery("SELECT creation_cost, required_trophies, name_length_min, name_length_max, desc_length, members_max_limit FROM GuildSettings")[0];
		return new GuildSettings(Convert.ToInt32(row["creation_cost"]), Convert.ToInt32(row["required_trophies"]), Convert.ToInt32(row["name_length_min"]),
			Convert.ToInt32(row["name_length_max"]), Convert.ToInt32(row["desc_length"]), Convert.ToInt32(row["members_max_limit"]));
	}
}

// Stands in for the game's server: the static game database, built from src/Data/*.sql at start,
// served for download with its md5, and read for the rules that need it (heroes, arenas, chests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Data.Sqlite;

namespace GameServer
{
	public class MetaHeroRow
	{
		public int Id;
		public string Name;
		public int Faction;
		public int CardType;
		public int CardRarity;
		public int ArenaLevel;
		public int MaxLevel;
		public bool IsLeader { get { return CardType == StaticDatabase.CardTypeLeader; } }
	}

	/// <summary>What reaching a card level costs and gives.</summary>
	public class CardLevelUpRow
	{
		public int Cards;
		public int Gold;
		public int Experience;
	}

	/// <summary>A chest's rewards in one arena: ranges as "min-max", card_prob as "C80,U15,...",
	/// card_musthave as "R2E1".</summary>
	public class ChestDetailRow
	{
		public int ChestId;
		public int ArenaLevel;
		public int CardCount;
		public string CardProb;
		public string CardMusthave;
		public string GemsRange;
		public string GoldRange;
	}

	/// <summary>A chest of the chest shop: its store id, price and the chest type it gives.</summary>
	public class StoreChestRow
	{
		public int Id;
		public int GemsPrice;
		public int RewardChestType;
	}

	public partial class StaticDatabase
	{
		public const int CardTypeLeader = 1;

		public string FilePath { get; private set; }
		public byte[] Bytes { get; private set; }
		public string Md5 { get; private set; }
		public List<MetaHeroRow> Heroes { get; private set; }
		/// <summary>Arena id and the trophies it starts at, lowest first.</summary>
		public List<KeyValuePair<int, int>> Arenas { get; private set; }
		/// <summary>Chest type (row id) and its unlock seconds.</summary>
		public Dictionary<int, int> ChestUnlockTimes { get; private set; }
		/// <summary>Keyed by rarity and level.</summary>
		public Dictionary<KeyValuePair<int, int>, CardLevelUpRow> CardLevelUps { get; private set; }
		/// <summary>Player level and the total experience it needs, lowest first.</summary>
		public List<KeyValuePair<int, int>> UserLevels { get; private set; }

		/// <summary>The names, sizes and write times of the *.sql files of dataDirectory: it changes
		/// when one of them does.</summary>
		public static string Stamp(string dataDirectory)
		{
			return string.Join(";", Directory.GetFiles(dataDirectory, "*.sql").OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => f + "," + new FileInfo(f).Length + "," + File.GetLastWriteTimeUtc(f).Ticks));
		}
		/// <summary>Chest type (row id) and its cooldown seconds.</summary>
		public Dictionary<int, int> ChestCoolDownTimes { get; private set; }
		public List<ChestDetailRow> ChestDetails { get; private set; }
		public List<StoreChestRow> StoreChests { get; private set; }

		/// <summary>Runs every *.sql file of dataDirectory, in name order, into a new file at
		/// filePath and reads it back.</summary>
		public static StaticDatabase Build(string dataDirectory, string filePath)
		{
			string[] sqlFiles = Directory.GetFiles(dataDirectory, "*.sql").OrderBy(f => f, StringComparer.Ordinal).ToArray();
			if (sqlFiles.Length == 0)
				throw new FileNotFoundException("No *.sql files in " + dataDirectory);

			if (File.Exists(filePath))
				File.Delete(filePath);
			using (var connection = new SqliteConnection("Data Source=" + filePath + ";Pooling=False"))
			{
				connection.Open();
				foreach (string sqlFile in sqlFiles)
				{
					using (SqliteCommand command = connection.CreateCommand())
					{
						command.CommandText = File.ReadAllText(sqlFile);
						command.ExecuteNonQuery();
					}
				}
			}

			var db = new StaticDatabase { FilePath = filePath };
			db.Bytes = File.ReadAllBytes(filePath);
			using (MD5 md5 = MD5.Create())
				db.Md5 = Convert.ToHexString(md5.ComputeHash(db.Bytes)).ToLowerInvariant();
			db.load();
			return db;
		}

		void load()
		{
			Heroes = new List<MetaHeroRow>();
			Arenas = new List<KeyValuePair<int, int>>();
			ChestUnlockTimes = new Dictionary<int, int>();
			CardLevelUps = new Dictionary<KeyValuePair<int, int>, CardLevelUpRow>();
			UserLevels = new List<KeyValuePair<int, int>>();
			ChestCoolDownTimes = new Dictionary<int, int>();
			ChestDetails = new List<ChestDetailRow>();
			StoreChests = new List<StoreChestRow>();
			using (var connection = new SqliteConnection("Data Source=" + FilePath + ";Mode=ReadOnly;Pooling=False"))
			{
				connection.Open();
				foreach (var row in query(connection, "SELECT id, name, faction, card_type, card_rarity, arena_level, max_level FROM MetaHero ORDER BY id"))
				{
					Heroes.Add(new MetaHeroRow
					{
						Id = Convert.ToInt32(row[0]),
						Name = Convert.ToString(row[1]),
						Faction = Convert.ToInt32(row[2]),
						CardType = Convert.ToInt32(row[3]),
						CardRarity = Convert.ToInt32(row[4]),
						ArenaLevel = Convert.ToInt32(row[5]),
						MaxLevel = Convert.ToInt32(row[6]),
					});
				}
				foreach (var row in query(connection, "SELECT id, trophies FROM ArenaDetail ORDER BY trophies, id"))
					Arenas.Add(new KeyValuePair<int, int>(Convert.ToInt32(row[0]), Convert.ToInt32(row[1])));
				foreach (var row in query(connection, "SELECT id, time_to_unlock, cool_down_time FROM Chest"))
				{
					ChestUnlockTimes[Convert.ToInt32(row[0])] = Convert.ToInt32(row[1]);
					ChestCoolDownTimes[Convert.ToInt32(row[0])] = Convert.ToInt32(row[2]);
				}
				foreach (var row in query(connection, "SELECT rarity, level, cards, gold, experience FROM CardLevelUp"))
					CardLevelUps[new KeyValuePair<int, int>(Convert.ToInt32(row[0]), Convert.ToInt32(row[1]))] = new CardLevelUpRow
					{
						Cards = Convert.ToInt32(row[2]),
						Gold = Convert.ToInt32(row[3]),
						Experience = Convert.ToInt32(row[4]),
					};
				foreach (var row in query(connection, "SELECT level, experience FROM UserExperience ORDER BY level"))
					UserLevels.Add(new KeyValuePair<int, int>(Convert.ToInt32(row[0]), Convert.ToInt32(row[1])));
				foreach (var row in query(connection, "SELECT chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range FROM ChestDetail"))
				{
					ChestDetails.Add(new ChestDetailRow
					{
						ChestId = Convert.ToInt32(row[0]),
						ArenaLevel = Convert.ToInt32(row[1]),
						CardCount = Convert.ToInt32(row[2]),
						CardProb = Convert.ToString(row[3]),
						CardMusthave = Convert.ToString(row[4]),
						GemsRange = Convert.ToString(row[5]),
						GoldRange = Convert.ToString(row[6]),
					});
				}
				foreach (var row in query(connection, "SELECT id, gems_price, reward_chest_type FROM StoreChest"))
					StoreChests.Add(new StoreChestRow { Id = Convert.ToInt32(row[0]), GemsPrice = Convert.ToInt32(row[1]), RewardChestType = Convert.ToInt32(row[2]) });
			}
		}

		/// <summary>The rows of a query, values in column order; parameters in name, value pairs; the
		/// column names are added to columns when it is given.</summary>
		static List<object[]> query(SqliteConnection connection, string sql, List<string> columns = null, params object[] parameters)
		{
			var rows = new List<object[]>();
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = sql;
				for (int i = 0; i + 1 < parameters.Length; i += 2)
					command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					for (int c = 0; columns != null && c < reader.FieldCount; c++)
						columns.Add(reader.GetName(c));
					while (reader.Read())
					{
						var values = new object[reader.FieldCount];
						reader.GetValues(values);
						rows.Add(values);
					}
				}
			}
			return rows;
		}

		/// <summary>What reaching level costs and gives at a rarity; null when there is no such level.</summary>
		public CardLevelUpRow CardLevelUp(int rarity, int level)
		{
			CardLevelUpRow row;
			return CardLevelUps.TryGetValue(new KeyValuePair<int, int>(rarity, level), out row) ? row : null;
		}

		public MetaHeroRow Hero(int id)
		{
			return Heroes.FirstOrDefault(h => h.Id == id);
		}

		/// <summary>The highest arena whose trophy start the count has reached; 1 without arenas.</summary>
		public int ArenaForTrophies(int trophies)
		{
			int arena = 1;
			foreach (var entry in Arenas)
				if (trophies >= entry.Value)
					arena = entry.Key;
			return arena;
		}

		/// <summary>The first "src/Data" folder found going up from the working folder, then from
		/// the program's folder; null when there is none.</summary>
		public static string FindDataDirectory()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					string candidate = Path.Combine(dir.FullName, "src", "Data");
					if (Directory.Exists(candidate) && Directory.GetFiles(candidate, "*.sql").Length > 0)
						return candidate;
				}
			}
			return null;
		}
	}
}

// Stands in for the game's server: the store. The day's card offers and their purchase (gold, at
// the CardShopSettings price rule), gold packs for gems (StoreGold) and gems bought in app
// (StoreInapp), credited once per receipt the billing stand-in of the same process signed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.Data.Sqlite;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The UTC day (seconds / 86400) CardsBought counts for.</summary>
		public int CardShopDay = -1;
		/// <summary>Cards bought in the card shop that day, by hero id.</summary>
		public Dictionary<int, int> CardsBought = new Dictionary<int, int>();
	}

	public partial class StaticDatabase
	{
		/// <summary>The rows of a query, each value by column name; parameters in name, value pairs.</summary>
		public List<Dictionary<string, object>> Rows(string sql, params object[] parameters)
		{
			var rows = new List<Dictionary<string, object>>();
			using (var connection = new SqliteConnection("Data Source=" + FilePath + ";Mode=ReadOnly;Pooling=False"))
			{
				connection.Open();
				var columns = new List<string>();
				foreach (object[] values in query(connection, sql, columns, parameters))
				{
					var row = new Dictionary<string, object>();
					for (int c = 0; c < values.Length; c++)
						row[columns[c]] = values[c];
					rows.Add(row);
				}
			}
			return rows;
		}
	}

	public partial class GameState
	{
		const int SecondsPerDay = 86400;
		/// <summary>Offers a day: the card shop shows 6 cards, or 3 when fewer heroes are open to the player.</summary>
		const int FullOffers = 6, SmallOffers = 3;
		readonly HashSet<string> creditedTransactions = new HashSet<string>();

		int today { get { return Now / SecondsPerDay; } }

		/// <summary>Cards bought today by hero, reset at the UTC day boundary.</summary>
		Dictionary<int, int> cardsBoughtToday(Account account)
		{
			if (account.CardShopDay != today)
			{
				account.CardShopDay = today;
				account.CardsBought.Clear();
			}
			return account.CardsBought;
		}

		/// <summary>The day's offers: heroes other than leaders open in the player's arena, drawn at
		/// random once a day per player.</summary>
		List<MetaHeroRow> offersOfToday(Account account)
		{
			int arena = db.ArenaForTrophies(account.Trophies);
			List<MetaHeroRow> pool = db.Heroes.Where(h => !h.IsLeader && h.ArenaLevel <= arena).ToList();
			int number;
			int.TryParse(account.Id, out number);
			var draw = new Random(unchecked(today * 7919 + number));
			int count = pool.Count >= FullOffers ? FullOffers : Math.Min(SmallOffers, pool.Count);
			return pool.OrderBy(h => draw.Next()).Take(count).ToList();
		}

		public Dictionary<string, object> GetHeroOffers(string sessionId)
		{
			Account account = AccountForSession(sessionId);
			Dictionary<int, int> bought = cardsBoughtToday(account);
			var offers = new List<object>();
			List<Dictionary<string, object>> cardShop = db.Rows("SELECT id, rarity, cost, multiplier, purchase_limit FROM CardShopSettings");
			foreach (MetaHeroRow hero in offersOfToday(account))
			{
				// The first row of the hero's rarity in table order, the one a query by rarity gives.
				Dictionary<string, object> settings = cardShop.FirstOrDefault(r => Equals(r["rarity"], (long)hero.CardRarity));
				int purchased;
				bought.TryGetValue(hero.Id, out purchased);
				offers.Add(new Dictionary<string, object>
				{
					{ "hero_id", hero.Id },
					{ "store_id", Convert.ToInt32(settings["id"]) },
					{ "cost", Convert.ToInt32(settings["cost"]) },
					{ "multiplier", Convert.ToInt32(settings["multiplier"]) },
					{ "purchase_limit", Convert.ToInt32(settings["purchase_limit"]) },
					{ "purchased", purchased },
				});
			}
			return new Dictionary<string, object> { { "hero_offers", offers }, { "date", (today + 1) * SecondsPerDay - Now } };
		}

		/// <summary>A card of today's offers (store id a CardShopSettings row), a gold pack (a
		/// StoreGold row) or a chest.</summary>
		public Dictionary<string, object> PurchaseFromStore(string sessionId, int storeId, int heroId, int heroCount)
		{
			Account account = AccountForSession(sessionId);
			Dictionary<string, object> cardShop = db.Rows("SELECT rarity, cost, multiplier, purchase_limit FROM CardShopSettings WHERE id = $id", "$id", storeId).FirstOrDefault();
			if (cardShop != null)
				return purchaseCards(account, cardShop, heroId, heroCount);
			Dictionary<string, object> gold = db.Rows("SELECT gold_reward, gems_price FROM StoreGold WHERE id = $id", "$id", storeId).FirstOrDefault();
			if (gold != null)
				return purchaseGold(account, Convert.ToInt32(gold["gold_reward"]), Convert.ToInt32(gold["gems_price"]));
			return PurchaseFromStore(sessionId, storeId);
		}

		/// <summary>The n-th card of the day (from 0) costs cost + multiplier * n; each gives
		/// experience by its rarity.</summary>
		Dictionary<string, object> purchaseCards(Account account, Dictionary<string, object> settings, int heroId, int count)
		{
			MetaHeroRow hero = offersOfToday(account).FirstOrDefault(h => h.Id == heroId);
			if (hero == null)
				throw new ApiError(404, "Not on offer today: " + heroId);
			int rarity = Convert.ToInt32(settings["rarity"]);
			if (hero.CardRarity != rarity)
				throw new ApiError(400, "Not the store item of this card");
			Dictionary<int, int> bought = cardsBoughtToday(account);
			int purchased;
			bought.TryGetValue(heroId, out purchased);
			if (count < 1 || purchased + count > Convert.ToInt32(settings["purchase_limit"]))
				throw new ApiError(400, "No cards available");
			int price = 0;
			for (int n = purchased; n < purchased + count; n++)
				price += Convert.ToInt32(settings["cost"]) + Convert.ToInt32(settings["multiplier"]) * n;
			if (account.Gold < price)
				throw new ApiError(402, "Not enough gold");

			account.Gold -= price;
			bought[heroId] = purchased + count;
			addExperience(account, rarity * count);
			addHero(account, heroId, count);
			HeroCard card = account.Heroes.First(h => h.HeroId == heroId);
			return new Dictionary<string, object>
			{
				{ "hero", HeroesJson(account)[account.Heroes.IndexOf(card)] },
				{ "user_profile", ProfileJson(account) },
			};
		}

		Dictionary<string, object> purchaseGold(Account account, int goldReward, int gemsPrice)
		{
			if (account.Gems < gemsPrice)
				throw new ApiError(402, "Not enough gems");
			account.Gems -= gemsPrice;
			account.Gold += goldReward;
			return new Dictionary<string, object> { { "user_profile", ProfileJson(account) } };
		}

		/// <summary>Credits a gem pack for a receipt the billing stand-in issued for this transaction
		/// and product, once.</summary>
		public Dictionary<string, object> InappVerifyAndReward(string sessionId, string transactionId, string productId, string receipt)
		{
			Account account = AccountForSession(sessionId);
			if (transactionId == null || productId == null || !receiptIsSigned(receipt, transactionId, productId))
				throw new ApiError(403, "Receipt not verified");
			Dictionary<string, object> item = db.Rows("SELECT reward_gems FROM StoreInapp WHERE product_id = $product", "$product", productId).FirstOrDefault();
			if (item == null)
				throw new ApiError(404, "No product " + productId);
			if (!creditedTransactions.Add(transactionId))
				throw new ApiError(409, "Transaction already credited");
			account.Gems += Convert.ToInt32(item["reward_gems"]);
			return new Dictionary<string, object> { { "user_profile", ProfileJson(account) } };
		}

		bool receiptIsSigned(string receipt, string transactionId, string productId)
		{
			Dictionary<string, string> fields;
			try
			{
				fields = JsonSerializer.Deserialize<Dictionary<string, string>>(receipt ?? string.Empty);
			}
			catch (JsonException)
			{
				return false;
			}
			string payload;
			if (options.ReceiptSigner == null || fields == null || !fields.TryGetValue("TransactionID", out string id) || id != transactionId || !fields.TryGetValue("Payload", out payload))
				return false;
			string expected = options.ReceiptSigner(transactionId, productId);
			return CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(expected), Encoding.UTF8.GetBytes(payload ?? string.Empty));
		}
	}
}

// Stands in for the game's server: accounts, sessions and each player's profile, heroes, decks
// and chests, held in memory. Every answer is built from this state and the static database.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	/// <summary>A request the server refuses: the status and description sent back.</summary>
	public class ApiError : Exception
	{
		public int Status { get; private set; }
		public ApiError(int status, string description) : base(description) { Status = status; }
	}

	public class HeroCard
	{
		public int Id;
		public int HeroId;
		public int Level = 1;
		public int Count;
		public int Xp;
	}

	public class Deck
	{
		public int Id;
		public int Position;
		public bool IsActive;
		/// <summary>Leader first.</summary>
		public List<int> HeroIds = new List<int>();
	}

	public class UserChest
	{
		public int Id;
		public int ChestType;
		public int Slot;
		/// <summary>0 locked, 1 unlocking.</summary>
		public int Status;
		public int CreatedTs;
		public int ModifiedTs;
		public int UnlockingStartedAt;
		public int ArenaLevel;
	}

	public partial class Account
	{
		public string Id;
		public string Username;
		public string Nick;
		public string FacebookId = string.Empty;
		public string GameCenterId = string.Empty;
		public string Platform = string.Empty;
		public string Location;
		public int CreatedTs;
		public int Trophies;
		public int MaxTrophies;
		public int Gold;
		public int Gems;
		public int UserLevel = 1;
		public int UserExperience;
		public int Wins;
		public int TotalBattles;
		public int BattleStars;
		public int LastFreeChestOpenedTime;
		public int LastStarChestReceivedTime;
		public float AIAttackFrequency;
		/// <summary>Hero id of the chosen leader, 0 before the choice.</summary>
		public int LeaderId;
		public List<HeroCard> Heroes = new List<HeroCard>();
		public List<Deck> Decks = new List<Deck>();
		public List<UserChest> Chests = new List<UserChest>();
	}

	public partial class GameState
	{
		readonly Options options;
		readonly Func<StaticDatabase> database;
		readonly Func<double> clock;
		readonly Random random = new Random();

		readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
		readonly Dictionary<string, KeyValuePair<string, int>> linkPins = new Dictionary<string, KeyValuePair<string, int>>();
		int nextUserNumber = 100001;
		int nextRowId = 1;

		/// <summary>database gives the static database the server serves now (built again when
		/// src/Data changes), so the rules follow it.</summary>
		public GameState(Options options, Func<StaticDatabase> database, Func<double> clock)
		{
			this.options = options;
			this.database = database;
			this.clock = clock;
		}

		StaticDatabase db { get { return database(); } }

		/// <summary>The server clock in whole seconds.</summary>
		public int Now { get { return (int)Math.Floor(clock()); } }

		public IEnumerable<Account> Accounts { get { return accounts.Values; } }

		public Account FindAccount(string userId)
		{
			Account account;
			return userId != null && accounts.TryGetValue(userId, out account) ? account : null;
		}

		/// <summary>The account a session belongs to; refuses an unknown session.</summary>
		public Account AccountForSession(string sessionId)
		{
			string userId;
			if (string.IsNullOrEmpty(sessionId) || !sessions.TryGetValue(sessionId, out userId))
				throw new ApiError(401, "Invalid session");
			return accounts[userId];
		}

		string newSession(Account account)
		{
			string sessionId = Guid.NewGuid().ToString("D");
			sessions[sessionId] = account.Id;
			return sessionId;
		}

		#region Accounts
		public Dictionary<string, object> CreateSession(string platform)
		{
			int now = Now;
			var account = new Account
			{
				Id = (nextUserNumber++).ToString(),
				Platform = platform ?? string.Empty,
				Location = options.DefaultLocation,
				CreatedTs = now,
				Gold = options.StartGold,
				Gems = options.StartGems,
				AIAttackFrequency = options.AIAttackFrequency,
			};
			account.Username = "Guest" + account.Id;
			account.Nick = account.Username;
			accounts[account.Id] = account;
			return new Dictionary<string, object> { { "user", UserJson(account, newSession(account)) } };
		}

		/// <summary>The account other than current holding one of the social ids, or null.</summary>
		Account accountWithSocialIds(Account current, string facebookId, string gameCenterId)
		{
			return accounts.Values.FirstOrDefault(a => a != current &&
				((!string.IsNullOrEmpty(facebookId) && a.FacebookId == facebookId) ||
				 (!string.IsNullOrEmpty(gameCenterId) && a.GameCenterId == gameCenterId)));
		}

		/// <summary>Ties the social ids to the session's account, unless an earlier account holds
		/// one: then that one is named under "old_user" and nothing changes.</summary>
		public Dictionary<string, object> UpdateProfile(string sessionId, string facebookId, string gameCenterId)
		{
			Account current = AccountForSession(sessionId);
			var payload = new Dictionary<string, object> { { "user", UserJson(current, sessionId) } };
			Account old = accountWithSocialIds(current, facebookId, gameCenterId);
			if (old != null)
			{
				payload["old_user"] = UserJson(old, null);
				return payload;
			}
			if (!string.IsNullOrEmpty(facebookId))
				current.FacebookId = facebookId;
			if (!string.IsNullOrEmpty(gameCenterId))
				current.GameCenterId = gameCenterId;
			payload["user"] = UserJson(current, sessionId);
			return payload;
		}

		/// <summary>A new session on the earlier account holding the social ids.</summary>
		public Dictionary<string, object> RestoreUserState(string sessionId, string facebookId, string gameCenterId)
		{
			Account current = AccountForSession(sessionId);
			Account old = accountWithSocialIds(current, facebookId, gameCenterId);
			if (old == null)
				throw new ApiError(404, "No saved state");
			return new Dictionary<string, object> { { "user", UserJson(old, newSession(old)) } };
		}

		public Dictionary<string, object> UpdateNick(string sessionId, string nick)
		{
			Account account = AccountForSession(sessionId);
			if (string.IsNullOrWhiteSpace(nick))
				throw new ApiError(400, "Nick is empty");
			account.Nick = nick.Trim();
			return new Dictionary<string, object> { { "user_profile", ProfileJson(account) } };
		}
		#endregion

		#region Link device
		/// <summary>A twelve-digit PIN (the length the game's PIN field takes) naming the session's
		/// account until it expires.</summary>
		public Dictionary<string, object> GetLinkDevicePin(string sessionId)
		{
			Account account = AccountForSession(sessionId);
			string pin;
			do
			{
				pin = random.NextInt64(0, 1000000000000L).ToString("D12");
			} while (linkPins.ContainsKey(pin) && linkPins[pin].Value > Now);
			linkPins[pin] = new KeyValuePair<string, int>(account.Id, Now + options.PinLifetime);
			return new Dictionary<string, object> { { "pin", pin }, { "expires_in", options.PinLifetime } };
		}

		Account accountForPin(string pin)
		{
			KeyValuePair<string, int> entry;
			if (pin == null || !linkPins.TryGetValue(pin, out entry))
				throw new ApiError(404, "Invalid Pin");
			if (entry.Value <= Now)
				throw new ApiError(410, "Pin Time Expired");
			return accounts[entry.Key];
		}

		public Dictionary<string, object> VerifyLinkDevicePin(string sessionId, string pin)
		{
			AccountForSession(sessionId);
			return new Dictionary<string, object> { { "user_profile", ProfileJson(accountForPin(pin)) } };
		}

		/// <summary>A new session on the PIN's account; the PIN is used up.</summary>
		public Dictionary<string, object> LinkNewDevice(string sessionId, string pin)
		{
			AccountForSession(sessionId);
			Account account = accountForPin(pin);
			linkPins.Remove(pin);
			return new Dictionary<string, object> { { "user", UserJson(account, newSession(account)) } };
		}
		#endregion

		#region Player data
		public Dictionary<string, object> GetUserLocation(string sessionId)
		{
			Account account = AccountForSession(sessionId);
			return new Dictionary<string, object> { { "location", account.Location } };
		}

		public Dictionary<string, object> GetUserProfile(string sessionId)
		{
			return new Dictionary<string, object> { { "user_profile", ProfileJson(AccountForSession(sessionId)) } };
		}

		public Dictionary<string, object> GetUserHeros(string sessionId)
		{
			return new Dictionary<string, object> { { "user_heroes", HeroesJson(AccountForSession(sessionId)) } };
		}

		public Dictionary<string, object> GetBattleDeck(string sessionId)
		{
			return new Dictionary<string, object> { { "battle_decks", DecksJson(AccountForSession(sessionId)) } };
		}

		public Dictionary<string, object> GetUserChest(string sessionId)
		{
			return new Dictionary<string, object> { { "user_chests", ChestsJson(AccountForSession(sessionId)) } };
		}

		/// <summary>A new player's pick: the leader card, the cards of the first arena, and a deck of
		/// the leader and DeckSize - 1 of them, the leader's faction first.</summary>
		public Dictionary<string, object> SelectLeader(string sessionId, int leaderId)
		{
			Account account = AccountForSession(sessionId);
			MetaHeroRow leader = db.Hero(leaderId);
			if (leader == null || !leader.IsLeader)
				throw new ApiError(400, "Not a leader: " + leaderId);
			if (account.LeaderId != 0)
				throw new ApiError(409, "Leader already selected");

			account.LeaderId = leaderId;
			addHero(account, leaderId, options.StartCards);
			List<MetaHeroRow> starters = db.Heroes.Where(h => !h.IsLeader && h.ArenaLevel <= 1).ToList();
			foreach (MetaHeroRow hero in starters)
				addHero(account, hero.Id, options.StartCards);

			var deck = new Deck { Id = nextRowId++, Position = 1, IsActive = true };
			deck.HeroIds.Add(leaderId);
			deck.HeroIds.AddRange(starters
				.OrderBy(h => h.Faction == leader.Faction ? 0 : 1)
				.ThenBy(h => h.Id)
				.Take(Math.Max(0, options.DeckSize - 1))
				.Select(h => h.Id));
			foreach (Deck other in account.Decks)
				other.IsActive = false;
			account.Decks.Add(deck);

			return new Dictionary<string, object>
			{
				{ "user_profile", ProfileJson(account) },
				{ "user_heroes", HeroesJson(account) },
				{ "battle_decks", DecksJson(account) },
			};
		}

		/// <summary>Replaces the heroes of the player's deck at position (leader first); each must be
		/// one of the player's cards and the first a leader.</summary>
		public Dictionary<string, object> UpdateBattleDeck(string sessionId, int position, int[] heroIds)
		{
			Account account = AccountForSession(sessionId);
			Deck deck = account.Decks.FirstOrDefault(d => d.Position == position);
			if (deck == null)
				throw new ApiError(404, "No deck at position " + position);
			if (heroIds.Length != deck.HeroIds.Count || heroIds.Distinct().Count() != heroIds.Length)
				throw new ApiError(400, "A deck holds " + deck.HeroIds.Count + " different heroes");
			if (heroIds.Any(id => !account.Heroes.Any(h => h.HeroId == id)))
				throw new ApiError(400, "Not the player's hero");
			MetaHeroRow leader = db.Hero(heroIds[0]);
			if (leader == null || !leader.IsLeader)
				throw new ApiError(400, "The deck's first card must be a leader");
			deck.HeroIds = heroIds.ToList();
			return new Dictionary<string, object> { { "battle_decks", DecksJson(account) } };
		}

		/// <summary>Raises a card of the player's one level for the cards and gold the level's row
		/// names, and adds the experience it gives.</summary>
		public Dictionary<string, object> UpgradeHero(string sessionId, int heroId)
		{
			Account account = AccountForSession(sessionId);
			HeroCard card = account.Heroes.FirstOrDefault(h => h.HeroId == heroId);
			if (card == null)
				throw new ApiError(400, "Not the player's hero");
			MetaHeroRow hero = db.Hero(heroId);
			CardLevelUpRow next = db.CardLevelUp(hero.CardRarity, card.Level + 1);
			if (next == null || card.Level >= hero.MaxLevel)
				throw new ApiError(400, "Max level reached");
			if (card.Count < next.Cards)
				throw new ApiError(400, "Not enough cards");
			if (account.Gold < next.Gold)
				throw new ApiError(400, "Not enough gold");
			card.Count -= next.Cards;
			account.Gold -= next.Gold;
			card.Level++;
			addExperience(account, next.Experience);
			return new Dictionary<string, object>
			{
				{ "user_heroes", HeroesJson(account) },
				{ "user_profile", ProfileJson(account) },
			};
		}

		/// <summary>Experience stops at the top level's; the player level is the highest one whose
		/// experience is reached.</summary>
		void addExperience(Account account, int experience)
		{
			account.UserExperience = Math.Min(account.UserExperience + experience, db.UserLevels.Last().Value);
			foreach (var level in db.UserLevels)
				if (account.UserExperience >= level.Value && level.Key > account.UserLevel)
					account.UserLevel = level.Key;
		}

		void addHero(Account account, int heroId, int count)
		{
			HeroCard card = account.Heroes.FirstOrDefault(h => h.HeroId == heroId);
			if (card == null)
			{
				card = new HeroCard { Id = nextRowId++, HeroId = heroId, Level = 1 };
				account.Heroes.Add(card);
			}
			card.Count += count;
		}

		/// <summary>Puts a chest of a type into a slot of the player's, replacing what was there.
		/// For the tests.</summary>
		public UserChest AddChest(string userId, int chestType, int slot)
		{
			Account account = FindAccount(userId);
			if (account == null)
				throw new ApiError(404, "No user " + userId);
			account.Chests.RemoveAll(c => c.Slot == slot);
			var chest = new UserChest
			{
				Id = nextRowId++,
				ChestType = chestType,
				Slot = slot,
				CreatedTs = Now,
				ModifiedTs = Now,
				ArenaLevel = db.ArenaForTrophies(account.Trophies),
			};
			account.Chests.Add(chest);
			return chest;
		}
		#endregion

		#region Chests
		const int FreeChestType = 1, StarChestType = 2, StarSlot = 6, FireFaction = 4;
		const string CardRarityLetters = "CUREL";

		/// <summary>The chest in a slot of the player's; refuses an empty slot.</summary>
		UserChest chestInSlot(Account account, int slot)
		{
			UserChest chest = account.Chests.FirstOrDefault(c => c.Slot == slot);
			if (chest == null)
				throw new ApiError(404, "No chest in slot " + slot);
			return chest;
		}

		/// <summary>Seconds until the chest is unlocked: its whole unlock time until unlocking starts.
		/// The clock is rounded as the game rounds its own, so a chest the game shows ready is ready here.</summary>
		int remainingUnlockTime(UserChest chest)
		{
			int total = db.ChestUnlockTimes[chest.ChestType];
			if (chest.UnlockingStartedAt == 0)
				return total;
			return Math.Max(0, total - ((int)Math.Round(clock()) - chest.UnlockingStartedAt));
		}

		/// <summary>The game's time-to-gems rule (M3Utils.GetGemsCost): a gem per started step of the
		/// setting chest_time_to_gems_mapping, in the same float arithmetic.</summary>
		public int OpenNowCost(int seconds)
		{
			float mapping = Convert.ToSingle(options.Config["chest_time_to_gems_mapping"]);
			return (int)Math.Ceiling(seconds * mapping);
		}

		/// <summary>Starts unlocking the chest in a slot; one chest unlocks at a time.</summary>
		public Dictionary<string, object> UnlockUserChest(string sessionId, int slot)
		{
			Account account = AccountForSession(sessionId);
			UserChest chest = chestInSlot(account, slot);
			if (chest.UnlockingStartedAt != 0)
				throw new ApiError(409, "Chest already unlocking");
			if (account.Chests.Any(c => c.UnlockingStartedAt != 0 && remainingUnlockTime(c) > 0))
				throw new ApiError(409, "Another chest is unlocking");
			chest.UnlockingStartedAt = Now;
			chest.ModifiedTs = Now;
			chest.Status = 1;
			return new Dictionary<string, object>
			{
				{ "user_chest", chestJson(account, slot) },
				{ "user_profile", ProfileJson(account) },
			};
		}

		/// <summary>Opens the chest in a slot once unlocked, or before for gems (openNow; the
		/// tutorial's first chest is free). Opening the star chest resets the stars and starts its
		/// cooldown.</summary>
		public Dictionary<string, object> OpenUserChest(string sessionId, int slot, bool openNow, bool isTutorial, int chestCount)
		{
			Account account = AccountForSession(sessionId);
			UserChest chest = chestInSlot(account, slot);
			int remaining = remainingUnlockTime(chest);
			if (remaining > 0)
			{
				if (!openNow)
					throw new ApiError(409, "Chest is still locked");
				int cost = isTutorial && chestCount == 1 ? 0 : OpenNowCost(remaining);
				if (account.Gems < cost)
					throw new ApiError(402, "Not enough gems");
				account.Gems -= cost;
			}
			account.Chests.Remove(chest);
			if (slot == StarSlot)
			{
				account.BattleStars = 0;
				account.LastStarChestReceivedTime = Now;
			}
			return openChest(account, chest.ChestType, isTutorial && chestCount == 1 ? tutorialUpgradeCard(account) : null);
		}

		/// <summary>The card the tutorial's upgrade taps ("FireHero"): the first Fire card the Deck tab
		/// shows, the active deck's (leader first) before the others by hero id.</summary>
		HeroCard tutorialUpgradeCard(Account account)
		{
			IEnumerable<int> shown = account.Decks.Where(d => d.IsActive).SelectMany(d => d.HeroIds).Concat(account.Heroes.Select(h => h.HeroId).OrderBy(id => id));
			int heroId = shown.FirstOrDefault(id => db.Hero(id).Faction == FireFaction);
			return account.Heroes.FirstOrDefault(h => h.HeroId == heroId);
		}

		/// <summary>A free chest comes each cooldown since the last one, and two are kept at most.</summary>
		public Dictionary<string, object> OpenFreeUserChest(string sessionId)
		{
			Account account = AccountForSession(sessionId);
			int cooldown = db.ChestCoolDownTimes[FreeChestType];
			int last = Math.Max(account.LastFreeChestOpenedTime, Now - 2 * cooldown);
			if (Now - last < cooldown)
				throw new ApiError(409, "No free chest yet");
			account.LastFreeChestOpenedTime = last + cooldown;
			return openChest(account, FreeChestType);
		}

		/// <summary>A chest of the chest shop, bought for its gems price and opened at once.</summary>
		public Dictionary<string, object> PurchaseFromStore(string sessionId, int storeId)
		{
			Account account = AccountForSession(sessionId);
			StoreChestRow item = db.StoreChests.FirstOrDefault(s => s.Id == storeId);
			if (item == null)
				throw new ApiError(404, "No store item " + storeId);
			if (account.Gems < item.GemsPrice)
				throw new ApiError(402, "Not enough gems");
			account.Gems -= item.GemsPrice;
			return openChest(account, item.RewardChestType);
		}

		/// <summary>The end of a battle (winnerId: the winner's user id, or "DRAW"). A win gives
		/// BattleWinTrophies, the gold and gems of the arena's free chest row, a chest in the first free
		/// slot (one of the chests that unlock over time) and a star towards the star chest, which fills
		/// slot 6 when the stars reach star_chest_max_count; a loss takes BattleLoseTrophies, no lower
		/// than 0. A battle set to give a chest gives it whatever its result.</summary>
		public Dictionary<string, object> BattleResult(string sessionId, string winnerId, int chestType)
		{
			Account account = AccountForSession(sessionId);
			int arena = db.ArenaForTrophies(account.Trophies);
			account.TotalBattles++;
			var winReward = new Dictionary<string, object>();
			int lost = 0;
			if (winnerId == account.Id)
			{
				account.Wins++;
				int trophies = randomIn(options.BattleWinTrophies);
				ChestDetailRow row = db.ChestDetails.First(d => d.ChestId == FreeChestType && d.ArenaLevel == arena);
				int gold = randomIn(row.GoldRange), gems = randomIn(row.GemsRange);
				account.Trophies += trophies;
				account.MaxTrophies = Math.Max(account.MaxTrophies, account.Trophies);
				account.Gold += gold;
				account.Gems += gems;
				winReward["trophies"] = trophies;
				winReward["gold"] = gold;
				winReward["gems"] = gems;
				int maxStars = Convert.ToInt32(options.Config["star_chest_max_count"]);
				bool starCooling = Now - account.LastStarChestReceivedTime < db.ChestCoolDownTimes[StarChestType];
				if (account.Chests.All(c => c.Slot != StarSlot) && !starCooling && account.BattleStars < maxStars)
				{
					account.BattleStars++;
					if (account.BattleStars >= maxStars)
						addChest(account, StarChestType, StarSlot, arena);
				}
			}
			else if (winnerId != "DRAW")
			{
				lost = Math.Min(account.Trophies, randomIn(options.BattleLoseTrophies));
				account.Trophies -= lost;
			}
			int slot = Enumerable.Range(1, 4).FirstOrDefault(n => account.Chests.All(c => c.Slot != n));
			if (slot != 0 && (chestType > 0 || winnerId == account.Id))
			{
				if (chestType <= 0)
				{
					List<int> timed = db.ChestUnlockTimes.Where(e => e.Value > 0).Select(e => e.Key).OrderBy(t => t).ToList();
					chestType = timed[random.Next(timed.Count)];
				}
				winReward["user_chests"] = addChest(account, chestType, slot, arena);
			}
			return new Dictionary<string, object>
			{
				{ "win_reward", winReward },
				{ "lose_reward", lost },
				{ "user_profile", ProfileJson(account) },
				{ "user_chests", ChestsJson(account) },
			};
		}

		/// <summary>A locked chest of the type in the slot; its JSON shape.</summary>
		Dictionary<string, object> addChest(Account account, int chestType, int slot, int arena)
		{
			account.Chests.Add(new UserChest { Id = nextRowId++, ChestType = chestType, Slot = slot, ArenaLevel = arena, CreatedTs = Now, ModifiedTs = Now });
			return chestJson(account, slot);
		}

		/// <summary>The JSON shape of the chest in a slot.</summary>
		Dictionary<string, object> chestJson(Account account, int slot)
		{
			return ChestsJson(account).Cast<Dictionary<string, object>>().First(c => (int)c["slot"] == slot);
		}

		int randomIn(string range)
		{
			string[] ends = range.Split('-');
			return random.Next(int.Parse(ends[0]), int.Parse(ends[1]) + 1);
		}

		/// <summary>A chest's rewards in the player's arena, random within its ChestDetail row: gold,
		/// gems, the guaranteed cards and the rest drawn by rarity, and beside them the cards an upgrade
		/// card needs for its next level; credited to the account.</summary>
		Dictionary<string, object> openChest(Account account, int chestType, HeroCard upgrade = null)
		{
			int arena = db.ArenaForTrophies(account.Trophies);
			ChestDetailRow detail = db.ChestDetails.FirstOrDefault(d => d.ChestId == chestType && d.ArenaLevel == arena);
			if (detail == null)
				throw new ApiError(500, "No rewards for chest " + chestType + " in arena " + arena);
			int gold = randomIn(detail.GoldRange), gems = randomIn(detail.GemsRange);
			account.Gold += gold;
			account.Gems += gems;

			var rarities = new List<int>();
			for (int i = 0; i + 1 < detail.CardMusthave.Length; i += 2)
				for (int n = detail.CardMusthave[i + 1] - '0'; n > 0; n--)
					rarities.Add(CardRarityLetters.IndexOf(detail.CardMusthave[i]) + 1);
			var odds = detail.CardProb.Split(',').Select(p => new KeyValuePair<int, int>(CardRarityLetters.IndexOf(p[0]) + 1, int.Parse(p.Substring(1)))).ToList();
			while (rarities.Count < detail.CardCount)
			{
				int roll = random.Next(odds.Sum(o => o.Value));
				KeyValuePair<int, int> drawn = odds.First(o => (roll -= o.Value) < 0);
				rarities.Add(drawn.Key);
			}

			var counts = new Dictionary<int, int>();
			foreach (int rarity in rarities)
			{
				// The highest rarity at or under the drawn one that the arena's heroes have.
				List<MetaHeroRow> pool = null;
				for (int r = rarity; r > 0 && (pool == null || pool.Count == 0); r--)
					pool = db.Heroes.Where(h => !h.IsLeader && h.CardRarity == r && h.ArenaLevel <= arena).ToList();
				int heroId = pool[random.Next(pool.Count)].Id;
				counts[heroId] = (counts.ContainsKey(heroId) ? counts[heroId] : 0) + 1;
			}
			CardLevelUpRow next = upgrade == null ? null : db.CardLevelUp(db.Hero(upgrade.HeroId).CardRarity, upgrade.Level + 1);
			if (next != null)
				counts[upgrade.HeroId] = (counts.ContainsKey(upgrade.HeroId) ? counts[upgrade.HeroId] : 0) + next.Cards;
			var heroes = new List<object>();
			foreach (KeyValuePair<int, int> entry in counts)
			{
				addHero(account, entry.Key, entry.Value);
				HeroCard card = account.Heroes.First(h => h.HeroId == entry.Key);
				heroes.Add(new Dictionary<string, object>
				{
					{ "id", card.Id }, { "user_id", account.Id }, { "hero_id", card.HeroId },
					{ "level", card.Level }, { "count", entry.Value }, { "xp", card.Xp },
				});
			}
			return new Dictionary<string, object>
			{
				{ "user_profile", ProfileJson(account) },
				{ "reward", new Dictionary<string, object> { { "gold", gold }, { "gems", gems }, { "heroes", heroes } } },
			};
		}
		#endregion

		#region Leaderboards
		/// <summary>One board per comma-separated name: LEADERBOARD_GLOBAL holds everyone, any other
		/// name the players of that location. Most trophies first.</summary>
		public Dictionary<string, object> GetLeaderboard(string sessionId, string names)
		{
			AccountForSession(sessionId);
			var boards = new Dictionary<string, object>();
			foreach (string name in (names ?? string.Empty).Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
			{
				IEnumerable<Account> players = name == "LEADERBOARD_GLOBAL"
					? accounts.Values
					: accounts.Values.Where(a => a.Location == name);
				boards[name] = players
					.OrderByDescending(a => a.Trophies)
					.ThenBy(a => a.CreatedTs)
					.ThenBy(a => a.Id, StringComparer.Ordinal)
					.Take(options.LeaderboardSize)
					.Select((a, index) => (object)new Dictionary<string, object>
					{
						{ "rank", index + 1 },
						{ "user_id", a.Id },
						{ "nick", a.Nick },
						{ "trophies", a.Trophies },
						{ "arena_level", db.ArenaForTrophies(a.Trophies) },
						{ "leader_id", a.LeaderId },
					})
					.ToList();
			}
			return new Dictionary<string, object> { { "leaderboards", boards } };
		}
		#endregion

		#region JSON shapes
		public Dictionary<string, object> UserJson(Account account, string sessionId)
		{
			var user = new Dictionary<string, object>
			{
				{ "id", account.Id },
				{ "username", account.Username },
				{ "facebook_id", account.FacebookId },
				{ "game_center_id", account.GameCenterId },
				{ "leader_selected", account.LeaderId != 0 },
			};
			if (sessionId != null)
				user["session_id"] = sessionId;
			return user;
		}

		public Dictionary<string, object> ProfileJson(Account account)
		{
			return new Dictionary<string, object>
			{
				{ "user_id", account.Id },
				{ "nick", account.Nick },
				{ "trophies", account.Trophies },
				{ "max_trophies", account.MaxTrophies },
				{ "gold", account.Gold },
				{ "gems", account.Gems },
				{ "user_level", account.UserLevel },
				{ "user_experience", account.UserExperience },
				{ "arena_level", db.ArenaForTrophies(account.Trophies) },
				{ "wins", account.Wins },
				{ "total_battles", account.TotalBattles },
				{ "battle_stars", account.BattleStars },
				{ "last_free_chest_opened_time", account.LastFreeChestOpenedTime },
				{ "last_star_chest_received_time", account.LastStarChestReceivedTime },
				{ "ai_attack_frequency", account.AIAttackFrequency },
				{ "is_fb_connected", !string.IsNullOrEmpty(account.FacebookId) },
				{ "leader_id", account.LeaderId },
				{ "guild", profileGuild(account) },
			};
		}

		public List<object> HeroesJson(Account account)
		{
			return account.Heroes.Select(h => (object)new Dictionary<string, object>
			{
				{ "id", h.Id },
				{ "user_id", account.Id },
				{ "hero_id", h.HeroId },
				{ "level", h.Level },
				{ "count", h.Count },
				{ "xp", h.Xp },
			}).ToList();
		}

		public List<object> DecksJson(Account account)
		{
			return account.Decks.Select(d => (object)new Dictionary<string, object>
			{
				{ "id", d.Id },
				{ "user_id", account.Id },
				{ "position", d.Position },
				{ "is_active", d.IsActive },
				{ "hero_ids", d.HeroIds.ToList() },
			}).ToList();
		}

		public List<object> ChestsJson(Account account)
		{
			return account.Chests.OrderBy(c => c.Slot).Select(c => (object)new Dictionary<string, object>
			{
				{ "id", c.Id },
				{ "user_id", account.Id },
				{ "chest_type", c.ChestType },
				{ "slot", c.Slot },
				{ "status", c.Status },
				{ "created_ts", c.CreatedTs },
				{ "modified_ts", c.ModifiedTs },
				{ "unlocking_started_at", c.UnlockingStartedAt },
				{ "arena_level", c.ArenaLevel },
			}).ToList();
		}
		#endregion
	}
}

// Stands in for the game's server: guilds. Create (the GuildSettings rules: gems, trophies, the
// name), edit, search, the top guilds, a guild's info, join an open guild or ask to join a closed
// one, the leader's accept and reject, leave and delete. Each guild has a chat room on the chat
// service's stand-in (Options.ChatUrl), which the server makes and puts members in and out of.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The guild the player is in, 0 for none.</summary>
		public int GuildId;
		/// <summary>The player's chat user, as the client last sent it.</summary>
		public string FizzId = string.Empty;
	}

	public class Guild
	{
		public int Id;
		public string Name, Desc, FizzRoomId;
		public int GuildType, EmblemId, RequiredTrophies;
		/// <summary>Member account ids, the leader's role with it; in joining order.</summary>
		public List<KeyValuePair<string, int>> Members = new List<KeyValuePair<string, int>>();
		/// <summary>Pending join requests: request id and account id.</summary>
		public List<KeyValuePair<int, string>> Requests = new List<KeyValuePair<int, string>>();
	}

	public partial class GameState
	{
		public const int RoleMember = 1, RoleLeader = 2;
		public const int GuildOpen = 1, GuildClose = 2;
		static readonly HttpClient chatClient = new HttpClient();

		readonly List<Guild> guilds = new List<Guild>();
		int nextGuildId = 1, nextRequestId = 1;

		Dictionary<string, object> guildSettings()
		{
			return db.Rows("SELECT creation_cost, required_trophies, name_length_min, name_length_max, desc_length, members_max_limit FROM GuildSettings")[0];
		}

		static int setting(Dictionary<string, object> settings, string name) { return Convert.ToInt32(settings[name]); }

		Guild guildOf(Account account)
		{
			return guilds.FirstOrDefault(g => g.Id == account.GuildId);
		}

		Guild leaderGuild(Account account)
		{
			Guild guild = guildOf(account);
			if (guild == null || !guild.Members.Any(m => m.Key == account.Id && m.Value == RoleLeader))
				throw new ApiError(403, "Only the guild's leader may do that");
			return guild;
		}

		/// <summary>A call to the chat service's stand-in; none when the server has no chat.</summary>
		JsonDocument chat(string path, Dictionary<string, object> body)
		{
			if (string.IsNullOrEmpty(options.ChatUrl))
				return null;
			var content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
			string text = chatClient.PostAsync(options.ChatUrl.TrimEnd('/') + "/" + path, content).Result.Content.ReadAsStringAsync().Result;
			return JsonDocument.Parse(text);
		}

		void checkNameAndDesc(Dictionary<string, object> settings, string name, string desc)
		{
			if (name.Length < setting(settings, "name_length_min") || name.Length > setting(settings, "name_length_max"))
				throw new ApiError(400, "Invalid guild name length");
			if (!Regex.IsMatch(name, "^[a-zA-Z0-9\\s]*$"))
				throw new ApiError(400, "Invalid guild name");
			if (desc.Length > setting(settings, "desc_length"))
				throw new ApiError(400, "Description too long");
		}

		public Dictionary<string, object> CreateGuild(string sessionId, string name, string desc, int guildType, int emblemId, int requiredTrophies, string fizzId)
		{
			Account account = AccountForSession(sessionId);
			name = (name ?? string.Empty).Trim();
			desc = desc ?? string.Empty;
			if (guildOf(account) != null)
				throw new ApiError(409, "Leave your current guild first");
			Dictionary<string, object> settings = guildSettings();
			if (account.Trophies < setting(settings, "required_trophies"))
				throw new ApiError(403, "Not enough trophies");
			if (account.Gems < setting(settings, "creation_cost"))
				throw new ApiError(403, "Not enough gems");
			checkNameAndDesc(settings, name, desc);

			account.Gems -= setting(settings, "creation_cost");
			var guild = new Guild { Id = nextGuildId++, Name = name, Desc = desc, GuildType = guildType, EmblemId = emblemId, RequiredTrophies = requiredTrophies };
			guild.Members.Add(new KeyValuePair<string, int>(account.Id, RoleLeader));
			guilds.Add(guild);
			account.GuildId = guild.Id;
			account.FizzId = fizzId ?? account.FizzId;
			using (JsonDocument room = chat("api/rooms/create", new Dictionary<string, object> { { "name", name }, { "users", new[] { account.Id } } }))
				if (room != null)
					guild.FizzRoomId = room.RootElement.GetProperty("roomID").GetString();
			return new Dictionary<string, object> { { "guild", GuildJson(guild, true) }, { "user_profile", ProfileJson(account) } };
		}

		public Dictionary<string, object> UpdateGuild(string sessionId, string name, string desc, int guildType, int emblemId, int requiredTrophies)
		{
			Account account = AccountForSession(sessionId);
			Guild guild = leaderGuild(account);
			name = (name ?? string.Empty).Trim();
			desc = desc ?? string.Empty;
			checkNameAndDesc(guildSettings(), name, desc);
			guild.Name = name;
			guild.Desc = desc;
			guild.GuildType = guildType;
			guild.EmblemId = emblemId;
			guild.RequiredTrophies = requiredTrophies;
			return new Dictionary<string, object> { { "guild", GuildJson(guild, true) } };
		}

		/// <summary>Guilds whose name holds the text, any case.</summary>
		public Dictionary<string, object> SearchGuild(string sessionId, string name)
		{
			AccountForSession(sessionId);
			name = (name ?? string.Empty).Trim();
			return guildList(guilds.Where(g => g.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0).Take(options.LeaderboardSize));
		}

		/// <summary>The guilds with the most trophies, best first.</summary>
		public Dictionary<string, object> GetTopGuilds(string sessionId)
		{
			AccountForSession(sessionId);
			return guildList(guilds.OrderByDescending(trophiesOf).Take(options.LeaderboardSize));
		}

		Dictionary<string, object> guildList(IEnumerable<Guild> list)
		{
			return new Dictionary<string, object> { { "guilds", list.Select(g => (object)GuildJson(g, false)).ToList() } };
		}

		public Dictionary<string, object> GetGuildInfo(string sessionId, int guildId)
		{
			AccountForSession(sessionId);
			return new Dictionary<string, object> { { "guild", GuildJson(guildById(guildId), true) } };
		}

		Guild guildById(int guildId)
		{
			Guild guild = guilds.FirstOrDefault(g => g.Id == guildId);
			if (guild == null)
				throw new ApiError(404, "No such guild");
			return guild;
		}

		/// <summary>An open guild takes the player in; a closed one keeps a request for its leader.</summary>
		public Dictionary<string, object> JoinGuild(string sessionId, int guildId, string fizzId)
		{
			Account account = AccountForSession(sessionId);
			Guild guild = guildById(guildId);
			account.FizzId = fizzId ?? account.FizzId;
			if (guildOf(account) != null)
				throw new ApiError(409, "Leave your current guild first");
			if (account.Trophies < guild.RequiredTrophies)
				throw new ApiError(403, "Not enough trophies");
			if (guild.GuildType == GuildOpen)
			{
				if (guild.Members.Count >= setting(guildSettings(), "members_max_limit"))
					throw new ApiError(403, "The guild is full");
				addMember(guild, account);
				return new Dictionary<string, object> { { "guild", GuildJson(guild, true) } };
			}
			if (guild.GuildType != GuildClose)
				throw new ApiError(403, "The guild takes members by invitation only");
			if (!guild.Requests.Any(r => r.Value == account.Id))
				guild.Requests.Add(new KeyValuePair<int, string>(nextRequestId++, account.Id));
			return new Dictionary<string, object> { { "requested", true } };
		}

		void addMember(Guild guild, Account account)
		{
			guild.Members.Add(new KeyValuePair<string, int>(account.Id, RoleMember));
			guild.Requests.RemoveAll(r => r.Value == account.Id);
			account.GuildId = guild.Id;
			if (guild.FizzRoomId != null)
				chat("api/rooms/join", new Dictionary<string, object> { { "roomID", guild.FizzRoomId }, { "user", account.Id } })?.Dispose();
		}

		/// <summary>The leader takes in the requesting players while there is room; a request of a
		/// player who is in a guild by now is dropped.</summary>
		public Dictionary<string, object> AcceptGuild(string sessionId, int[] requestIds)
		{
			Guild guild = leaderGuild(AccountForSession(sessionId));
			int membersMax = setting(guildSettings(), "members_max_limit");
			foreach (int id in requestIds)
			{
				KeyValuePair<int, string> request = guild.Requests.FirstOrDefault(r => r.Key == id);
				if (request.Value == null)
					throw new ApiError(404, "No such request");
				if (guild.Members.Count >= membersMax)
					throw new ApiError(403, "The guild is full");
				guild.Requests.Remove(request);
				Account player = FindAccount(request.Value);
				if (guildOf(player) == null)
					addMember(guild, player);
			}
			return new Dictionary<string, object> { { "guild", GuildJson(guild, true) } };
		}

		public Dictionary<string, object> RejectGuild(string sessionId, int[] requestIds)
		{
			Guild guild = leaderGuild(AccountForSession(sessionId));
			guild.Requests.RemoveAll(r => requestIds.Contains(r.Key));
			return new Dictionary<string, object> { { "guild", GuildJson(guild, true) } };
		}

		/// <summary>A leaving leader hands the guild to the longest member; the last one out ends it.</summary>
		public Dictionary<string, object> LeaveGuild(string sessionId)
		{
			Account account = AccountForSession(sessionId);
			Guild guild = guildOf(account);
			if (guild == null)
				throw new ApiError(404, "Not in a guild");
			bool wasLeader = guild.Members.Any(m => m.Key == account.Id && m.Value == RoleLeader);
			guild.Members.RemoveAll(m => m.Key == account.Id);
			account.GuildId = 0;
			if (guild.FizzRoomId != null)
				chat("api/rooms/leave", new Dictionary<string, object> { { "roomID", guild.FizzRoomId }, { "user", account.Id } })?.Dispose();
			if (guild.Members.Count == 0)
				endGuild(guild);
			else if (wasLeader)
				guild.Members[0] = new KeyValuePair<string, int>(guild.Members[0].Key, RoleLeader);
			return new Dictionary<string, object> { { "user_profile", ProfileJson(account) } };
		}

		public Dictionary<string, object> DeleteGuild(string sessionId)
		{
			Account account = AccountForSession(sessionId);
			endGuild(leaderGuild(account));
			return new Dictionary<string, object> { { "user_profile", ProfileJson(account) } };
		}

		void endGuild(Guild guild)
		{
			foreach (var member in guild.Members)
				FindAccount(member.Key).GuildId = 0;
			guilds.Remove(guild);
			if (guild.FizzRoomId != null)
				chat("api/rooms/delete", new Dictionary<string, object> { { "roomID", guild.FizzRoomId } })?.Dispose();
		}

		int trophiesOf(Guild guild)
		{
			return guild.Members.Sum(m => FindAccount(m.Key).Trophies);
		}

		/// <summary>A guild's details; full, with its members and join requests.</summary>
		public Dictionary<string, object> GuildJson(Guild guild, bool full)
		{
			var json = new Dictionary<string, object>
			{
				{ "id", guild.Id },
				{ "name", guild.Name },
				{ "desc", guild.Desc },
				{ "guild_type", guild.GuildType },
				{ "emblem_id", guild.EmblemId },
				{ "required_trophies", guild.RequiredTrophies },
				{ "trophies", trophiesOf(guild) },
				{ "members_count", guild.Members.Count },
				{ "fizz_room_id", guild.FizzRoomId },
			};
			if (full)
			{
				json["members"] = guild.Members.Select(m => (object)playerJson(FindAccount(m.Key), m.Value)).ToList();
				json["join_requests"] = guild.Requests.Select(r =>
				{
					Dictionary<string, object> player = playerJson(FindAccount(r.Value), 0);
					player["request_id"] = r.Key;
					return (object)player;
				}).ToList();
			}
			return json;
		}

		static Dictionary<string, object> playerJson(Account account, int role)
		{
			return new Dictionary<string, object>
			{
				{ "user_id", account.Id },
				{ "name", account.Nick ?? string.Empty },
				{ "role", role },
				{ "trophies", account.Trophies },
				{ "fb_id", account.FacebookId },
				{ "leader_id", account.LeaderId },
				{ "fizz_id", account.FizzId },
			};
		}

		/// <summary>The player's guild in full for its profile, null when in none.</summary>
		object profileGuild(Account account)
		{
			Guild guild = guildOf(account);
			return guild == null ? null : GuildJson(guild, true);
		}
	}
}

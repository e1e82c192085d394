/*
 * Drives the guild screens end to end: one player works the game's chat screen through the host's
 * commands, and a second player is made directly in the server's state and speaks the chat socket
 * protocol itself. GuildsOpen and Create put the first player in the guild part of the chat
 * screen. Other signs a second account in to the chat, and CustomActions reads the custom actions
 * that reached it. Shows checks the rendered tree for an exact line. Dispose closes the chat after
 * each test, so a test never sees another's rooms or queued events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using EngineStandIn;
using PELRERO;
using Xunit;

namespace Tests
{
	/// <summary>Guilds: a returning player in the main menu with chat on, the guild part of
	/// the chat screen; the other player is driven through the server stand-in's state and the chat
	/// service's socket protocol directly, as in ChatTests.</summary>
	[Collection("game")]
	public class GuildTests : System.IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test and disposes it afterwards, so this runs once
		/// per test, even when the test fails.
		/// </summary>
		public void Dispose()
		{
			Chat.Close();
		}

		/// <summary>
		/// Reaches the returning player's main menu with chat on, then presses the chat button the
		/// same way the menu's own button does. Tests call this before any chat command.
		/// </summary>
		static GameServer.Server GuildsOpen()
		{
			GameServer.Server server = Chat.MainMenu();
			Host.Game.Send(Host.Game.Find("MainMenu"), "OnFizzPressed", null);
			// Gives the chat screen a second to open before the caller issues guild commands.
			Player.Run(1);
			return server;
		}

		static JsonObject Action(string roomId, int type, string field, string text)
		{
			// Builds a sendAction payload of one extension. For example, Action(room, 11, "data",
			// cmd) gives {"roomID":room,"extensions":[{"id":11,"fields":{"data":cmd}}]}. The tests
			// use type 1 with field "message" for chat text and type 11 with field "data" for
			// commands.
			return new JsonObject { ["roomID"] = roomId, ["extensions"] = new JsonArray(new JsonObject { ["id"] = type, ["fields"] = new JsonObject { [field] = text } }) };
		}

		/// <summary>The custom actions pushed to the other player since it last looked.</summary>
		static List<string> CustomActions(string token)
		{
			// Keeps only onAction events, parses each one's data string as JSON and reads
			// extensions[0].fields.data. Actions with no data field, such as plain chat messages,
			// come out null and are dropped.
			return Chat.Poll(token).Where(e => (string)e["event"] == "onAction").Select(e => JsonNode.Parse((string)e["data"])["extensions"][0]["fields"]["data"])
				.Where(d => d != null).Select(d => (string)d).ToList();
		}

		/// <summary>Another player with its leader, signed in to the chat (its game user id is its device).</summary>
		static (string session, string id, string token, string fizzId, string nick) Other(GameServer.Server server)
		{
			// Creates a second account straight in the server state, with no game client, so its
			// session and id come from the returned user dictionary.
			var user = (Dictionary<string, object>)server.State.CreateSession("android")["user"];
			string session = (string)user["session_id"], id = (string)user["id"];
			// The chat sign-in and the guild calls below need an account that already has a
			// leader.
			server.State.SelectLeader(session, 13);
			var chat = Chat.SignIn(id);
			return (session, id, chat.token, chat.fizzId, chat.nick);
		}

		/// <summary>
		/// Opens the creation panel and waits a second before filling it in. When closed is set,
		/// ClanTypeRight is sent to GuildCreate before the name is typed; the closed-guild test
		/// then expects GuildType.Close.
		/// </summary>
		static void Create(string name, bool closed = false)
		{
			Host.Game.Command("click GuildCreateNewButton");
			Player.Run(1);
			if (closed) Host.Game.Command("send GuildCreate ClanTypeRight");
			Host.Game.Command("type GuildNameInput " + name);
			Host.Game.Command("click GuildCreateButton");
			// Two seconds leave room for the server call and the chat room set-up that follow the
			// click.
			Player.Run(2);
		}

		static bool Shows(string line)
		{
			// Every line is trimmed and must equal the argument exactly, so a partial match does
			// not count.
			return Host.Game.Tree().Any(l => l.Trim() == line);
		}

		[Fact]
		public void CreatingTakesTheGemsAndOpensTheGuildWithItsChat()
		{
			GameServer.Server server = GuildsOpen();
			Create("Dragons");

			UserProfile profile = UserProfile.GetUserProfile();
			Assert.Equal("Dragons", profile.Guild.Name);
			// The local profile and the server account must both show the gems left after
			// creation, which shows that the client and the server charged the same price.
			Assert.Equal(10, profile.Gems);
			Assert.Equal(10, server.State.FindAccount(profile.UserId).Gems);
			Assert.True(Shows("role \"Leader\""));
			Host.Game.Command("type GuildChatInput hello");
			Player.Run(1);
			// A sent message appears as "nick: text" under the player's chat nick.
			Assert.True(Shows("ChatCellMessage \"" + FIZZ.GetUserProfile().Nick + ": hello\""));
			// The new guild's chat room must already be known to the chat client.
			Assert.NotNull(FIZZ.GetRoom(profile.Guild.FizzRoomId));
		}

		[Fact]
		public void TheGuildChatShowsReadableMessagesWithoutTheirPrefixAndNoCommands()
		{
			GuildsOpen();
			Create("Owls");
			string room = UserProfile.GetUserProfile().Guild.FizzRoomId;
			// Sends one readable message and one command into the guild room. The readable one
			// must show without its prefix, and the command must leave no trace in the tree.
			M3FriendlyBattleController.SendReadableMessageViaFizz("Ann vs Bob", room);
			M3FriendlyBattleController.SendMessageViaFizz(M3FriendlyBattleController.COMMAND_CHALLENGE_BUSY, room);
			Player.Run(1);

			Assert.True(Shows("ChatCellMessage \"" + FIZZ.GetUserProfile().Nick + ": Ann vs Bob\""));
			Assert.DoesNotContain(Host.Game.Tree(), l => l.Contains(M3FriendlyBattleController.COMMAND_PREFIX));
		}

		[Fact]
		public void TheGuildChatShowsOnceWhatCameWhileTheChatScreenWasClosed()
		{
			GuildsOpen();
			Create("Herons");
			string room = UserProfile.GetUserProfile().Guild.FizzRoomId;
			// Closes only the chat UI, so the message arrives while nothing is on screen.
			FizzUI.Core.FIZZUISDK.Instance.Close();
			M3FriendlyBattleController.SendReadableMessageViaFizz("still there?", room);
			Player.Run(1);
			Host.Game.Send(Host.Game.Find("MainMenu"), "OnFizzPressed", null);
			Player.Run(1);

			// Assert.Single fails if the message is lost or if it shows twice, for example from
			// both the history and the live feed.
			Assert.Single(Host.Game.Tree(), l => l.Trim() == "ChatCellMessage \"" + FIZZ.GetUserProfile().Nick + ": still there?\"");
		}

		[Theory]
		[InlineData(" ab ", 50, "The guild name must be 3 to 15 characters long.")]
		[InlineData("Bad!Name", 50, "The guild name may only hold letters, numbers and spaces.")]
		[InlineData("Dragons", 39, "You do not have enough gems. Get more in the shop.")]
		public void CreatingIsRefusedOutsideTheRules(string name, int gems, string message)
		{
			GameServer.Server server = GuildsOpen();
			// Sets the gems to the exact test value by adding the difference. Starting from 60
			// with a target of 39, this calls AddGems(-21).
			UserProfile.GetUserProfile().AddGems(gems - UserProfile.GetUserProfile().Gems);
			Create(name);

			Assert.Null(UserProfile.GetUserProfile().Guild);
			Assert.Contains(Host.Game.Tree(), l => l.Contains(message));
			// Only this player's account exists here, so the server must hold no account with a
			// guild.
			Assert.DoesNotContain(server.State.Accounts, a => a.GuildId != 0);
		}

		[Fact]
		public void ACreationTheServerRefusesGivesTheGemsBack()
		{
			GameServer.Server server = GuildsOpen();
			var other = Other(server);
			// The other player creates Knights directly on the server, and the guild id is read
			// from the reply's "guild" dictionary.
			int id = (int)((Dictionary<string, object>)server.State.CreateGuild(other.session, "Knights", string.Empty, GameServer.GameState.GuildOpen, 0, 0, other.fizzId)["guild"])["id"];
			// The player joined that guild on another device, which this one has not heard of yet.
			server.State.JoinGuild(UserPreferenceManager.GetUserSession(), id, FIZZ.GetUserProfile().FizzId);
			// The gem count is taken before Create, so the final check proves the refund brought
			// it back exactly.
			int gems = UserProfile.GetUserProfile().Gems;
			Create("Dragons");

			// The server still lists the player in Knights, the guild that made it refuse the
			// creation.
			Assert.Equal(id, server.State.FindAccount(UserProfile.GetUserProfile().UserId).GuildId);
			Assert.Equal(gems, UserProfile.GetUserProfile().Gems);
		}

		[Fact]
		public void ASearchFindsAnOpenGuildWhichThePlayerJoinsAndLeaves()
		{
			GameServer.Server server = GuildsOpen();
			var other = Other(server);
			int id = (int)((Dictionary<string, object>)server.State.CreateGuild(other.session, "Knights", string.Empty, GameServer.GameState.GuildOpen, 0, 0, other.fizzId)["guild"])["id"];
			// A second open guild that the search text must not match. Its chat id is empty
			// because no chat sign-in is made for its leader.
			server.State.CreateGuild(Other(server).session, "Pirates", string.Empty, GameServer.GameState.GuildOpen, 0, 0, string.Empty);

			Host.Game.Command("type GuildSearchInput kni");
			Host.Game.Command("click GuildSearchButton");
			Player.Run(1);
			// Exactly one result: "kni" matches Knights but not Pirates.
			Assert.Single(Host.Game.Find("GuildSearchResults").transform.Cast<UnityEngine.Transform>());
			// Calls the result cell's click handler directly instead of going through a host
			// command.
			Host.Game.Find("GuildSearchResults").transform.GetChild(0).GetComponent<GuildCellEvent>().GuildSearchCellClicked();
			Player.Run(1);
			Host.Game.Command("click GuildJoinButton");
			Player.Run(2);

			Assert.Equal(id, UserProfile.GetUserProfile().Guild.Id);
			// The other member is shown as "Guest" followed by its account id.
			Assert.True(Shows("memberName \"" + UserProfile.GetUserProfile().Nick + "\"") && Shows("memberName \"Guest" + other.id + "\""));
			// Joining notifies the members already in the guild with a list-refresh action.
			Assert.Contains(M3FriendlyBattleController.COMMAND_GUILD_LIST_REFRESH, CustomActions(other.token));

			Host.Game.Command("click GuildLeaveButton");
			Player.Run(2);
			Assert.Null(UserProfile.GetUserProfile().Guild);
			// After leaving, the no-guild panel must be active again, and the server account's
			// guild id must go back to 0.
			Assert.True(Host.Game.Find("NoGuild").activeInHierarchy);
			Assert.Equal(0, server.State.FindAccount(UserProfile.GetUserProfile().UserId).GuildId);
		}

		[Fact]
		public void TheLeaderAcceptsARequestArrivingWhileTheRequestsAreOpenAndBothChatThere()
		{
			GameServer.Server server = GuildsOpen();
			var other = Other(server);
			Create("Wolves", closed: true);
			GuildData guild = UserProfile.GetUserProfile().Guild;
			Assert.Equal(GuildConstants.GuildType.Close, guild.GuildType);
			Host.Game.Command("click GuildRequestsButton");
			// The requests panel is opened first, so the request arrives while it is already
			// showing.
			Player.Run(1);

			// A closed guild does not admit the player; the reply only reports "requested".
			Assert.True(server.State.JoinGuild(other.session, guild.Id, other.fizzId).ContainsKey("requested"));
			// The requester opens a private room (type 101) with the leader's chat id and sends a
			// refresh command through it. That action is how the leader's open panel learns of the
			// request.
			string privateRoom = (string)Chat.Emit(other.token, "createRoom", new JsonObject { ["type"] = 101, ["users"] = new JsonArray(FIZZ.GetUserProfile().FizzId) })["room"]["roomID"];
			Chat.Emit(other.token, "sendAction", Action(privateRoom, 11, "data", M3FriendlyBattleController.COMMAND_GUILD_REQUEST_REFRESH));
			Player.Run(2);
			// The open panel counts the new request without being reopened.
			Assert.True(Shows("notificationCount \"1\""));
			Host.Game.Command("click JoinRequestAccept");
			Player.Run(2);
			Assert.Equal(guild.Id, server.State.FindAccount(other.id).GuildId);
			// Accepting updates the server and tells the accepted player through a custom action.
			Assert.Contains(M3FriendlyBattleController.COMMAND_GUILD_ACCEPT, CustomActions(other.token));
			Assert.True(Shows("memberName \"Guest" + other.id + "\""));

			// A type-1 action carrying the "message" field is an ordinary chat line, here sent
			// into the guild's room.
			Chat.Emit(other.token, "sendAction", Action(guild.FizzRoomId, 1, "message", "hi"));
			Player.Run(1);
			Assert.True(Shows("ChatCellMessage \"" + other.nick + ": hi\""));
		}
	}
}

using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using EngineStandIn;
using PELRERO;
using PELRERO.Actions;
using PELRERO.FIZZEnum;
using PELRERO.Requests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>Chat (issue M): a returning player in the main menu with chat on; the other player
	/// talks to the chat service's stand-in over its socket protocol, as the library does.</summary>
	[Collection("game")]
	public class ChatTests
	{
		static readonly HttpClient http = new HttpClient();

		static GameServer.Server ChatMainMenu()
		{
			typeof(FIZZ).Assembly.GetType("PELRERO.Managers.FIZZUserManager").GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			var options = new GameServer.Options();
			options.Config["is_chat_enabled"] = true;
			GameServer.Server server = Fresh.Game(5, options);
			server.State.SelectLeader(UserPreferenceManager.GetUserSession(), 13);
			UserPreferenceManager.SetIsLeaderSelected();
			BaseTutorialController.SkipTutorial();
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);
			return server;
		}

		static JsonObject Post(string path, JsonObject body)
		{
			var content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json");
			return (JsonObject)JsonNode.Parse(http.PostAsync(Host.Game.Chat.BaseUrl + path, content).Result.Content.ReadAsStringAsync().Result);
		}

		/// <summary>Another player signed in and connected; returns its token and chat id.</summary>
		static (string token, string fizzId) Other()
		{
			JsonObject user = Post("api/sdk/v0.5/create_anonymous_user", new JsonObject { ["appId"] = "a", ["appSecret"] = "s", ["deviceId"] = "other" });
			Post("socket/connect", new JsonObject { ["token"] = (string)user["token"] });
			return ((string)user["token"], (string)user["fizz_id"]);
		}

		static JsonObject Emit(string token, string eventName, JsonObject data)
		{
			return Post("socket/emit", new JsonObject { ["token"] = token, ["event"] = eventName, ["data"] = data.ToJsonString() });
		}

		static JsonArray Poll(string token)
		{
			return (JsonArray)Post("socket/poll", new JsonObject { ["token"] = token })["events"];
		}

		/// <summary>A private room with the other player, made as M3FriendlyBattleController makes one.</summary>
		static FIZZRoom PrivateRoom(string fizzId)
		{
			FIZZCreateRoomRequest request;
			FIZZ.CreatePrivateChatRoomCreationRequest(fizzId, out request);
			bool made = false;
			FIZZ.ProcessChatRoomCreationRequest(request, (r, e) => made = e == null);
			Assert.True(made);
			return FIZZ.GetPrivateChatRoom(fizzId);
		}

		[Fact]
		public void ConnectsAndTheFizzTabOpensAndClosesTheChatScreen()
		{
			ChatMainMenu();
			Assert.True(FIZZ.IsConnected());

			Host.Game.Send(Host.Game.Find("MainMenu"), "OnFizzPressed", null);
			Player.Run(1);
			Assert.True(Host.Game.Find("FizzChatScreen").activeInHierarchy);
			Host.Game.Command("click FizzCloseButton");
			Player.Run(1);

			Assert.False(Host.Game.Find("FizzChatScreen").activeInHierarchy);
			Assert.True(Host.Game.Find("battleButton").transform.GetChild(1).gameObject.activeSelf);
		}

		[Fact]
		public void MessagesGoBothWaysThroughThePrivateRoomsChatView()
		{
			ChatMainMenu();
			var other = Other();
			FIZZRoom room = PrivateRoom(other.fizzId);
			Assert.Equal(room.RoomId, (string)JsonNode.Parse((string)Poll(other.token).Single()["data"])["room"]["roomID"]);
			Assert.Same(room, PrivateRoom(other.fizzId));

			Host.Game.Send(Host.Game.Find("MainMenu"), "OnFizzPressed", null);
			Host.Game.Command("click FizzRoom_" + room.RoomId);
			Host.Game.Command("type FizzChatInput hello");
			Emit(other.token, "sendAction", new JsonObject { ["roomID"] = room.RoomId, ["extensions"] = new JsonArray(new JsonObject { ["id"] = 1, ["fields"] = new JsonObject { ["message"] = "hi" } }) });
			Player.Run(1);

			JsonNode sent = JsonNode.Parse((string)Poll(other.token).First()["data"]);
			Assert.Equal("hello", (string)sent["extensions"][0]["fields"]["message"]);
			string nick = FIZZ.GetUserProfile().Nick;
			var shown = Host.Game.Tree().Where(l => l.Contains("ChatCellMessage")).Select(l => l.Trim()).ToList();
			Assert.Equal(new[] { "ChatCellMessage \"" + nick + ": hello\"", "ChatCellMessage \"Guest2: hi\"" }, shown);
		}

		[Fact]
		public void NickChangeReachesTheChatProfile()
		{
			ChatMainMenu();
			bool changed = false;
			FIZZ.ProcessUpdateProfileRequest(FIZZ.CreateUpdateProfileNickRequest("Zed"), (r, e) => changed = e == null);

			Assert.True(changed);
			Assert.Equal("Zed", Host.Game.Chat.NickOf(FIZZ.GetUserProfile().FizzId));
			Assert.Equal("Zed", FIZZ.GetUserProfile().Nick);
		}

		[Fact]
		public void RefusedRequestsComeBackAsErrors()
		{
			ChatMainMenu();
			FIZZError error = null;
			FIZZ.ProcessUpdateProfileRequest(FIZZ.CreateUpdateProfileNickRequest(string.Empty), (r, e) => error = e);
			Assert.Equal(FIZZErrorCode.ErrorCodeMissingParameter, error.ErrorCode);

			FIZZCreateRoomRequest request;
			FIZZ.CreatePrivateChatRoomCreationRequest(FIZZ.GetUserProfile().FizzId, out request);
			FIZZ.ProcessChatRoomCreationRequest(request, (r, e) => error = e);
			Assert.Equal(FIZZErrorCode.ErrorCodeSelfChatNotAllowed, error.ErrorCode);

			FIZZActionRequest send;
			FIZZCustomAction model;
			Assert.Equal(FIZZErrorCode.ErrorCodeInvalidParameterFormat, FIZZ.CreateCustomActionSendRequest("x", null, out send, out model).ErrorCode);
			FIZZ.CreateCustomActionSendRequest("x", "no-such-room", out send, out model);
			FIZZ.ProcessCustomActionSendRequest(send, (r, m, e) => error = e);
			Assert.Equal(FIZZErrorCode.ErrorCodeRoomNotFound, error.ErrorCode);
		}
	}
}

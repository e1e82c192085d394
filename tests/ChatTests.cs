using System.Linq;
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
	/// <summary>Chat: a returning player in the main menu with chat on; the other player
	/// talks to the chat service's stand-in over its socket protocol, as the library does.</summary>
	[Collection("game")]
	public class ChatTests
	{
		/// <summary>A private room with the other player, made as M3FriendlyBattleController makes one.</summary>
		static FIZZRoom PrivateRoom(string fizzId)
		{
			// The callback sets made only when it gets no error. The Assert right after it shows
			// the callback has already run by then.
			FIZZCreateRoomRequest request;
			FIZZ.CreatePrivateChatRoomCreationRequest(fizzId, out request);
			bool made = false;
			FIZZ.ProcessChatRoomCreationRequest(request, (r, e) => made = e == null);
			Assert.True(made);
			// The room is fetched by the other player's chat id. The second call in the messages
			// test shows that repeating the creation returns this same object.
			return FIZZ.GetPrivateChatRoom(fizzId);
		}

		[Fact]
		public void ConnectsAndTheFizzTabOpensAndClosesTheChatScreen()
		{
			Chat.MainMenu();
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
			Chat.MainMenu();
			var other = Chat.SignIn("other");
			FIZZRoom room = PrivateRoom(other.fizzId);
			// Making the room pushes exactly one event to the other player, and that event's data
			// names the new room's id.
			Assert.Equal(room.RoomId, (string)JsonNode.Parse((string)Chat.Poll(other.token).Single()["data"])["room"]["roomID"]);
			Assert.Same(room, PrivateRoom(other.fizzId));

			Host.Game.Send(Host.Game.Find("MainMenu"), "OnFizzPressed", null);
			Host.Game.Command("click FizzRoom_" + room.RoomId);
			Host.Game.Command("type FizzChatInput hello");
			// Extension id 1 carries a plain text message in its message field, the same form the
			// local player's sent message has.
			Chat.Emit(other.token, "sendAction", new JsonObject { ["roomID"] = room.RoomId, ["extensions"] = new JsonArray(new JsonObject { ["id"] = 1, ["fields"] = new JsonObject { ["message"] = "hi" } }) });
			Player.Run(1);

			JsonNode sent = JsonNode.Parse((string)Chat.Poll(other.token).First()["data"]);
			Assert.Equal("hello", (string)sent["extensions"][0]["fields"]["message"]);
			string nick = FIZZ.GetUserProfile().Nick;
			var shown = Host.Game.Tree().Where(l => l.Contains("ChatCellMessage")).Select(l => l.Trim()).ToList();
			Assert.Equal(new[] { "ChatCellMessage \"" + nick + ": hello\"", "ChatCellMessage \"Guest2: hi\"" }, shown);
		}

		[Fact]
		public void NickChangeReachesTheChatProfile()
		{
			Chat.MainMenu();
			bool changed = false;
			FIZZ.ProcessUpdateProfileRequest(FIZZ.CreateUpdateProfileNickRequest("Zed"), (r, e) => changed = e == null);

			Assert.True(changed);
			Assert.Equal("Zed", Host.Game.Chat.NickOf(FIZZ.GetUserProfile().FizzId));
			Assert.Equal("Zed", FIZZ.GetUserProfile().Nick);
		}

		[Fact]
		public void ASignInSentWhileAnotherRunsIsNotDropped()
		{
			Chat.MainMenu();
			FIZZ.Initialize("a", "s", "first");
			FIZZ.Initialize("a", "s", "second");
			Player.Run(1);

			Assert.Equal(Chat.SignIn("second").fizzId, FIZZ.GetUserProfile().FizzId);
		}

		[Fact]
		public void RefusedRequestsComeBackAsErrors()
		{
			Chat.MainMenu();
			FIZZError error = null;
			FIZZ.ProcessUpdateProfileRequest(FIZZ.CreateUpdateProfileNickRequest(string.Empty), (r, e) => error = e);
			Assert.Equal(FIZZErrorCode.ErrorCodeMissingParameter, error.ErrorCode);

			FIZZCreateRoomRequest request;
			FIZZ.CreatePrivateChatRoomCreationRequest(FIZZ.GetUserProfile().FizzId, out request);
			FIZZ.ProcessChatRoomCreationRequest(request, (r, e) => error = e);
			Assert.Equal(FIZZErrorCode.ErrorCodeSelfChatNotAllowed, error.ErrorCode);

			FIZZActionRequest send;
			FIZZCustomAction model;
			// A null room id is refused as soon as the request is built, from the return value. An
			// unknown room id is refused only when the request is processed, through the callback.
			Assert.Equal(FIZZErrorCode.ErrorCodeInvalidParameterFormat, FIZZ.CreateCustomActionSendRequest("x", null, out send, out model).ErrorCode);
			FIZZ.CreateCustomActionSendRequest("x", "no-such-room", out send, out model);
			FIZZ.ProcessCustomActionSendRequest(send, (r, m, e) => error = e);
			Assert.Equal(FIZZErrorCode.ErrorCodeRoomNotFound, error.ErrorCode);
		}
	}
}

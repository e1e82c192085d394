using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using EngineStandIn;
using PELRERO;
using Xunit;
using FB = M3FriendlyBattleController;

namespace Tests
{
	/// <summary>Friendly battle: the handshake over chat with another player driven through
	/// the server's state and the chat socket, as in GuildTests (no Photon room gets a second player).</summary>
	[Collection("game")]
	public class FriendlyBattleTests : System.IDisposable
	{
		const string Challenge = FB.COMMAND_CHALLENGE;
		string token, fizzId, nick;

		public void Dispose()
		{
			Chat.Close();
		}

		/// <summary>The other player leads an open guild this player is in; the chat screen shows
		/// it, the leader's row first.</summary>
		public FriendlyBattleTests()
		{
			// Chat handlers of objects earlier tests left undisabled go.
			foreach (FieldInfo f in typeof(PELRERO.Events.FIZZEvents).GetFields(BindingFlags.Static | BindingFlags.Public))
				if (f.GetValue(null) is System.Delegate d)
					f.SetValue(null, System.Delegate.Combine(d.GetInvocationList().Where(h => !(h.Target is UnityEngine.Object o) || o).ToArray()));
			GameServer.Server server = Chat.MainMenu();
			var user = (Dictionary<string, object>)server.State.CreateSession("android")["user"];
			string session = (string)user["session_id"];
			server.State.SelectLeader(session, 13);
			(token, fizzId, nick) = Chat.SignIn((string)user["id"]);
			int guild = (int)((Dictionary<string, object>)server.State.CreateGuild(session, "Knights", string.Empty, GameServer.GameState.GuildOpen, 0, 0, fizzId)["guild"])["id"];
			server.State.JoinGuild(UserPreferenceManager.GetUserSession(), guild, FIZZ.GetUserProfile().FizzId);
			Host.Game.Send(Host.Game.Find("MainMenu"), "OnFizzPressed", null);
			Player.Run(1);
		}

		void Send(string roomId, string command)
		{
			var action = new JsonObject { ["roomID"] = roomId, ["extensions"] = new JsonArray(new JsonObject { ["id"] = 11, ["fields"] = new JsonObject { ["data"] = command } }) };
			Chat.Emit(token, "sendAction", action);
			Player.Run(1);
		}

		/// <summary>What this player sent the other since it last looked: room and command.</summary>
		List<(string room, string data)> Received()
		{
			return Chat.Poll(token).Where(e => (string)e["event"] == "onAction").Select(e => JsonNode.Parse((string)e["data"]))
				.Where(a => (string)a["fizz_user_id"] != fizzId && a["extensions"][0]["fields"]["data"] != null)
				.Select(a => ((string)a["roomID"], (string)a["extensions"][0]["fields"]["data"])).ToList();
		}

		/// <summary>This player taps the other's row (or the guild's button); the challenge goes out
		/// once its Photon room is made. Returns the challenge's room.</summary>
		string ChallengeTheOther(string opener = "GuildInfoCell", int type = 2)
		{
			Host.Game.Command("click " + opener);
			Player.Run(0.5f);
			// The room's OnJoinedRoom reaches the controller through PhotonEventsHelper.
			var challenge = Received().Single(r => r.data.StartsWith(Challenge));
			Assert.Equal(Challenge + "," + PhotonNetwork.room.Name + "," + UserProfile.GetUserProfile().Nick + "," + type, challenge.data);
			return challenge.room;
		}

		/// <summary>The other player challenges this one in their private room.</summary>
		string ChallengedByTheOther()
		{
			var room = (JsonObject)Chat.Emit(token, "createRoom", new JsonObject { ["type"] = 101, ["users"] = new JsonArray(FIZZ.GetUserProfile().FizzId) })["room"];
			Send((string)room["roomID"], Challenge + ",room9," + nick + ",2");
			return (string)room["roomID"];
		}

		static string Text(string name) => Host.Game.Find(name).GetComponent<UnityEngine.UI.Text>().text;

		static AlertPopup Popup() => UnityEngine.Object.FindObjectOfType<AlertPopup>();

		/// <summary>The versus screen is up and not told to end (no end animation plays).</summary>
		static bool VersusShows()
		{
			UnityEngine.Animator animator = VersusScreen.Instance.animatorContainer;
			return animator.gameObject.activeInHierarchy && !animator.GetBool("end");
		}

		[Fact]
		public void AnAcceptedChallengeGoesOnBehindTheVersusScreen()
		{
			string room = ChallengeTheOther();
			Assert.True(VersusShows());
			var me = PhotonNetwork.player.CustomProperties;
			Assert.Equal(UserProfile.GetUserProfile().Nick, me["PHOTON_PLAYER_NICK_NAME"]);
			Assert.Equal(M3GameCache.GetDefaultBattleDeck().LeaderMeta.Id.ToString(), me["PHOTON_PLAYER_LEADER_ID"]);
			Send(room, FB.COMMAND_ACK);
			Send(room, FB.COMMAND_CHALLENGE_ACCEPT);
			Player.Run(2);
			Assert.True(VersusShows());
			Assert.Null(Popup());
			Player.Run(10);
			Assert.False(VersusShows());

			room = ChallengedByTheOther();
			Assert.Equal(nick + " challenges you to a friendly battle!", Text("messageText"));
			Assert.Equal(new[] { FB.COMMAND_ACK }, Received().Select(r => r.data));
			Host.Game.Command("send AlertPopup OnOkButtonPressed");
			Assert.Equal(new[] { (room, FB.COMMAND_CHALLENGE_ACCEPT) }, Received());
			// The Photon stand-in holds no room of another player: the join fails through
			// PhotonEventsHelper to the controller's popup.
			Player.Run(1);
			Assert.Equal("Cannot Join", Text("titleText"));
		}

		[Fact]
		public void AChallengeCanBeAcceptedAfterTheChatReconnects()
		{
			string room = ChallengedByTheOther();
			Received();
			// The chat signs in and connects again, as loading does; the reconnect resets the controller.
			FizzChatManager.InitializeFizz();
			Player.Run(1);
			Host.Game.Command("send AlertPopup OnOkButtonPressed");
			Assert.Equal(new[] { (room, FB.COMMAND_CHALLENGE_ACCEPT) }, Received());
		}

		[Fact]
		public void ADeclineEndsTheChallengeWithItsPopup()
		{
			string room = ChallengeTheOther();
			Send(room, FB.COMMAND_ACK);
			Send(room, FB.COMMAND_CHALLENGE_DECLINE + "," + nick);
			Assert.Equal(nick + " declined your challenge.", Text("messageText"));
			Host.Game.Command("send AlertPopup OnOkButtonPressed");
			Player.Run(2);
			Assert.False(VersusShows());

			room = ChallengedByTheOther();
			Received();
			Host.Game.Command("send AlertPopup OnNoButtonPressed");
			Assert.Equal(new[] { (room, FB.COMMAND_CHALLENGE_DECLINE + "," + UserProfile.GetUserProfile().Nick) }, Received());
			Assert.Null(Popup());
		}

		[Fact]
		public void AChallengeDuringAnotherIsAnsweredBusy()
		{
			string room = ChallengeTheOther();
			Send(room, Challenge + ",room9," + nick + ",2");
			Assert.Equal(new[] { (room, FB.COMMAND_CHALLENGE_BUSY) }, Received());
			Assert.Null(Popup());

			Send(room, FB.COMMAND_ACK);
			Send(room, FB.COMMAND_CHALLENGE_BUSY);
			Assert.Equal("User Busy", Text("titleText"));
		}

		[Fact]
		public void ABusyAfterTheAcceptIsNotAnsweredBusy()
		{
			string room = ChallengeTheOther();
			Send(room, FB.COMMAND_ACK);
			Send(room, FB.COMMAND_CHALLENGE_ACCEPT);
			Received();
			Send(room, FB.COMMAND_CHALLENGE_BUSY);
			Assert.Empty(Received());
		}

		[Fact]
		public void AChallengeWhileSearchingForAnOpponentIsAnsweredBusy()
		{
			Host.Game.Command("send BattlePanel onStartPressed");
			Player.Run(1);
			string room = ChallengedByTheOther();
			Assert.Equal(new[] { (room, FB.COMMAND_CHALLENGE_BUSY) }, Received());
		}

		[Fact]
		public void AnUnansweredChallengeEndsAfterItsWait()
		{
			ChallengeTheOther("friendlyBattleGuild", 3);
			Player.Run(6);
			Assert.Equal("All guild members are offline.", Text("messageText"));
			Host.Game.Command("send AlertPopup OnOkButtonPressed");
			Player.Run(1);

			Send(ChallengeTheOther(), FB.COMMAND_ACK);
			Player.Run(25);
			Assert.Null(Popup());
			Player.Run(5);
			Assert.Equal("Your challenge was not accepted.", Text("messageText"));
		}
	}
}

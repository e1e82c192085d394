using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using EngineStandIn;
using PELRERO;

namespace Tests
{
	/// <summary>The chat tests' two sides: this player in the main menu with chat on, and another
	/// player talking to the chat service's stand-in over its socket protocol, as the library does.</summary>
	public static class Chat
	{
		static readonly HttpClient http = new HttpClient();

		/// <summary>Fresh.MainMenu with chat on, signed in to the chat service anew.</summary>
		public static GameServer.Server MainMenu()
		{
			typeof(FIZZ).Assembly.GetType("PELRERO.Managers.FIZZUserManager").GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			var options = new GameServer.Options();
			options.Config["is_chat_enabled"] = true;
			return Fresh.MainMenu(options);
		}

		/// <summary>Destroys the scene and the chat screen, so their chat views and controllers leave the chat library's static events.</summary>
		public static void Close()
		{
			Player.LoadSceneNow("none");
			if (FizzUI.Core.FIZZUISDK.Instance != null) Player.DestroyNow(FizzUI.Core.FIZZUISDK.Instance.gameObject);
		}

		public static JsonObject Post(string path, JsonObject body)
		{
			var content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json");
			return (JsonObject)JsonNode.Parse(http.PostAsync(Host.Game.Chat.BaseUrl + path, content).Result.Content.ReadAsStringAsync().Result);
		}

		/// <summary>Another player's device signed in and connected: its token, chat id and nick.</summary>
		public static (string token, string fizzId, string nick) SignIn(string deviceId)
		{
			JsonObject user = Post("api/sdk/v0.5/create_anonymous_user", new JsonObject { ["appId"] = "a", ["appSecret"] = "s", ["deviceId"] = deviceId });
			Post("socket/connect", new JsonObject { ["token"] = (string)user["token"] });
			return ((string)user["token"], (string)user["fizz_id"], (string)user["nick"]);
		}

		public static JsonObject Emit(string token, string eventName, JsonObject data)
		{
			return Post("socket/emit", new JsonObject { ["token"] = token, ["event"] = eventName, ["data"] = data.ToJsonString() });
		}

		/// <summary>The events pushed to the player since it last looked.</summary>
		public static JsonArray Poll(string token)
		{
			return (JsonArray)Post("socket/poll", new JsonObject { ["token"] = token })["events"];
		}
	}
}

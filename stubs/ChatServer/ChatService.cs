// Stands in for the chat service the chat library (src/PELRERO) talks to: HTTP on 127.0.0.1.
// "api/sdk/v0.5/create_anonymous_user" signs a device in (same device, same chat user); the socket
// is carried over "socket/connect", "socket/emit" (an event with its acknowledgement) and
// "socket/poll" (the events pushed to the user since the last poll). The game's server makes its
// rooms (a guild's) and puts app users in and out of them under "api/rooms/". Users, rooms and
// messages are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace ChatServer
{
	public class ChatService
	{
		/// <summary>The chat service's address as the library names it (FIZZConstants.SERVER_STRING).</summary>
		public const string ClientUrl = "http://chat-qa.example";

		class User
		{
			public string FizzId, AppUserId, Nick, Token;
			public bool Connected;
			public List<JsonObject> Events = new List<JsonObject>();
		}

		class Room
		{
			public string RoomId, Name;
			public int Type;
			public List<User> Members = new List<User>();
			public List<JsonObject> Actions = new List<JsonObject>();
		}

		readonly object stateLock = new object();
		readonly List<User> users = new List<User>();
		readonly List<Room> rooms = new List<Room>();
		int nextAction = 1;
		HttpListener listener;

		public string BaseUrl { get; private set; }
		public event Action<string> RequestLogged;

		/// <summary>Starts listening; port 0 takes a free port.</summary>
		public static ChatService Start(int port)
		{
			var chat = new ChatService();
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			chat.BaseUrl = "http://127.0.0.1:" + port + "/";
			chat.listener = new HttpListener();
			chat.listener.Prefixes.Add(chat.BaseUrl);
			chat.listener.Start();
			Task.Run(chat.acceptLoop);
			return chat;
		}

		public void Stop()
		{
			HttpListener l = listener;
			listener = null;
			if (l != null) l.Close();
		}

		async Task acceptLoop()
		{
			HttpListener l = listener;
			while (l != null && l.IsListening)
			{
				HttpListenerContext context;
				try { context = await l.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => handle(context));
			}
		}

		void handle(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath.Trim('/');
			int status = 200;
			JsonObject answer;
			try
			{
				string text;
				using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					text = reader.ReadToEnd();
				JsonObject body = string.IsNullOrWhiteSpace(text) ? new JsonObject() : (JsonObject)JsonNode.Parse(text);
				lock (stateLock)
					answer = route(path, body);
				if (answer == null)
				{
					status = 404;
					answer = new JsonObject { ["error"] = "unknown endpoint " + path };
				}
			}
			catch (Exception e)
			{
				status = 500;
				answer = new JsonObject { ["error"] = e.Message };
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer.ToJsonString());
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.OutputStream.Close();
			if (path != "socket/poll")
				log(path + " " + status);
		}

		void log(string line)
		{
			Action<string> handler = RequestLogged;
			if (handler != null) handler(line);
		}

		JsonObject route(string path, JsonObject body)
		{
			switch (path)
			{
				case "api/sdk/v0.5/create_anonymous_user": return createAnonymousUser(body);
				case "api/rooms/create": return serverCreateRoom(body);
				case "api/rooms/join": return serverRoomMember(body, true);
				case "api/rooms/leave": return serverRoomMember(body, false);
				case "api/rooms/delete":
					// The room is kept, emptied, so room ids stay unique.
					foreach (Room r in rooms.Where(r => r.RoomId == (string)body["roomID"])) r.Members.Clear();
					return new JsonObject { ["errorCode"] = 0 };
				case "socket/connect":
				case "socket/poll":
				case "socket/disconnect":
				case "socket/emit":
					break;
				default: return null;
			}
			User user = users.FirstOrDefault(u => u.Token == (string)body["token"]);
			if (user == null)
				return error(301, "invalid token");
			switch (path)
			{
				case "socket/connect":
					user.Connected = true;
					return new JsonObject { ["errorCode"] = 0 };
				case "socket/disconnect":
					user.Connected = false;
					return new JsonObject { ["errorCode"] = 0 };
				case "socket/poll":
					var events = new JsonArray(user.Events.ToArray());
					user.Events.Clear();
					return new JsonObject { ["events"] = events };
			}
			if (!user.Connected)
				return error(500, "socket not connected");
			string eventName = (string)body["event"];
			JsonObject data = body["data"] == null ? new JsonObject() : (JsonObject)JsonNode.Parse((string)body["data"]);
			log("  " + eventName + " from " + user.FizzId);
			switch (eventName)
			{
				case "userRooms": return userRooms(user);
				case "createRoom": return createRoom(user, data);
				case "sendAction": return sendAction(user, data);
				case "fetchActionHistory": return fetchActionHistory(user, data);
				case "updateProfile": return updateProfile(user, data);
			}
			return error(901, "unknown event " + eventName);
		}

		static JsonObject error(int code, string message)
		{
			return new JsonObject { ["errorCode"] = code, ["errorMsg"] = message };
		}

		/// <summary>An app's credentials and a device id give that device's chat user, made on its first sign-in.</summary>
		JsonObject createAnonymousUser(JsonObject body)
		{
			string appId = (string)body["appId"], secret = (string)body["appSecret"], device = (string)body["deviceId"];
			if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(secret))
				return error(102, "invalid app credentials");
			if (string.IsNullOrEmpty(device))
				return error(200, "internal id not provided");
			User user = appUser(device);
			user.Token = Guid.NewGuid().ToString("N");
			return new JsonObject
			{
				["errorCode"] = 0,
				["token"] = user.Token,
				["fizz_id"] = user.FizzId,
				["user_id"] = user.AppUserId,
				["nick"] = user.Nick,
			};
		}

		/// <summary>The chat user of an app user (the game's user id), made if it has not signed in yet.</summary>
		User appUser(string appUserId)
		{
			User user = users.FirstOrDefault(u => u.AppUserId == appUserId);
			if (user == null)
			{
				user = new User { FizzId = (users.Count + 1).ToString(), AppUserId = appUserId, Nick = "Guest" + (users.Count + 1) };
				users.Add(user);
			}
			return user;
		}

		/// <summary>A game room made by the game's server (a guild's) for the app users named; each is told of it.</summary>
		JsonObject serverCreateRoom(JsonObject body)
		{
			var room = new Room { RoomId = "room" + (rooms.Count + 1), Name = (string)body["name"] ?? string.Empty, Type = 11 };
			rooms.Add(room);
			foreach (JsonNode id in (JsonArray)body["users"] ?? new JsonArray())
				serverRoomMember(new JsonObject { ["roomID"] = room.RoomId, ["user"] = (string)id }, true);
			return new JsonObject { ["errorCode"] = 0, ["roomID"] = room.RoomId };
		}

		/// <summary>The game's server puts an app user in a room (who is told of it) or takes one out.</summary>
		JsonObject serverRoomMember(JsonObject body, bool join)
		{
			Room room = rooms.FirstOrDefault(r => r.RoomId == (string)body["roomID"]);
			if (room == null)
				return error(701, "room not found");
			User user = appUser((string)body["user"]);
			if (!join)
				room.Members.Remove(user);
			else if (!room.Members.Contains(user))
			{
				room.Members.Add(user);
				push(user, "onJoinRoom", new JsonObject { ["room"] = roomJson(room) });
			}
			return new JsonObject { ["errorCode"] = 0 };
		}

		static JsonObject roomJson(Room room)
		{
			var members = new JsonArray();
			foreach (User member in room.Members)
				members.Add(profileJson(member));
			return new JsonObject { ["roomID"] = room.RoomId, ["name"] = room.Name, ["type"] = room.Type, ["users"] = members };
		}

		static JsonObject profileJson(User user)
		{
			return new JsonObject { ["fizz_id"] = user.FizzId, ["app_user_id"] = user.AppUserId, ["nick"] = user.Nick };
		}

		JsonObject userRooms(User user)
		{
			var list = new JsonArray();
			foreach (Room room in rooms.Where(r => r.Members.Contains(user)))
				list.Add(roomJson(room));
			return new JsonObject { ["errorCode"] = 0, ["rooms"] = list };
		}

		/// <summary>A private room joins the creator and the one user named; two users share one private room.
		/// Each other member is told of the room it joined.</summary>
		JsonObject createRoom(User user, JsonObject data)
		{
			int type = (int)data["type"];
			var named = ((JsonArray)data["users"] ?? new JsonArray()).Select(n => (string)n).ToList();
			var members = new List<User> { user };
			foreach (string fizzId in named)
			{
				User other = users.FirstOrDefault(u => u.FizzId == fizzId);
				if (other == null)
					return error(202, "chat user not found: " + fizzId);
				if (other == user)
					return error(2000, "self chat not allowed");
				if (!members.Contains(other)) members.Add(other);
			}
			Room room = null;
			if (type == 101)
			{
				if (members.Count != 2)
					return error(803, "a private room has two users");
				room = rooms.FirstOrDefault(r => r.Type == 101 && r.Members.Contains(members[0]) && r.Members.Contains(members[1]));
			}
			if (room == null)
			{
				room = new Room { RoomId = "room" + (rooms.Count + 1), Name = (string)data["name"] ?? string.Empty, Type = type, Members = members };
				rooms.Add(room);
				foreach (User other in members.Where(m => m != user))
					push(other, "onJoinRoom", new JsonObject { ["room"] = roomJson(room) });
			}
			return new JsonObject { ["errorCode"] = 0, ["room"] = roomJson(room) };
		}

		/// <summary>An action sent to a room is kept there with its id and time and goes to every member, the sender too.</summary>
		JsonObject sendAction(User user, JsonObject data)
		{
			Room room = rooms.FirstOrDefault(r => r.RoomId == (string)data["roomID"]);
			if (room == null)
				return error(701, "room not found");
			if (!room.Members.Contains(user))
				return error(802, "not a member of the room");
			var action = (JsonObject)data.DeepClone();
			string actionId = (nextAction++).ToString();
			string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
			action["id"] = user.AppUserId;
			action["nick"] = user.Nick;
			action["fizz_user_id"] = user.FizzId;
			action["timestamp"] = timestamp;
			foreach (JsonNode extension in (JsonArray)action["extensions"] ?? new JsonArray())
				extension["action_id"] = actionId;
			room.Actions.Add(action);
			foreach (User member in room.Members)
				push(member, "onAction", (JsonObject)action.DeepClone());
			return new JsonObject { ["errorCode"] = 0, ["action_id"] = actionId, ["timestamp"] = timestamp };
		}

		JsonObject fetchActionHistory(User user, JsonObject data)
		{
			Room room = rooms.FirstOrDefault(r => r.RoomId == (string)data["roomID"]);
			if (room == null || !room.Members.Contains(user))
				return error(701, "room not found");
			return new JsonObject { ["errorCode"] = 0, ["roomID"] = room.RoomId, ["actions"] = new JsonArray(room.Actions.Select(a => (JsonNode)a.DeepClone()).ToArray()) };
		}

		/// <summary>A new nick is the user's from then on; the user is told of its new profile.</summary>
		JsonObject updateProfile(User user, JsonObject data)
		{
			string nick = (string)data["nick"];
			if (string.IsNullOrEmpty(nick))
				return error(900, "missing nick");
			user.Nick = nick;
			push(user, "onUpdateProfile", new JsonObject { ["profile"] = profileJson(user) });
			return new JsonObject { ["errorCode"] = 0, ["profile"] = profileJson(user) };
		}

		static void push(User user, string eventName, JsonObject data)
		{
			user.Events.Add(new JsonObject { ["event"] = eventName, ["data"] = data.ToJsonString() });
		}

		/// <summary>A user's nick as the service holds it (for the console and tests).</summary>
		public string NickOf(string fizzId)
		{
			lock (stateLock)
				return users.Where(u => u.FizzId == fizzId).Select(u => u.Nick).FirstOrDefault();
		}
	}
}

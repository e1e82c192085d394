// Stands in for the game's server: HTTP on 127.0.0.1. Endpoints are named after the client's
// WebAPIManager calls under main/, leaderboard/ and auth/; each takes a JSON body and the
// "sessionid" header, and answers {"status", "statusDesc", "response"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	public class Server
	{
		public const int StatusOk = 200;

		readonly Options options;
		readonly Func<double> clock;
		readonly object stateLock = new object();
		HttpListener listener;
		string dataDirectory, dataStamp;

		public StaticDatabase Database { get; private set; }
		public GameState State { get; private set; }
		/// <summary>"http://127.0.0.1:PORT/", the prefixes (main/, leaderboard/, auth/) go after it.</summary>
		public string BaseUrl { get; private set; }
		/// <summary>Each handled request, e.g. "main/getUserProfile 200"; for the console and tests.</summary>
		public event Action<string> RequestLogged;

		Server(Options options, Func<double> clock)
		{
			this.options = options ?? new Options();
			this.clock = clock ?? realClock;
		}

		static double realClock()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
		}

		/// <summary>Builds the static database and starts listening. port 0 takes a free port;
		/// clock gives the server time in seconds (the real clock when null).</summary>
		public static Server Start(int port, Func<double> clock, Options options)
		{
			var server = new Server(options, clock);
			server.start(port);
			return server;
		}

		void start(int port)
		{
			string dataDirectory = options.DataDirectory ?? StaticDatabase.FindDataDirectory();
			if (dataDirectory == null)
				throw new DirectoryNotFoundException("src/Data not found; give Options.DataDirectory");
			string databaseFile = options.DatabaseFile ?? Path.Combine(Path.GetTempPath(), "gameserver-" + Guid.NewGuid().ToString("N") + ".sqlite");
			this.dataDirectory = dataDirectory;
			dataStamp = StaticDatabase.Stamp(dataDirectory);
			Database = StaticDatabase.Build(dataDirectory, databaseFile);
			State = new GameState(options, () => Database, clock);

			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			BaseUrl = "http://127.0.0.1:" + port + "/";
			listener = new HttpListener();
			listener.Prefixes.Add(BaseUrl);
			listener.Start();
			Task.Run(acceptLoop);
		}

		public void Stop()
		{
			HttpListener l = listener;
			listener = null;
			if (l != null)
				l.Close();
			if (Database != null && options.DatabaseFile == null && File.Exists(Database.FilePath))
				File.Delete(Database.FilePath);
		}

		async Task acceptLoop()
		{
			HttpListener l = listener;
			while (l != null && l.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await l.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => handle(context));
			}
		}

		void handle(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath.TrimStart('/');
			try
			{
				if (path == "main/downloadDatabase")
				{
					writeBytes(context, 200, "application/octet-stream", Database.Bytes);
					log(path + " 200 (" + Database.Bytes.Length + " bytes)");
					return;
				}

				Dictionary<string, JsonElement> body = readBody(context.Request);
				string session = context.Request.Headers["sessionid"];
				int httpStatus = 200;
				int status = StatusOk;
				string description = "OK";
				Dictionary<string, object> payload = null;
				try
				{
					lock (stateLock)
					{
						payload = route(path, body, session, context.Request);
					}
					if (payload == null)
					{
						httpStatus = 404;
						status = 404;
						description = "Unknown endpoint " + path;
					}
				}
				catch (ApiError e)
				{
					status = e.Status;
					description = e.Message;
				}

				var envelope = new Dictionary<string, object>
				{
					{ "status", status },
					{ "statusDesc", description },
					{ "response", payload ?? new Dictionary<string, object>() },
				};
				writeBytes(context, httpStatus, "application/json", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(envelope)));
				log(path + " " + status + (status == StatusOk ? string.Empty : " " + description));
			}
			catch (Exception e)
			{
				try
				{
					writeBytes(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.ToString()));
				}
				catch (Exception) { }
				log(path + " 500 " + e.Message);
			}
		}

		void log(string line)
		{
			Action<string> handler = RequestLogged;
			if (handler != null)
				handler(line);
		}

		/// <summary>The payload of an endpoint, null for an unknown one.</summary>
		Dictionary<string, object> route(string path, Dictionary<string, JsonElement> body, string session, HttpListenerRequest request)
		{
			switch (path)
			{
				case "main/ping":
					return new Dictionary<string, object> { { "server_time", State.Now } };
				case "main/getMetaInfo":
					return metaInfo(request);
				case "main/getServerTime":
					return new Dictionary<string, object> { { "server_time", State.Now } };
				case "main/getUserLocation":
					return State.GetUserLocation(session);
				case "main/getUserProfile":
					return State.GetUserProfile(session);
				case "main/getUserHeros":
					return State.GetUserHeros(session);
				case "main/getBattleDeck":
					return State.GetBattleDeck(session);
				case "main/getUserChest":
					return State.GetUserChest(session);
				case "main/selectLeader":
					return State.SelectLeader(session, readInt(body, "leader_id"));
				case "main/updateBattleDeck":
					return State.UpdateBattleDeck(session, readInt(body, "position"), readIntArray(body, "hero_ids"));
				case "main/upgradeHero":
					return State.UpgradeHero(session, readInt(body, "hero_id"));
				case "main/unlockUserChest":
					return State.UnlockUserChest(session, readInt(body, "slot"));
				case "main/openUserChest":
					return State.OpenUserChest(session, readInt(body, "slot"), readBool(body, "open_now"), readBool(body, "is_tutorial"), readInt(body, "chest_count"));
				case "main/openFreeUserChest":
					return State.OpenFreeUserChest(session);
				case "main/updateNick":
					return State.UpdateNick(session, readString(body, "nick"));
				case "main/getHeroOffers":
					return State.GetHeroOffers(session);
				case "main/purchaseFromStore":
					return State.PurchaseFromStore(session, readInt(body, "store_id"), readInt(body, "hero_id"), readInt(body, "hero_count"));
				case "main/battleResult":
					return State.BattleResult(session, readString(body, "winner_id"), readInt(body, "chest_type"));
				case "main/inappVerifyAndReward":
					return State.InappVerifyAndReward(session, readString(body, "transaction_id"), readString(body, "product_id"), readString(body, "receipt"));
				case "main/createGuild":
					return State.CreateGuild(session, readString(body, "name"), readString(body, "desc"), readInt(body, "guild_type"), readInt(body, "emblem_id"), readInt(body, "required_trophies"), readString(body, "fizz_id"));
				case "main/updateGuild":
					return State.UpdateGuild(session, readString(body, "name"), readString(body, "desc"), readInt(body, "guild_type"), readInt(body, "emblem_id"), readInt(body, "required_trophies"));
				case "main/searchGuild":
					return State.SearchGuild(session, readString(body, "name"));
				case "main/getTopGuilds":
					return State.GetTopGuilds(session);
				case "main/getGuildInfo":
					return State.GetGuildInfo(session, readInt(body, "guild_id"));
				case "main/joinGuild":
					return State.JoinGuild(session, readInt(body, "guild_id"), readString(body, "fizz_id"));
				case "main/leaveGuild":
					return State.LeaveGuild(session);
				case "main/deleteGuild":
					return State.DeleteGuild(session);
				case "main/acceptGuild":
					return State.AcceptGuild(session, readIntArray(body, "request_ids"));
				case "main/rejectGuild":
					return State.RejectGuild(session, readIntArray(body, "request_ids"));
				case "leaderboard/getLeaderboard":
					return State.GetLeaderboard(session, readString(body, "names"));
				case "auth/createSession":
					return State.CreateSession(readString(body, "platform"));
				case "auth/updateProfile":
					return State.UpdateProfile(session, readString(body, "facebook_id"), readString(body, "game_center_id"));
				case "auth/restoreUserState":
					return State.RestoreUserState(session, readString(body, "facebook_id"), readString(body, "game_center_id"));
				case "auth/getLinkDevicePin":
					return State.GetLinkDevicePin(session);
				case "auth/verifyLinkDevicePin":
					return State.VerifyLinkDevicePin(session, readString(body, "pin"));
				case "auth/linkNewDevice":
					return State.LinkNewDevice(session, readString(body, "pin"));
				default:
					return null;
			}
		}

		/// <summary>The database's download URL and md5, the gates, and the game settings. A changed
		/// *.sql file of the data folder builds the database again first: a new md5.</summary>
		Dictionary<string, object> metaInfo(HttpListenerRequest request)
		{
			string stamp = StaticDatabase.Stamp(dataDirectory);
			if (stamp != dataStamp)
			{
				Database = StaticDatabase.Build(dataDirectory, Database.FilePath);
				dataStamp = stamp;
			}
			string baseUrl = options.PublicBaseUrl ?? (request.Url.GetLeftPart(UriPartial.Authority) + "/");
			string version = request.Headers["version"];
			bool forceUpdate = options.ForceUpdate ||
				(options.MinVersion != null && version != null && compareVersions(version, options.MinVersion) < 0);
			return new Dictionary<string, object>
			{
				{ "db_path", baseUrl + "main/downloadDatabase" },
				{ "db_md5", Database.Md5 },
				{ "maintenance", options.Maintenance },
				{ "maintenance_message", options.MaintenanceMessage },
				{ "force_update", forceUpdate },
				{ "update_url", options.UpdateUrl },
				{ "pre_maintenance", options.PreMaintenance },
				{ "pre_maintenance_message", options.PreMaintenanceMessage },
				{ "server_time", State.Now },
				{ "config", new Dictionary<string, object>(options.Config) },
			};
		}

		/// <summary>Dotted numbers compared part by part, e.g. 0.62 &lt; 0.100.</summary>
		static int compareVersions(string a, string b)
		{
			string[] pa = a.Split('.'), pb = b.Split('.');
			for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
			{
				int x = i < pa.Length && int.TryParse(pa[i], out int xa) ? xa : 0;
				int y = i < pb.Length && int.TryParse(pb[i], out int yb) ? yb : 0;
				if (x != y)
					return x.CompareTo(y);
			}
			return 0;
		}

		static Dictionary<string, JsonElement> readBody(HttpListenerRequest request)
		{
			var result = new Dictionary<string, JsonElement>();
			if (!request.HasEntityBody)
				return result;
			string text;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				text = reader.ReadToEnd();
			if (string.IsNullOrWhiteSpace(text))
				return result;
			using (JsonDocument doc = JsonDocument.Parse(text))
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object)
					throw new ApiError(400, "Body is not a JSON object");
				foreach (JsonProperty property in doc.RootElement.EnumerateObject())
					result[property.Name] = property.Value.Clone();
			}
			return result;
		}

		static string readString(Dictionary<string, JsonElement> body, string key)
		{
			JsonElement value;
			if (!body.TryGetValue(key, out value) || value.ValueKind == JsonValueKind.Null)
				return null;
			return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
		}

		static int readInt(Dictionary<string, JsonElement> body, string key)
		{
			JsonElement value;
			if (!body.TryGetValue(key, out value))
				throw new ApiError(400, "Missing " + key);
			if (value.ValueKind == JsonValueKind.Number)
				return value.GetInt32();
			int parsed;
			if (value.ValueKind == JsonValueKind.String && int.TryParse(value.GetString(), out parsed))
				return parsed;
			throw new ApiError(400, "Not a number: " + key);
		}

		static bool readBool(Dictionary<string, JsonElement> body, string key)
		{
			JsonElement value;
			return body.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.True;
		}

		static int[] readIntArray(Dictionary<string, JsonElement> body, string key)
		{
			JsonElement value;
			if (!body.TryGetValue(key, out value) || value.ValueKind != JsonValueKind.Array)
				throw new ApiError(400, "Missing " + key);
			return value.EnumerateArray().Select(v => v.GetInt32()).ToArray();
		}

		static void writeBytes(HttpListenerContext context, int status, string contentType, byte[] bytes)
		{
			context.Response.StatusCode = status;
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.OutputStream.Close();
		}
	}
}

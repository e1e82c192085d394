// Stands in for the game's server, run on its own (two players): the real clock, flags for the
// gates. Usage: dotnet run --project stubs/GameServer -- [--port N] [--data DIR] [--maintenance]
//   [--force-update] [--min-version V] [--pre-maintenance] [--location NAME] [--start-cards N] [--chat]
//   [--chat-url URL]
// --chat: chat is on (is_chat_enabled); start the chat service's stand-in too (stubs/ChatServer).
// --chat-url: that chat stand-in's address, where guilds get their chat rooms.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var options = new Options();
			int port = 8080;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[++i]); break;
					case "--data": options.DataDirectory = args[++i]; break;
					case "--maintenance": options.Maintenance = true; break;
					case "--force-update": options.ForceUpdate = true; break;
					case "--min-version": options.MinVersion = args[++i]; break;
					case "--pre-maintenance": options.PreMaintenance = true; break;
					case "--location": options.DefaultLocation = args[++i]; break;
					case "--start-cards": options.StartCards = int.Parse(args[++i]); break;
					case "--chat": options.Config["is_chat_enabled"] = true; break;
					case "--chat-url": options.ChatUrl = args[++i]; break;
					default:
						Console.Error.WriteLine("unknown option " + args[i]);
						Console.Error.WriteLine("options: --port N, --data DIR, --maintenance, --force-update, --min-version V, --pre-maintenance, --location NAME, --start-cards N, --chat, --chat-url URL");
						return 2;
				}
			}

			Server server = Server.Start(port, null, options);
			server.RequestLogged += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line);
			Console.WriteLine("Game server at " + server.BaseUrl + " (database md5 " + server.Database.Md5 + ")");
			Console.WriteLine("Point the game at it: UNITY_URL_MAP=https://game-server.example/=" + server.BaseUrl);

			var done = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
			done.WaitOne();
			server.Stop();
			return 0;
		}
	}
}

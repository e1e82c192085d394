// Stands in for the chat service, run on its own (two players). Usage:
//   dotnet run --project stubs/ChatServer -- [--port N]
using System;
using System.Threading;

namespace ChatServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 8090;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
				else
				{
					Console.Error.WriteLine("options: --port N");
					return 2;
				}
			}
			ChatService chat = ChatService.Start(port);
			chat.RequestLogged += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line);
			Console.WriteLine("Chat service at " + chat.BaseUrl);
			Console.WriteLine("Point the game at it: UNITY_URL_MAP=" + ChatService.ClientUrl + "=" + chat.BaseUrl.TrimEnd('/'));
			var done = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
			done.WaitOne();
			chat.Stop();
			return 0;
		}
	}
}

using System;
using System.IO;
using System.Reflection;
using EngineStandIn;

namespace Tests
{
	/// <summary>A fresh start for each test: no objects, a new PlayerPrefs file, no cached session;
	/// the host's own start (server stand-in in-process on a free port, the scene table).</summary>
	public static class Fresh
	{
		public static void Prefs()
		{
			Player.Reset();
			string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
			Environment.SetEnvironmentVariable("UNITY_PREFS", prefs);
			Restart();
		}

		/// <summary>What quitting the app forgets: the objects and the in-memory caches.</summary>
		public static void Restart()
		{
			Player.Reset();
			typeof(UserPreferenceManager).GetField("sessionId", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, string.Empty);
			M3GameCache.ClearCache();
		}

		/// <summary>Starts the game as the host does, then runs the given simulated seconds.</summary>
		public static GameServer.Server Game(float seconds, GameServer.Options options = null)
		{
			Prefs();
			Host.Game.Stop();
			Host.Game.Start(options ?? new GameServer.Options());
			Player.Run(seconds);
			return Host.Game.Server;
		}

		/// <summary>A returning player past the tutorial, led by Pyra, opening the main menu.</summary>
		public static GameServer.Server MainMenu(GameServer.Options options = null)
		{
			GameServer.Server server = Game(5, options);
			server.State.SelectLeader(UserPreferenceManager.GetUserSession(), 13);
			UserPreferenceManager.SetIsLeaderSelected();
			BaseTutorialController.SkipTutorial();
			Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);
			return server;
		}
	}
}

using System;
using System.IO;
using EngineStandIn;

namespace Tests
{
	/// <summary>A fresh start for each test: no objects, a new PlayerPrefs file.</summary>
	public static class Fresh
	{
		public static string Start()
		{
			Player.Reset();
			string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
			Environment.SetEnvironmentVariable("UNITY_PREFS", prefs);
			return prefs;
		}
	}
}

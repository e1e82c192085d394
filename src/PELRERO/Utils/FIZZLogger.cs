using System;
using PELRERO.FIZZEnum;
using UnityEngine;

namespace PELRERO.Utils
{
	/// <summary>The chat library's log: debug lines show only at LogLevelDebug, errors always.</summary>
	public static class FIZZLogger
	{
		public static FIZZLogLevel LogLevel = FIZZLogLevel.LogLevelError;

		public static void D(string message)
		{
			if (LogLevel <= FIZZLogLevel.LogLevelDebug)
				Debug.Log("[FIZZ] " + message);
		}

		public static void E(string message)
		{
			Debug.LogError("[FIZZ] " + message);
		}

		public static void E(Exception e)
		{
			E(e.Message);
		}
	}
}

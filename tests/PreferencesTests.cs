using System;
using System.Reflection;
using Xunit;

namespace Tests
{
	public class PreferencesTests
	{
		[Fact]
		public void SessionIdIsRebuiltFromItsStoredPartsAfterARestart()
		{
			Fresh.Start();
			string session = Guid.NewGuid().ToString();
			UserPreferenceManager.SetUserSession(session);
			// A restart forgets the cached id; it is read back from the five stored parts.
			typeof(UserPreferenceManager).GetField("sessionId", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, string.Empty);
			Assert.Equal(session, UserPreferenceManager.GetUserSession());
		}
	}
}

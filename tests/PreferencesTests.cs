using System;
using Xunit;

namespace Tests
{
	public class PreferencesTests
	{
		[Fact]
		public void SessionIdIsRebuiltFromItsStoredPartsAfterARestart()
		{
			Fresh.Prefs();
			string session = Guid.NewGuid().ToString();
			UserPreferenceManager.SetUserSession(session);
			Fresh.Restart();
			Assert.Equal(session, UserPreferenceManager.GetUserSession());
		}
	}
}

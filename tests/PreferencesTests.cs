/*
 * Checks that a stored session id comes back unchanged after a restart, for a GUID and for a
 * shorter dash-separated id.
 */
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

		[Fact]
		public void SessionIdOfFewerPartsIsRebuiltAsStored()
		{
			Fresh.Prefs();
			// Two parts instead of a GUID's five must still come back as stored.
			UserPreferenceManager.SetUserSession("abc-def");
			Fresh.Restart();
			Assert.Equal("abc-def", UserPreferenceManager.GetUserSession());
		}
	}
}

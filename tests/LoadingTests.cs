/*
 * Covers the loading scene's paths: a fresh account, a returning account, a reinstall that takes
 * back an earlier account, data loading with the server down, and maintenance. Each test sets
 * server state or local prefs first and then lets Loading run.
 */
using System;
using System.Linq;
using EngineStandIn;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class LoadingTests
	{
		[Fact]
		public void FreshPlayerGetsAnAccountAndGoesToLeaderSelection()
		{
			// A first start creates exactly one account, so Single both checks that count and
			// finds the account.
			GameServer.Server server = Fresh.Game(5);
			Assert.Equal("LeaderSelection", Player.ActiveScene);
			GameServer.Account account = server.State.Accounts.Single();
			Assert.Equal(account.Id, UserPreferenceManager.GetUserId());
			Assert.True(UserPreferenceManager.IsUserLoggedIn());
			// The stored digest matching the server database's Md5 shows the static data was
			// downloaded.
			Assert.Equal(server.Database.Md5, UserPreferenceManager.GetDBDigest());
			Assert.NotEmpty(M3GameCache.GetLeaderboard(LeaderboardType.Global));
		}

		[Fact]
		public void ReturningPlayerGoesToMainMenuWithWhatTheServerHolds()
		{
			GameServer.Server server = Fresh.Game(5);
			GameServer.Account account = server.State.Accounts.Single();
			// The leader and a silver chest are set on the server only. The client can show them
			// after the restart only by fetching them.
			server.State.SelectLeader(UserPreferenceManager.GetUserSession(), 13);
			server.State.AddChest(account.Id, (int)ChestType.SILVER, 1);
			// The local flags let loading go straight to the main menu, past leader selection and
			// the tutorial.
			UserPreferenceManager.SetIsLeaderSelected();
			BaseTutorialController.SkipTutorial();

			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);

			Assert.Equal("MainMenu", Player.ActiveScene);
			Assert.Equal(account.Id, UserProfile.GetUserProfile().UserId);
			Assert.Equal(account.Heroes.Count, M3GameCache.GetUserHerosDicByHeroId().Count);
			Assert.Equal(13, M3GameCache.GetDefaultBattleDeck().LeaderMeta.Id);
			Assert.Equal(ChestType.SILVER, M3GameCache.GetUserChestsDic()[ChestSlotType.ONE].chestType);
		}

		[Fact]
		public void FreshInstallTakingBackItsEarlierAccountOpensThatAccountsMainMenu()
		{
			// Both installs report the same social id, so the second one can find the earlier
			// account. The finally block clears the variable so no later test inherits it.
			Environment.SetEnvironmentVariable("UNITY_SOCIAL_ID", "social-34");
			try
			{
				GameServer.Server server = Fresh.Game(5);
				GameServer.Account earlier = server.State.Accounts.Single();
				server.State.SelectLeader(UserPreferenceManager.GetUserSession(), 13);

				// Wiping the prefs makes this a fresh install that knows nothing of the earlier
				// account.
				Fresh.Prefs();
				BaseTutorialController.SkipTutorial();
				Player.LoadSceneNow("Loading");
				Player.Run(5);
				// Pressing the popup's login-as-user action chooses the earlier account over a new
				// one.
				Host.Game.Send(Host.Game.Find("LoginPopup"), "OnLoginAsUserPressed", null);
				Player.Run(5);

				Assert.Equal("MainMenu", Player.ActiveScene);
				Assert.Equal(earlier.Id, UserProfile.GetUserProfile().UserId);
			}
			finally
			{
				Environment.SetEnvironmentVariable("UNITY_SOCIAL_ID", null);
			}
		}

		[Fact]
		public void StaticDataCompletesWhenTheServerCannotBeReached()
		{
			// The server is stopped before the fetches start, so both callbacks must still fire
			// without a reply.
			Fresh.Game(5).Stop();
			bool downloaded = false, fetched = false;
			var staticData = new FetchStaticData(FacebookManager.Instance);
			staticData.DownloadDatabase(() => downloaded = true);
			staticData.FetchData(status => fetched = true);
			Player.Run(2);
			Assert.True(downloaded);
			Assert.True(fetched);
		}

		[Fact]
		public void MaintenanceShowsItsDialogAndLoadingStops()
		{
			// In maintenance, loading stays in its scene, no login happens, and the tree shows a
			// maintenance message.
			Fresh.Game(10, new GameServer.Options { Maintenance = true });
			Assert.Equal("Loading", Player.ActiveScene);
			Assert.False(UserPreferenceManager.IsUserLoggedIn());
			Assert.Contains(Host.Game.Tree(), line => line.Contains("maintenance"));
		}
	}
}

/*
 * Tests the main menu's popups (leaderboard, help, profile, settings, device linking and the
 * update alert) by sending commands to named objects and reading the Text components shown. The
 * local MainMenu helper can also build a second device on the same server, which the PIN tests
 * need.
 */
using System.IO;
using System.Linq;
using EngineStandIn;
using ObvaTix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The main menu's popups, through the host's commands.</summary>
	[Collection("game")]
	public class MainMenuPopupsTests
	{
		static string Text(string name) { return Host.Game.Find(name).GetComponent<Text>().text; }

		/// <summary>
		/// Every command gets a second of play, so its popup is open before anything is read.
		/// </summary>
		static void Do(string command) { Host.Game.Command(command); Player.Run(1); }

		/// <summary>A player led by Pyra, past the tutorial, signed in to the platform, in the main menu:
		/// on a new server, or on a second device (its own prefs) on the given one.</summary>
		static GameServer.Server MainMenu(GameServer.Server server = null, GameServer.Options options = null)
		{
			// With no server, a new game is started. With a server, the prefs are wiped and
			// Loading runs, which makes a second account on that server as a new device would.
			if (server == null)
				server = Fresh.Game(5, options);
			else
			{
				Fresh.Prefs();
				Player.LoadSceneNow("Loading");
				Player.Run(5);
			}
			// Both paths then set a leader and the local flags, and restart into the main menu.
			server.State.SelectLeader(UserPreferenceManager.GetUserSession(), 13);
			UserPreferenceManager.SetIsLeaderSelected();
			UserPreferenceManager.SetIsUserSocialLoggedIn(true);
			BaseTutorialController.SkipTutorial();
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);
			return server;
		}

		static string[] Rows(LeaderboardType board)
		{
			Do("send LeaderboardPopup OnLeaderboardTypePressed " + board);
			// Returns the nicks of all the leaderboard cells after the tab is switched.
			return Object.FindObjectsOfType<LeaderboardCell>().Select(c => c.nickText.text).ToArray();
		}

		[Fact]
		public void RankTabShowsEachBoardRefetchedAfterABattle()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account me = server.State.Accounts.Single();
			// A second account is created on the server alone; only its trophies and location are
			// set.
			server.State.CreateSession("android");
			GameServer.Account rival = server.State.Accounts.Single(a => a != me);
			rival.Trophies = 40;
			rival.Location = "Germany";
			// Without the reload flag the menu would keep its cached boards and never show the
			// rival.
			M3GameCache.SetLeaderboardReloadFlag(true);
			Player.LoadSceneNow("MainMenu");
			Player.Run(1);

			Assert.Equal(new[] { rival.Nick, me.Nick }, Rows(LeaderboardType.Global));
			// The rival's location is different, so only the player appears on the local board.
			Assert.Equal(new[] { me.Nick }, Rows(LeaderboardType.Local));
			Assert.Empty(Rows(LeaderboardType.Friends));
		}

		[Fact]
		public void HelpOpensTheNewsPageTheServerNames()
		{
			Fresh.MainMenu();
			Do("send BattlePanel OnHelpPressed");
			// The shown URL must equal the news_url of a default server config.
			Assert.Equal(new GameServer.Options().Config["news_url"], Text("urlText"));
		}

		[Fact]
		public void ProfileShowsThePlayersValuesAndDeck()
		{
			GameServer.Account me = Fresh.MainMenu().State.Accounts.Single();
			Do("send BattlePanel OnProfilePressed");
			ProfilePopup popup = Object.FindObjectOfType<ProfilePopup>();

			Assert.Equal(me.Nick, popup.nameText.text);
			Assert.Equal(me.Id, popup.playerIdText.text);
			// The deck cards are named by each hero's AnimationId, in the server deck's order.
			Assert.Equal(me.Decks.Single().HeroIds.Select(id => DBManager.getMetaHeroById(id).AnimationId),
				popup.userDeck.cardsContainer.Cast<Transform>().Select(card => card.gameObject.name));
		}

		[Fact]
		public void ProfileShowsTheBattlesBesideTheWins()
		{
			GameServer.Account me = Fresh.MainMenu().State.Accounts.Single();
			// Wins and battle count change only on the server, so the restart and reload make the
			// client fetch them.
			me.Wins = 1;
			me.TotalBattles = 4;
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);
			Do("send BattlePanel OnProfilePressed");
			ProfilePopup popup = Object.FindObjectOfType<ProfilePopup>();
			Assert.Equal("1", popup.winsText.text);
			// The battle count is shown in betsText.
			Assert.Equal("4", popup.betsText.text);
		}

		[Fact]
		public void ATapOnAProfileDeckCardDoesNothing()
		{
			Fresh.MainMenu();
			Do("send BattlePanel OnProfilePressed");
			UserCard card = Object.FindObjectOfType<ProfilePopup>().userDeck.cards[1];
			card.OnCardPressed();
			// In the profile popup, pressing a deck card must not open the options panel it would
			// open elsewhere.
			Assert.False(card.optionsPanel.activeSelf);
		}

		[Fact]
		public void NewNickFromSettingsStaysAfterARestartAndTwoLettersAreRefused()
		{
			GameServer.Server server = Fresh.MainMenu();
			Do("send BattlePanel OnSettingPressed");
			Do("send SettingsPopup OnNickNamePressed");
			Do("type TouchScreenKeyboard Al");
			// A two-letter nick is refused and the popup title below is shown, so the next press
			// and the server both still see the old nick.
			Assert.Equal("Inalvid Name!", Text("titleText"));

			Do("send SettingsPopup OnNickNamePressed");
			Do("type TouchScreenKeyboard Alistair");
			// The accepted nick reaches the server right away, and the label after the restart
			// shows it was fetched back.
			Assert.Equal("Alistair", server.State.Accounts.Single().Nick);
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);
			Assert.Equal("Alistair", Text("userNameLbl"));
		}

		/// <summary>
		/// On the device that already has the account, walks settings, link device, old device and
		/// other platform, then reads the generated PIN.
		/// </summary>
		static string NewPin()
		{
			Do("send BattlePanel OnSettingPressed");
			Do("send SettingsPopup OnLinkDevicePressed");
			Do("send LinkDevicePopup OnOldDevicePressed");
			Do("send LinkDevicePopup OnOtherPlatformPressed");
			return Text("GeneratePinContainerCodeText");
		}

		/// <summary>
		/// On the device to be linked, walks settings, link device and new device, then types the
		/// PIN.
		/// </summary>
		static void TypePin(string pin)
		{
			Do("send BattlePanel OnSettingPressed");
			Do("send SettingsPopup OnLinkDevicePressed");
			Do("send LinkDevicePopup OnNewDevicePressed");
			Do("type VerifyPinContainerPinInputField " + pin);
		}

		[Fact]
		public void PinFromOnePlayerLinksASecondDeviceToThatAccount()
		{
			GameServer.Server server = MainMenu();
			GameServer.Account first = server.State.Accounts.Single();
			string pin = NewPin();

			// Builds a second device with its own account on the same server, which then enters
			// the first device's PIN.
			MainMenu(server);
			TypePin(pin);
			Do("send LinkDevicePopup OnLinkConfirmationPressed");
			Player.Run(5);

			Assert.Equal("MainMenu", Player.ActiveScene);
			// After confirming and reloading, the second device holds the first account's id and
			// nick.
			Assert.Equal(first.Id, UserPreferenceManager.GetUserId());
			Assert.Equal(first.Nick, Text("userNameLbl"));
		}

		[Fact]
		public void PinExpiresAfterTwoMinutesOnBothDevices()
		{
			GameServer.Server server = MainMenu();
			string pin = NewPin();
			// Runs the full expiry time, after which the first device shows the expired heading.
			Player.Run(LinkDevicePopupController.PIN_EXPIRY_TIME);
			string expired = LocalizationManager.Instance.GetString("linkDeviceCodeExpiredTitle");
			Assert.Equal(expired, Text("MessageContainerHeadingText"));

			MainMenu(server);
			TypePin(pin);
			// The second device gets the same heading, so the server rejects the expired PIN as
			// well.
			Assert.Equal(expired, Text("MessageContainerHeadingText"));
		}

		[Fact]
		public void ChangedDatabaseShowsTheUpdateAlertThatReloadsTheGame()
		{
			// The server reads a temporary copy of the static data, so the test can change that
			// file without touching the shared one.
			string data = Directory.CreateTempSubdirectory().FullName;
			File.Copy(StaticDataFile(), Path.Combine(data, "StaticData.sql"));
			GameServer.Server server = MainMenu(null, new GameServer.Options { DataDirectory = data });
			// Appending a row changes the file's Md5, which the client compares against its stored
			// digest.
			File.AppendAllText(Path.Combine(data, "StaticData.sql"), "INSERT INTO GameTips (id, tip) VALUES (99, 'New tip.');\n");
			// Waits one second past the meta refresh period, so the client runs its database check
			// at least once.
			Player.Run(ServerConfigurableValues.Instance.MetaRefreshTime + 1);
			Assert.Equal("Update Available!", Text("titleText"));

			Do("send AlertPopup OnOkButtonPressed");
			Player.Run(5);
			Assert.Equal("MainMenu", Player.ActiveScene);
			// After the reload, the stored digest equals the changed database's Md5.
			Assert.Equal(server.Database.Md5, UserPreferenceManager.GetDBDigest());
		}

		static string StaticDataFile() { return Path.Combine(GameServer.StaticDatabase.FindDataDirectory(), "StaticData.sql"); }
	}
}

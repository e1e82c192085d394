/*
 * Checks what the main menu shows on opening, tab switching, sending a changed deck to the server,
 * localized labels with database tips, and the notice when the server drops and returns.
 */
using System.Linq;
using System.Threading;
using EngineStandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class MainMenuTests
	{
		static string Text(string name) { return Host.Game.Find(name).GetComponent<Text>().text; }

		[Fact]
		public void OpensWithThePlayersNameTrophiesAndDeck()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = server.State.Accounts.Single();

			Assert.Equal("MainMenu", Player.ActiveScene);
			Assert.Equal(account.Nick, Text("userNameLbl"));
			Assert.Equal(account.Trophies.ToString(), Text("trophiesLbl"));
			foreach (int heroId in account.Decks.Single().HeroIds)
				Assert.True(Host.Game.Find(DBManager.getMetaHeroById(heroId).AnimationId).activeInHierarchy);
		}

		[Fact]
		public void BottomBarHandlerSwitchesTab()
		{
			Fresh.MainMenu();
			GridLayoutGroup grid = Object.FindObjectOfType<MainMenuSceneManager>().centerGridLayout;

			Host.Game.Send(Host.Game.Find("MainMenu"), "OnDeckPressed", null);
			Player.Run(1);

			// Precision 1 compares to one decimal place. The deck tab is reached by moving the
			// grid one cell width to the left.
			Assert.Equal(-grid.cellSize.x, ((RectTransform)grid.transform).anchoredPosition3D.x, 1);
			// Child 1 of a bottom-bar button marks the selected tab, so it is on for deck and off
			// for battle.
			Assert.True(Host.Game.Find("deckButton").transform.GetChild(1).gameObject.activeSelf);
			Assert.False(Host.Game.Find("battleButton").transform.GetChild(1).gameObject.activeSelf);
		}

		[Fact]
		public void ChangedDeckIsSentToTheServerOnLeavingTheDeckTab()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameObject mainMenu = Host.Game.Find("MainMenu");
			Host.Game.Send(mainMenu, "OnDeckPressed", null);
			// Picks moss_druid, chooses Use, then taps flame_knight as the card to swap out.
			// Leaving for the battle tab is what sends the deck.
			Host.Game.Send(Host.Game.Find("moss_druid"), "OnCardPressed", null);
			Host.Game.Send(Host.Game.Find("moss_druid"), "OnUsePressed", null);
			Host.Game.Send(Host.Game.Find("flame_knight"), "OnCardPressed", null);
			Host.Game.Send(mainMenu, "OnBattlePressed", null);
			Player.Run(1);

			int mossDruid = DBManager.GetAllHeroes().Values.Single(h => h.AnimationId == "moss_druid").Id;
			int flameKnight = DBManager.GetAllHeroes().Values.Single(h => h.AnimationId == "flame_knight").Id;
			var deck = server.State.Accounts.Single().Decks.Single().HeroIds;
			Assert.Contains(mossDruid, deck);
			Assert.DoesNotContain(flameKnight, deck);
		}

		[Fact]
		public void LabelsAreLocalizedAndTipsComeFromTheDatabase()
		{
			Fresh.MainMenu();
			// A label holding the key goToShop with a LocalizedText component must read the
			// localized text after one frame.
			var label = new GameObject("label");
			label.AddComponent<Text>().text = "goToShop";
			label.AddComponent<ObvaTix.LocalizedText>();
			LoadingTips.Instance().Show();
			Player.Frame();

			Assert.Equal("Go to Shop", label.GetComponent<Text>().text);
			// The tip shown must be one of the tips in the database.
			Assert.Contains(Text("tipText"), DBManager.GetGameTips().Values);
		}

		[Fact]
		public void LostInternetShowsANoticeUntilTheServerAnswersAgain()
		{
			GameServer.Server server = Fresh.MainMenu();
			// With the server stopped, the next reachability check fails.
			server.Stop();
			// The game reuses a reachability answer for a second of real time.
			Thread.Sleep(1100);
			// Starting a battle runs the reachability check that shows the disconnected notice.
			Host.Game.Send(Host.Game.Find("BattlePanel"), "onStartPressed", null);
			Player.Run(1);
			Assert.Contains(Host.Game.Tree(), line => line.Contains("Internet Disconnected"));

			// A new server on the old port becomes the host's server, so the game's next check
			// reaches it.
			Host.Game.Server = GameServer.Server.Start(new System.Uri(server.BaseUrl).Port, () => 1700000000.0 + Player.Time, new GameServer.Options());
			Thread.Sleep(1100);
			// The next check runs 2 s after the failed one; its notice lasts 2 s.
			Player.Run(2);
			Assert.Contains(Host.Game.Tree(), line => line.Contains("Internet Connected"));
		}
	}
}

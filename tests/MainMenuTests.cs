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

			Assert.Equal(-grid.cellSize.x, ((RectTransform)grid.transform).anchoredPosition3D.x, 1);
			Assert.True(Host.Game.Find("deckButton").transform.GetChild(1).gameObject.activeSelf);
			Assert.False(Host.Game.Find("battleButton").transform.GetChild(1).gameObject.activeSelf);
		}

		[Fact]
		public void LostInternetShowsANoticeUntilTheServerAnswersAgain()
		{
			GameServer.Server server = Fresh.MainMenu();
			server.Stop();
			// The game reuses a reachability answer for a second of real time.
			Thread.Sleep(1100);
			Host.Game.Send(Host.Game.Find("BattlePanel"), "onStartPressed", null);
			Player.Run(1);
			Assert.Contains(Host.Game.Tree(), line => line.Contains("Internet Disconnected"));

			Host.Game.Server = GameServer.Server.Start(new System.Uri(server.BaseUrl).Port, () => 1700000000 + Player.Time, new GameServer.Options());
			Thread.Sleep(1100);
			Player.Run(3);
			Assert.Contains(Host.Game.Tree(), line => line.Contains("Internet Connected"));
		}
	}
}

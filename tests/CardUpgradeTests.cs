using System;
using System.IO;
using System.Linq;
using EngineStandIn;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class CardUpgradeTests
	{
		/// <summary>
		/// Hero ids, used to find the account's hero rows and to look up each hero's meta data and
		/// card rarity.
		/// </summary>
		const int EmberArcher = 3, TideHealer = 4;

		/// <summary>The main menu of a returning player whose server account was set up first.</summary>
		static GameServer.Account MainMenuWith(Action<GameServer.Account> setUp, GameServer.Options options = null)
		{
			// setUp edits the server's live account directly. The restart and the five-second
			// Loading run that follow make the client fetch that edited state; without them the
			// menu would still show the old counts and gold.
			GameServer.Account account = Fresh.MainMenu(options).State.Accounts.Single();
			setUp(account);
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);
			return account;
		}

		static void Upgrade(string card)
		{
			// The card's press comes first, then the press on the CardDetailPopup object. One
			// simulated second lets the upgrade finish before callers assert.
			Host.Game.Send(Host.Game.Find(card), "OnUpgradePressed", null);
			Host.Game.Send(Host.Game.Find("CardDetailPopup"), "OnUpgradePressed", null);
			Player.Run(1);
		}

		[Fact]
		public void UpgradeTakesTheNextLevelsCardsAndGoldOnTheServer()
		{
			GameServer.Account account = MainMenuWith(a => a.Heroes.ForEach(h => h.Count = 3));
			CardLevelUp row = DBManager.GetCardLevelUp(2, DBManager.getMetaHeroById(EmberArcher).cardRarity);

			Upgrade("ember_archer");

			GameServer.HeroCard hero = account.Heroes.Single(h => h.HeroId == EmberArcher);
			Assert.Equal(2, hero.Level);
			Assert.Equal(3 - row.CardsCount, hero.Count);
			// The account starts with 100 gold, so a row costing, say, 2 cards and 5 gold leaves 1
			// card and 95 gold.
			Assert.Equal(100 - row.Gold, account.Gold);
			Assert.True(account.UserExperience > 0);
			Assert.Equal(account.UserExperience, UserProfile.GetUserProfile().UserExperience);
			Assert.Equal(account.Gold, UserProfile.GetUserProfile().Gold);
			Assert.Equal("Level 2", Host.Game.Find("ember_archer").GetComponent<UserCard>().levelText.text);
			Assert.Equal("Level 2", Host.Game.Find("CardDetailPopup").GetComponent<CardDetailPopup>().levelText.text);
		}

		[Fact]
		public void ADeckCardsTapOpensItsOptionsAndClosesTheOthers()
		{
			GameServer.Account account = Fresh.MainMenu().State.Accounts.Single();
			// The deck's second hero is found by its AnimationId, which is the name of its card
			// object in the scene.
			UserCard deckCard = Host.Game.Find(DBManager.getMetaHeroById(account.Decks.Single().HeroIds[1]).AnimationId).GetComponent<UserCard>();

			Host.Game.Send(deckCard.gameObject, "OnCardPressed", null);
			Assert.True(deckCard.optionsPanel.activeSelf);
			Host.Game.Send(Host.Game.Find("moss_druid"), "OnCardPressed", null);
			Assert.False(deckCard.optionsPanel.activeSelf);
		}

		[Fact]
		public void AfterADataChangeTheServerTakesTheGoldThePopupAsks()
		{
			string data = Directory.CreateTempSubdirectory().FullName, sql = Path.Combine(data, "StaticData.sql");
			File.Copy(Path.Combine(GameServer.StaticDatabase.FindDataDirectory(), "StaticData.sql"), sql);
			GameServer.Account account = MainMenuWith(a =>
			{
				a.Heroes.ForEach(h => h.Count = 3);
				// The UPDATE is appended after the server has started on this copied directory and
				// before the client restarts. Both sides must then charge 9 gold, leaving 100 - 9
				// = 91.
				File.AppendAllText(sql, "UPDATE CardLevelUp SET gold = 9 WHERE level = 2;\n");
			}, new GameServer.Options { DataDirectory = data });

			Upgrade("ember_archer");

			Assert.Equal(9, DBManager.GetCardLevelUp(2, DBManager.getMetaHeroById(EmberArcher).cardRarity).Gold);
			Assert.Equal(100 - 9, account.Gold);
		}

		[Fact]
		public void UpgradeIsRefusedWithTooFewCardsOrTooLittleGold()
		{
			GameServer.Account account = MainMenuWith(a =>
			{
				// Only EmberArcher gets 3 cards and gold drops to 4, so TideHealer is refused for
				// cards (fly-by message) and EmberArcher for gold (alert).
				a.Heroes.Single(h => h.HeroId == EmberArcher).Count = 3;
				a.Gold = 4;
			});

			Upgrade("tide_healer");
			Assert.NotNull(Host.Game.Find("MessageFlyBy"));
			Host.Game.Send(Host.Game.Find("CardDetailPopup"), "OnClosePressed", null);
			Upgrade("ember_archer");
			Assert.Equal("Not Enough Gold", Host.Game.Find("AlertPopup").GetComponent<AlertPopup>().titleText.text);

			Assert.Throws<GameServer.ApiError>(() => Host.Game.Server.State.UpgradeHero(UserPreferenceManager.GetUserSession(), EmberArcher));
			Assert.Throws<GameServer.ApiError>(() => Host.Game.Server.State.UpgradeHero(UserPreferenceManager.GetUserSession(), TideHealer));
			Assert.All(account.Heroes, h => Assert.Equal(1, h.Level));
			Assert.Equal(4, account.Gold);
		}

		[Fact]
		public void LevelUpPopupShowsWhenExperiencePassesALevel()
		{
			GameServer.Account account = MainMenuWith(a =>
			{
				a.Heroes.ForEach(h => h.Count = 3);
				// At 19 experience, the experience that one upgrade grants passes a level, so the
				// player reaches level 2 on both sides.
				a.UserExperience = 19;
			});

			Upgrade("ember_archer");

			UserLevelUpController popup = Host.Game.Find("UserLevelUp").GetComponent<UserLevelUpController>();
			Assert.Equal("1", popup.userExeperienceText.text);
			Assert.Equal("HP Increased to " + UserExperienceUtil.GetUserHPTileValue(2), popup.hpText.text);
			Assert.Equal(2, UserProfile.GetUserProfile().UserLevel);
			Assert.Equal(2, account.UserLevel);
		}
	}
}

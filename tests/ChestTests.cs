using System.Collections.Generic;
using System.Linq;
using EngineStandIn;
using Unity.Notifications.Android;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class ChestTests
	{
		/// <summary>
		/// A fresh game has exactly one account; Single throws otherwise.
		/// </summary>
		static GameServer.Account Account(GameServer.Server server) { return server.State.Accounts.Single(); }

		/// <summary>The player comes back: the game starts again and fetches what the server holds.</summary>
		static void Reopen()
		{
			// Server-side edits such as AddChest reach the client only after this restart and
			// reload.
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);
		}

		static void Send(string name, string method, string arg = null)
		{
			Host.Game.Send(Host.Game.Find(name), method, arg);
			Player.Run(2);
		}

		/// <summary>
		/// Substring match on any line of the scene tree, so quoted text values can be matched with
		/// their quotes.
		/// </summary>
		static bool Shows(string text) { return Host.Game.Tree().Any(line => line.Contains(text)); }

		[Fact]
		public void SlotChestUnlocksWaitsOutItsTimeAndOpensOnTheServersRewards()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = Account(server);
			server.State.AddChest(account.Id, (int)ChestType.WOODEN, 1);
			Reopen();

			Send("ChestPanel", "ChestClicked", "ONE");
			Send("UnlockInfoPopup", "MainChestBtnPressed");
			Assert.Equal(ChestsManager.ChestSlotState.Unlocking, ChestsManager.GetChestState(ChestSlotType.ONE));
			// 900 simulated seconds cover this wooden chest's unlock time, and the reminder test's
			// 880–900 s window is consistent with that.
			Player.Run(900);
			Assert.Equal(ChestsManager.ChestSlotState.ReadyToOpen, ChestsManager.GetChestState(ChestSlotType.ONE));
			// The slot's countdown ends with the chest's time and the slot shows it ready.
			Assert.True(Host.Game.Find("ChestPanel").GetComponent<ChestPanelReferences>().chests[0].GetComponent<ChestSlotReference>().Open.activeSelf);

			// Snapshot taken before opening, so the shown "+N" texts can be checked against the
			// server's actual deltas.
			int gold = account.Gold, gems = account.Gems, cards = account.Heroes.Sum(h => h.Count);
			Send("ChestPanel", "ChestClicked", "ONE");
			Assert.Empty(account.Chests);
			Assert.True(Shows("+" + (account.Gold - gold) + " Gold") && Shows("+" + (account.Gems - gems) + " Gems"));
			Assert.InRange(account.Gold - gold, 10, 20);
			Assert.Equal(3, account.Heroes.Sum(h => h.Count) - cards);
			// The client's cached hero counts must match the server's counts after the reward.
			Assert.All(account.Heroes, h => Assert.Equal(h.Count, M3GameCache.GetUserHeroByHeroId(h.HeroId).Count));
			Assert.Equal(account.Gold, UserProfile.GetUserProfile().Gold);
			Send("ChestOpenAnimation", "OnTapped");
			Assert.Null(Host.Game.Find("ChestOpenAnimation"));
		}

		[Fact]
		public void ChestOpensNowForTheGemsItsTimeCostsOrShowsTheGemsAlert()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = Account(server);
			// Slot 1 is already unlocking on the server, and the silver chest in slot 2 is locked.
			server.State.AddChest(account.Id, (int)ChestType.WOODEN, 1).UnlockingStartedAt = server.State.Now;
			server.State.AddChest(account.Id, (int)ChestType.SILVER, 2);
			Reopen();

			// While another chest unlocks, a locked one can only be opened now, for its whole time.
			Send("ChestPanel", "ChestClicked", "TWO");
			Assert.True(Shows("\"108\""));
			Send("UnlockInfoPopup", "MainChestBtnPressed");
			Assert.True(Shows("Not Enough Gems!"));
			Assert.Equal(2, account.Chests.Count);

			int gems = account.Gems;
			Send("ChestPanel", "ChestClicked", "ONE");
			// The cost is computed with the client's own gem formula from the slot's remaining
			// time, after the popup is open.
			int cost = M3Utils.GetGemsCost(M3GameCache.GetUserChestsDic()[ChestSlotType.ONE].RemaingTimeToUnlock());
			Send("UnlockInfoPopup", "MainChestBtnPressed");
			Assert.Equal(gems - cost, account.Gems);
			Assert.DoesNotContain(account.Chests, c => c.Slot == 1);
		}

		[Fact]
		public void AnUnlockTheServerRefusesTakesItsLoadingViewDown()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = Account(server);
			server.State.AddChest(account.Id, (int)ChestType.WOODEN, 1);
			server.State.AddChest(account.Id, (int)ChestType.SILVER, 2);
			Reopen();
			// The player's linked device starts unlocking the other chest meanwhile.
			account.Chests.Single(c => c.Slot == 2).UnlockingStartedAt = server.State.Now;

			// The server sees slot 2 unlocking but the client does not, so the server refuses this
			// unlock. The loading panel must still come down, and slot 1's start time must stay 0.
			Send("ChestPanel", "ChestClicked", "ONE");
			Send("UnlockInfoPopup", "MainChestBtnPressed");
			Assert.Equal(0, account.Chests.Single(c => c.Slot == 1).UnlockingStartedAt);
			Assert.False(Host.Game.Find("loadingPanel").activeInHierarchy);
		}

		[Fact]
		public void FreeChestsComeOnePerCooldownAndTwoAreKept()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = Account(server);
			int gold = account.Gold;

			Send("FreeChestPanel", "OpenChest1Click");
			Assert.InRange(account.Gold - gold, 5, 10);
			// The first open moves the last-open time back by 14400 s, which is the four-hour
			// cooldown. The second chest therefore stays ready, and the 4 s window covers the
			// simulated seconds Send runs.
			Assert.InRange(account.LastFreeChestOpenedTime, server.State.Now - 14404, server.State.Now - 14400);
			Assert.True(Host.Game.Find("chest1Opentext").activeInHierarchy);
			Assert.True(Host.Game.Find("chest2Timer").activeInHierarchy);

			Send("FreeChestPanel", "OpenChest1Click");
			Send("FreeChestPanel", "OpenChest1Click");
			// The second click opens the remaining chest and stamps about the current time. The
			// third is refused with the cooldown message and leaves that time unchanged.
			Assert.InRange(account.LastFreeChestOpenedTime, server.State.Now - 6, server.State.Now - 2);
			Assert.True(Shows("Free Chest is available after every 4 hours"));
		}

		[Fact]
		public void FullStarChestOpensAndTheServerResetsTheStars()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = Account(server);
			account.BattleStars = 10;
			server.State.AddChest(account.Id, (int)ChestType.STAR, (int)ChestSlotType.STAR);
			Reopen();
			Assert.True(Host.Game.Find("openbtnGO").activeInHierarchy);
			int gold = account.Gold;

			Send("StarChestPanel", "StarChestClicked");
			Assert.Equal(0, account.BattleStars);
			Assert.Empty(account.Chests);
			Assert.InRange(account.Gold - gold, 30, 60);
			Assert.True(Host.Game.Find("timerGO").activeInHierarchy);
		}

		[Fact]
		public void GoingToTheBackgroundSchedulesTheUnlockingChestsReminder()
		{
			GameServer.Server server = Fresh.MainMenu();
			server.State.AddChest(Account(server).Id, (int)ChestType.WOODEN, 1).UnlockingStartedAt = server.State.Now;
			Reopen();

			Send("LocalNotifications", "OnApplicationPause", "true");
			AndroidNotification reminder = AndroidNotificationCenter.Scheduled.Single(n => n.Text == "Wooden chest is ready to open.");
			// Pausing schedules the reminder for the slot's remaining unlock time, and resuming
			// clears every scheduled notification.
			Assert.InRange((reminder.FireTime - System.DateTime.Now).TotalSeconds, 880, 900);
			Send("LocalNotifications", "OnApplicationPause", "false");
			Assert.Empty(AndroidNotificationCenter.Scheduled);
		}

		[Fact]
		public void ChestShopSellsAChestForItsGemsAndOpensIt()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = Account(server);
			account.Gems = 300;
			Reopen();
			int gold = account.Gold;

			Send("ChestShop", "ShowChestInfo", "One");
			Assert.True(Shows("Purchase") && Shows("Super Chest"));
			Send("UnlockInfoPopup", "MainChestBtnPressed");
			// The Super Chest costs 100 of the 300 gems.
			Assert.Equal(200, account.Gems);
			Assert.InRange(account.Gold - gold, 100, 160);
			Assert.True(Shows("+" + (account.Gold - gold) + " Gold"));
		}

		[Fact]
		public void ServerRefusesASecondUnlockAnEarlyOpenAndUnpaidChests()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.GameState state = server.State;
			GameServer.Account account = Account(server);
			string session = UserPreferenceManager.GetUserSession();
			state.AddChest(account.Id, (int)ChestType.WOODEN, 1);
			state.AddChest(account.Id, (int)ChestType.SILVER, 2);
			state.UnlockUserChest(session, 1);
			account.Gems = 10;

			// 409 means the request conflicts with the chest's state: a second unlock while slot 1
			// unlocks, or opening slot 1 before its time has run out.
			Assert.Equal(409, Assert.Throws<GameServer.ApiError>(() => state.UnlockUserChest(session, 2)).Status);
			Assert.Equal(409, Assert.Throws<GameServer.ApiError>(() => state.OpenUserChest(session, 1, false, false, 1)).Status);
			// 402 means the player cannot pay: 10 gems pay neither for opening slot 2 now nor for
			// store item 1.
			Assert.Equal(402, Assert.Throws<GameServer.ApiError>(() => state.OpenUserChest(session, 2, true, false, 1)).Status);
			Assert.Equal(402, Assert.Throws<GameServer.ApiError>(() => state.PurchaseFromStore(session, 1)).Status);
			// The tutorial's first chest opens now for free.
			var reward = (Dictionary<string, object>)state.OpenUserChest(session, 2, true, true, 1)["reward"];
			Assert.Equal(10 + (int)reward["gems"], account.Gems);
		}
	}
}

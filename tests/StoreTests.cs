/*
 * Tests the card, gold and gem shops and the arena ladder through the shop objects' handler
 * methods. The server account and the local profile are kept in step wherever the test changes
 * money, and gem purchases go through the billing class's switches.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using EngineStandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	[Collection("game")]
	public class StoreTests
	{
		static string Text(string name) { return Host.Game.Find(name).GetComponent<Text>().text; }

		static void Send(string obj, string method, string arg = null)
		{
			Host.Game.Send(Host.Game.Find(obj), method, arg);
			Player.Run(1);
		}

		/// <summary>
		/// Opens the popup for slot One and reads its private storeHero field by reflection, since
		/// the popup keeps the offer in a private field.
		/// </summary>
		static StoreHero FirstOffer()
		{
			Send("CardShop", "CardClicked", "One");
			return (StoreHero)typeof(PurchaseCardPopup).GetField("storeHero", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.GetValue(Object.FindObjectOfType<PurchaseCardPopup>());
		}

		[Fact]
		public void BuyingACardTakesItsPriceAndTheNextCostsMore()
		{
			GameServer.Account account = Fresh.MainMenu().State.Accounts.Single();
			StoreHero hero = FirstOffer();
			CardShopSettings settings = DBManager.getCardShopData()[((int)hero.Rarity).ToString()];
			// Gold is added on both the server and the profile; changing only one would make them
			// disagree in the checks below.
			account.Gold += 3 * settings.Cost;
			UserProfile.GetUserProfile().AddGold(3 * settings.Cost);
			int gold = account.Gold, owned = account.Heroes.Where(h => h.HeroId == hero.HeroId).Sum(h => h.Count);

			Send("PurchaseCardPopup", "SingleCardPurchase");
			Send("PurchaseCardPopup", "SingleCardPurchase");

			// Each buy costs Multiplier more than the last. With Cost 100 and Multiplier 20, the
			// two buys take 100 + 120 = 220 gold, and the popup then shows 140 for the next card.
			Assert.Equal(gold - settings.Cost - (settings.Cost + settings.Multiplier), account.Gold);
			Assert.Equal(owned + 2, account.Heroes.Single(h => h.HeroId == hero.HeroId).Count);
			Assert.Equal(account.Gold, UserProfile.GetUserProfile().Gold);
			PurchaseCardPopupReference popup = Object.FindObjectOfType<PurchaseCardPopup>().reference;
			Assert.Equal((settings.Cost + 2 * settings.Multiplier).ToString(), popup.card1Price.text);
			// Two of the PurchaseLimit copies are gone, so the count shown drops by 2.
			Assert.Equal("x" + (settings.PurchaseLimit - 2), popup.cardsLeft.text);
		}

		[Fact]
		public void TheNextDaysOffersAreOnSaleThoughTheDayBeforeSoldThemOut()
		{
			GameServer.Server server = Fresh.MainMenu();
			GameServer.Account account = server.State.Accounts.Single();
			account.Gold += 100000;
			UserProfile.GetUserProfile().AddGold(100000);
			string[] slots = { "One", "Two", "Three" };
			foreach (string slot in slots)
			{
				Send("CardShop", "CardClicked", slot);
				// Buys everything left in each slot, so all three cards are sold out.
				Send("PurchaseCardPopup", "MultipleCardPurchase");
				Send("PurchaseCardPopup", "Close");
			}
			CardShopReference shop = Object.FindObjectOfType<CardShopController>().reference;
			Assert.All(shop.cards.Take(3), card => Assert.True(card.soldOut.activeSelf));

			// At the day's end the shop fetches the new day's three of the arena's five heroes, so
			// one at least was sold out the day before.
			Player.FrameStep = 10f;
			// Large frame steps reach the end of the server's day quickly, then 20 seconds past
			// it. With Now % 86400 = 86000, this runs 420 seconds. The finally block restores the
			// normal step.
			try { Player.Run(86400 - server.State.Now % 86400 + 20); } finally { Player.FrameStep = 0.05f; }
			for (int i = 0; i < slots.Length; i++)
			{
				// Each slot is on sale again and opens its popup.
				Assert.False(shop.cards[i].soldOut.activeSelf);
				Send("CardShop", "CardClicked", slots[i]);
				Assert.NotNull(Object.FindObjectOfType<PurchaseCardPopup>());
				Send("PurchaseCardPopup", "Close");
			}
		}

		[Fact]
		public void TooLittleGoldShowsTheAlertThatLeadsToTheGoldShop()
		{
			GameServer.Account account = Fresh.MainMenu().State.Accounts.Single();
			FirstOffer();
			int gold = account.Gold;

			Send("PurchaseCardPopup", "MultipleCardPurchase");
			Assert.Equal("Not Enough Gold", Text("titleText"));
			Assert.Equal("Go to Shop", Text("okButtonText"));
			Send("AlertPopup", "OnOkButtonPressed");

			// The refused buy takes no gold, and pressing OK closes both the card popup and the
			// alert.
			Assert.Equal(gold, account.Gold);
			Assert.Null(Object.FindObjectOfType<PurchaseCardPopup>());
			Assert.Null(Object.FindObjectOfType<AlertPopup>());
		}

		[Fact]
		public void GoldIsBoughtWithGems()
		{
			GameServer.Account account = Fresh.MainMenu().State.Accounts.Single();
			// The first gold item is paid with gems. Both sides get exactly its price, so its gem
			// and gold changes can be checked on the server and in the label.
			GoldMarketItem pouch = DBManager.getGoldItems()["0"];
			account.Gems += pouch.GemsPrice;
			UserProfile.GetUserProfile().AddGems(pouch.GemsPrice);
			int gems = account.Gems, gold = account.Gold;

			Send("GoldShop", "GoldItemClicked", "One");

			Assert.Equal(gems - pouch.GemsPrice, account.Gems);
			Assert.Equal(gold + pouch.GoldReward, account.Gold);
			Assert.Equal((gold + pouch.GoldReward).ToString(), Text("goldText"));
		}

		[Fact]
		public void UnpaidGemPurchaseFailsAndAPaidOneIsCreditedOnceByTheServer()
		{
			StandInBilling.LocalizedPrices[StoreConfig.PRODUCT_ID_INAPP5] = "$4.99";
			GameServer.Account account = Fresh.MainMenu().State.Accounts.Single();
			// The gem shop shows the localized price, and analytics converts "$4.99" to 499 cents.
			Assert.Equal("$4.99", Object.FindObjectOfType<GemShopController>().references.items[1].cost.text);
			Assert.Equal(499, AnalyticsUtil.GetItemPriceInCents(StoreConfig.PRODUCT_ID_INAPP5));
			int gems = account.Gems;
			// Without the success switch the purchase fails: no gems, and no app-pause flag left
			// set.
			Send("GemShop", "GemItemClicked", "One");
			Assert.Equal(gems, account.Gems);
			Assert.False(InappManager.HasCauseAppPause);

			StandInBilling.NextPurchaseSucceeds = true;
			Send("GemShop", "GemItemClicked", "Two");
			int reward = StoreConfig.GetInappItem(StoreConfig.PRODUCT_ID_INAPP5).RewardGems;
			Assert.Equal(gems + reward, account.Gems);
			Assert.Equal((gems + reward).ToString(), Text("gemsText"));
			// After a credited purchase, no verification request is left queued.
			Assert.Equal("[]", PlayerPrefs.GetString("PENDING_OFFLINE_REQUESTS"));
		}

		[Fact]
		public void NeitherAReceiptSignedByHandNorASwitchSetBeforeAResetGetsGems()
		{
			// The switch is set before the game is reset, and the unchanged gem count shows that
			// it did not survive the reset.
			StandInBilling.NextPurchaseSucceeds = true;
			GameServer.Account account = Fresh.MainMenu().State.Accounts.Single();
			int gems = account.Gems;
			Send("GemShop", "GemItemClicked", "Two");

			// Signed with the key the stand-ins once had written in both.
			using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes("stand-in billing receipt key")))
			{
				// The payload is the lowercase hex HMAC-SHA256 of the transaction id and the
				// product id joined by a bar. It is sent as a receipt through the verify call with
				// no callback.
				string payload = System.Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes("by-hand|" + StoreConfig.PRODUCT_ID_INAPP5))).ToLowerInvariant();
				StoreAPI.InappVerifyAndReward("by-hand", StoreConfig.PRODUCT_ID_INAPP5, "{\"TransactionID\":\"by-hand\",\"Payload\":\"" + payload + "\"}", null);
			}
			Player.Run(1);
			Assert.Equal(gems, account.Gems);
		}

		[Fact]
		public void AVerificationCutOffByQuittingIsSentAgainAtTheNextStart()
		{
			GameServer.Account account = Fresh.MainMenu().State.Accounts.Single();
			int gems = account.Gems;
			StandInBilling.NextPurchaseSucceeds = true;
			Host.Game.Send(Host.Game.Find("GemShop"), "GemItemClicked", "Two");
			// Steps frames until the verification request is queued, which is before the server
			// credits anything.
			while (PlayerPrefs.GetString("PENDING_OFFLINE_REQUESTS", "[]") == "[]")
				Player.Frame();
			Assert.Equal(gems, account.Gems);

			// A restart and a new load resend the queued request, the gems are credited once, and
			// the queue is empty again.
			Fresh.Restart();
			Player.LoadSceneNow("Loading");
			Player.Run(5);

			Assert.Equal(gems + StoreConfig.GetInappItem(StoreConfig.PRODUCT_ID_INAPP5).RewardGems, account.Gems);
			Assert.Equal("[]", PlayerPrefs.GetString("PENDING_OFFLINE_REQUESTS"));
		}

		[Fact]
		public void ArenaLadderListsEachArenaWithItsHeroes()
		{
			Fresh.MainMenu();
			Send("Arena", "ArenaInfoClicked");

			Assert.True(Host.Game.Find("ArenaLadder").activeInHierarchy);
			ArenaScrollCellController[] cells = Object.FindObjectsOfType<ArenaScrollCellController>();
			// The ladder cells list the arenas in database order, and each cell's cards are that
			// arena's heroes in order.
			Assert.Equal(DBManager.GetAllArenas().Values.Select(a => a.ArenaName), cells.Select(c => c.references.arenaName.text));
			foreach (ArenaScrollCellController cell in cells)
				Assert.Equal(DBManager.GetAllHerosByArena()[cell.ArenaNumber.ToString()].Values.Select(h => h.Id),
					cell.references.cardsParent.GetComponentsInChildren<ArenaCardCellEvent>().Select(c => c.heroId));
		}
	}
}

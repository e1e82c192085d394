/*
 * Runs the daily hero-card offer slots of the store. Offers come from the server and become
 * StoreHero entries in storeHeroDic, keyed by hero id string. Each entry is drawn into the card
 * slot at its position in the offer list. A tap on a slot records the selected hero and slot,
 * which the single and multiple purchase methods then read. A purchase updates gold and counts
 * locally at once, while the server callback adds the cards to the cached user hero and reloads
 * the deck. A timer set to the end of the server's day fetches new offers, and the static Refresh
 * lets other shops redraw the slots from the cached data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardShopController : MonoBehaviour
{
	/// <summary>
	/// Slot numbers are 1-based: CardClicked subtracts one to index reference.cards, so One selects
	/// the first slot.
	/// </summary>
	public enum CardNumber
	{
		None = 0,
		One = 1,
		Two = 2,
		Three = 3,
		Four = 4,
		Five = 5,
		Six = 6
	}

	public CardShopReference reference;
	public StoreScrollManager storeScrollManager;

	/// <summary>
	/// Both stay -1 until CardClicked runs; the purchase methods look up storeHeroDic with the
	/// selected id, so a slot tap has to come first.
	/// </summary>
	int currentSelectedHeroId = -1;
	int currentSelectedHeroNumUI = -1;

	/// <summary>
	/// Keyed by hero id as a string; entries are kept across Refresh calls and are only cleared
	/// when a new day's offers arrive.
	/// </summary>
	Dictionary<string, StoreHero> storeHeroDic = new Dictionary<string, StoreHero> ();

	DeckPanel deckPanel;

	/// <summary>
	/// Set in Start; the static Refresh goes through it, so Refresh needs this component to have
	/// started first.
	/// </summary>
	private static CardShopController instance;

	void Start ()
	{
		instance = this;

		GetOffers ();
	}

	void GetOffers ()
	{
		StoreAPI.GetHeroOffers (GetHeroOffersComplete);
	}

	/// <summary>
	/// Sets the timer to the seconds left until the next whole-day boundary of the server clock,
	/// counting days of 86400 seconds from zero. For example, a server time of 90000 gives
	/// elapsedDays 1, a day end of 172800 and a countdown of 82800 seconds. When the countdown
	/// ends, GetOffers runs again, which chains the reload day after day.
	/// </summary>
	void GetHeroOffersComplete (Dictionary<string, StoreHero> heroDic, int date)
	{
		int serverTime = Convert.ToInt32 (M3GameCache.GetServerTime ());
		int elapsedDays = TimeSpan.FromSeconds (serverTime).Days;
		int endSecondsForcurrentDay = Convert.ToInt32 (TimeSpan.FromDays (elapsedDays + 1).TotalSeconds);

		int sever_time_diff = endSecondsForcurrentDay - serverTime;

		reference.timerScript.SetStartTime (sever_time_diff);
		reference.timerScript.timerEndCallback = () => {
			GetOffers ();
		};
		reference.timerScript.StartTimer ();

		Debug.Log (TimeSpan.FromSeconds (date).Days + " hours " + TimeSpan.FromSeconds (date).Hours + " mins " + TimeSpan.FromSeconds (date).Minutes);

		// A new day's offers replace the kept ones, with the day's purchased counts.
		storeHeroDic.Clear ();
		InitHeroes (heroDic);
	}

	/// <summary>
	/// Sizes the scroll view to the offer count, then builds one StoreHero per offer and draws it
	/// into slot index, in the dictionary's enumeration order. Cost, multiplier, store id and
	/// purchase limit come from the card shop settings found by the rarity's integer value as a
	/// string. The purchased count comes from the entry passed in.
	/// </summary>
	void InitHeroes (Dictionary<string, StoreHero> heroDic)
	{
		int cardCount = heroDic.Count;
		storeScrollManager.AdjustScroll (cardCount);

		Dictionary<string, CardShopSettings> cardShopMultiplierDic = DBManager.getCardShopData ();

		int index = 0;
		foreach (KeyValuePair<string, StoreHero> kvp in heroDic) {
			int heroId = Convert.ToInt32 (kvp.Key);
			StoreHero serverData = kvp.Value;

			UserHero userHero = M3GameCache.GetUserHeroByHeroId (heroId);

			// Unowned heroes are shown at level 1 with no cards, against the card requirement for
			// reaching level 2.
			if (userHero == null) {
				MetaHero metaHero = DBManager.getMetaHeroById (heroId);
				CardLevelUp cardLevelUp = DBManager.GetCardLevelUp (2, metaHero.cardRarity);

				string rarity = ((int)metaHero.cardRarity).ToString ();
				CardShopSettings cardShopSettings = cardShopMultiplierDic [rarity];
				string formattedCount = CardLevelUp.GetCardsCountFormatted (cardLevelUp, metaHero);

				StoreHero hero = new StoreHero (heroId, cardShopSettings.StoreId, metaHero, 1, 0, cardShopSettings.Cost, 
					cardShopSettings.Multiplier, serverData.Purchased, cardShopSettings.PurchaseLimit, 
					cardLevelUp.CardsCount, formattedCount);

				// Existing keys are left alone. When StartRefresh passes storeHeroDic itself, the
				// kept entries and their purchased counts are not replaced, and the dictionary is
				// not changed while it is being enumerated. SetCard still draws the freshly built
				// hero.
				if (!storeHeroDic.ContainsKey (hero.HeroId.ToString ())) {
					storeHeroDic [hero.HeroId.ToString ()] = hero;
				}

				SetCard (index, hero);	

			} else {
				string rarity = ((int)userHero.metaHero.cardRarity).ToString ();
				CardShopSettings cardShopSettings = cardShopMultiplierDic [rarity];
				string formattedCount = CardLevelUp.GetCardsCountFormatted (userHero.NextCardLevelup, userHero.metaHero);

				StoreHero hero = new StoreHero (heroId, cardShopSettings.StoreId, userHero.metaHero, userHero.Level, userHero.Count, 
					cardShopSettings.Cost, cardShopSettings.Multiplier, serverData.Purchased, cardShopSettings.PurchaseLimit, 
					userHero.NextCardLevelup.CardsCount, formattedCount);

				if (!storeHeroDic.ContainsKey (hero.HeroId.ToString ())) {
					storeHeroDic [hero.HeroId.ToString ()] = hero;
				}

				SetCard (index, hero);	
			}
			index++;
		}
	}

	public static void Refresh ()
	{
		instance.StartRefresh ();
	}

	/// <summary>
	/// Copies the latest level, owned count and next-level requirement from the cached user heroes
	/// into the kept entries, then redraws every slot. Entries for heroes still not owned keep
	/// their earlier values.
	/// </summary>
	void StartRefresh ()
	{
		foreach (KeyValuePair<string, StoreHero> kvp in storeHeroDic) {
			int heroId = Convert.ToInt32 (kvp.Key);
			StoreHero storeData = kvp.Value;
			UserHero userHero = M3GameCache.GetUserHeroByHeroId (heroId);
			if (userHero != null) {
				storeData.Level = userHero.Level;
				storeData.OwnedCount = userHero.Count;
				storeData.NextLevelRequiredCards = userHero.NextCardLevelup.CardsCount;
				storeData.NextLevelRequiredCardsFormatted = CardLevelUp.GetCardsCountFormatted (userHero.NextCardLevelup, userHero.metaHero);
			}
		}
		InitHeroes (storeHeroDic);
	}

	public void SetCard (int index, StoreHero hero)
	{
		reference.cards [index].heroId = hero.HeroId;
		reference.cards [index].cardName.text = hero.HeroName;
		reference.cards [index].rarity.text = hero.Rarity.ToString ();

		// Fill ratio of the progress bar: 1 at max level, otherwise owned over required, clamped
		// to 0..1. For example, 7 of 10 gives 0.7 and the normal color. 12 of 10 clamps to 1 and,
		// below max level, shows the upgrade-available color.
		float percentage = 1;
		// If max level not reached
		if (!CardLevelUp.IsMaxLevelAchieved (hero.Level, hero.metaHero)) {
			percentage = (float)hero.OwnedCount / (float)hero.NextLevelRequiredCards;
		}
		percentage = Mathf.Clamp (percentage, 0f, 1f);

		Color? barColor = null;
		if (percentage == 1.0f) {
			// Card Level Up is max
			if (CardLevelUp.IsMaxLevelAchieved (hero.Level, hero.metaHero)) {
				barColor = M3Utils.Instance.CardLevelUpMaxColor;
			} else {
				barColor = M3Utils.Instance.CardLevelUpUpgradeAvailableColor;
			}
		} else {
			barColor = M3Utils.Instance.CardLevelUpNormalColor;
		}

		reference.cards [index].slider.GetComponent<Image> ().color = barColor.Value;
		// The bar is filled by scaling its x axis by the ratio rather than by a slider value.
		reference.cards [index].slider.localScale = new Vector2 (percentage, 1f);

		// Amount
		reference.cards [index].amount.text = hero.OwnedCount.ToString () + "/" + hero.NextLevelRequiredCardsFormatted;

		// Cost
		reference.cards [index].cost.text = hero.GetNextCardPrice ().ToString ();

		M3Utils.Instance.SetCardImages (DBManager.getMetaHeroById (hero.HeroId), null, reference.cards [index].mask, 
			reference.cards [index].overlay, reference.cards [index].frame, reference.cards [index].image);

		// Shown while fewer than one card is left to buy; a slot refilled or restocked hides it.
		reference.cards [index].soldOut.SetActive (hero.GetCardsLeft () < 1);
	}

	/// <summary>
	/// Remembers the tapped slot's hero id and slot index for the purchase methods. It then opens
	/// the purchase popup, unless no cards are left, in which case a short message is shown
	/// instead.
	/// </summary>
	public void CardClicked (CardNumber cardNumber)
	{
		// UI setup
		currentSelectedHeroId = reference.cards [((int)cardNumber - 1)].heroId;
		currentSelectedHeroNumUI = ((int)cardNumber - 1);

		StoreHero currentHero = storeHeroDic [currentSelectedHeroId.ToString ()];

		if (currentHero.GetCardsLeft () < 1) {
			MessageFlyBy.create ("No cards available..", transform, new Vector2 (620, -300));
			return;
		}

		PurchaseCardPopup popup = (PurchaseCardPopup)BasePopup.Create ("PurchaseCardPopup", M3Utils.Instance.GetMainCanvasContainer ());
		popup.Init (this, currentHero, currentSelectedHeroNumUI);
		popup.Show ();
	}

	/// <summary>
	/// Redraws the purchase popup held in reference from the hero: name, level, and a progress bar
	/// that uses the same ratio rule as SetCard. It also shows the single and bulk prices and the
	/// number of cards left, which is the amount a bulk buy purchases.
	/// </summary>
	void UpdatePurchaseCardPopup (StoreHero hero)
	{
		reference.purchaseCardPopup.cardName.text = hero.HeroName;
		reference.purchaseCardPopup.level.text = hero.Level.ToString ();
		reference.purchaseCardPopup.cardCount.text = hero.OwnedCount.ToString () + "/" + hero.NextLevelRequiredCardsFormatted;

		float percentage = 1;
		// If max level not reached
		if (!CardLevelUp.IsMaxLevelAchieved (hero.Level, hero.metaHero)) {
			percentage = (float)hero.OwnedCount / (float)hero.NextLevelRequiredCards;
		}
		percentage = Mathf.Clamp (percentage, 0f, 1f);

		reference.purchaseCardPopup.slider.localScale = new Vector2 (percentage, 1f);

		// Cards Price
		reference.purchaseCardPopup.card1Price.text = hero.GetNextCardPrice ().ToString ();
		reference.purchaseCardPopup.cardXPrice.text = hero.GetMultiCardPrice ().ToString ();
		reference.purchaseCardPopup.cardsLeft.text = "x" + hero.GetCardsLeft ().ToString ();
		reference.purchaseCardPopup.buyXCards.text = "Buy " + hero.GetCardsLeft () + " Cards";

		PurchaseCardEvent purchaseCardEvent = reference.purchaseCardPopup.GetComponent<PurchaseCardEvent> ();
		purchaseCardEvent.heroId = hero.HeroId;

		// Card Data
		M3Utils.Instance.SetCardImages (DBManager.getMetaHeroById (hero.HeroId), null, reference.purchaseCardPopup.mask, 
			reference.purchaseCardPopup.overlay, reference.purchaseCardPopup.frame, reference.purchaseCardPopup.image);
	}

	/// <summary>
	/// Checks gold against the next card price, then that a card is left, before sending a one-card
	/// purchase to the server. The local update runs straight after the request is sent, without
	/// waiting for the server callback, which later adds the card to the cached user hero.
	/// </summary>
	public void SingleCardPurchase ()
	{
		StoreHero currentHero = storeHeroDic [currentSelectedHeroId.ToString ()];
		UserProfile profile = UserProfile.GetUserProfile ();
		int price = currentHero.GetNextCardPrice ();

		if (profile.Gold < price) {
			// Declared before it is assigned so the button callbacks can refer to the popup they
			// close.
			AlertPopup popup = null;
			popup = AlertPopup.GetAlertPopup (M3Utils.Instance.GetMainCanvasContainer (), "Not Enough Gold!",
				"You're out of Gold. Visit the Shop to get some more!", "Go to Shop",
				() => {
					// Go to Shop scrolls the store to the gold section and also closes the
					// purchase popup; the other button only closes the alert.
					storeScrollManager.SnapTo (StoreScrollManager.ScrollItem.Gold);
					reference.purchaseCardPopup.gameObject.SetActive (false);
					popup.HideAndDestroy ();
				},
				() => {
					popup.HideAndDestroy ();
				});
			popup.Show ();

			return;
		}
		if (currentHero.GetCardsLeft () < 1) {
			MessageFlyBy.create ("No cards available..", reference.purchaseCardPopup.transform, new Vector2 (0, 0));
			return;
		}
		StoreAPI.PurchaseCard (price, currentHero.StoreId, currentHero.HeroId, 1, UpdateHeroAndReloadDeck);
		SingleCardPurchaseComplete (currentHero);
	}

	/// <summary>
	/// Backs up the profile, then charges the next card price while Purchased still holds its old
	/// value. After that it increments the counts and redraws the currency bar, the popup and the
	/// slot.
	/// </summary>
	void SingleCardPurchaseComplete (StoreHero hero)
	{
		M3GameCache.BackupUserProfile ();

		// Update player stats
		UserProfile profile = UserProfile.GetUserProfile ();
		profile.AddGold (-hero.GetNextCardPrice ());

		TopCurrencyBar.UpdateBarAndProfile ();

		hero.Purchased += 1;
		hero.OwnedCount += 1;

		UpdatePurchaseCardPopup (hero);

		SetCard (currentSelectedHeroNumUI, hero);
	}

	/// <summary>
	/// Buys every card still left for this hero in one request, priced by GetMultiCardPrice, after
	/// the same gold and availability checks as the single purchase.
	/// </summary>
	public void MultipleCardPurchase ()
	{
		StoreHero currentHero = storeHeroDic [currentSelectedHeroId.ToString ()];
		UserProfile profile = UserProfile.GetUserProfile ();
		int price = currentHero.GetMultiCardPrice ();


		if (profile.Gold < currentHero.GetMultiCardPrice ()) {
			AlertPopup popup = null;
			popup = AlertPopup.GetAlertPopup (M3Utils.Instance.GetMainCanvasContainer (), "Not Enough Gold!",
				"You're out of Gold. Visit the Shop to get some more!", "Go to Shop",
				() => {
					storeScrollManager.SnapTo (StoreScrollManager.ScrollItem.Gold);
					reference.purchaseCardPopup.gameObject.SetActive (false);
					popup.HideAndDestroy ();
				},
				() => {
					popup.HideAndDestroy ();
				});
			popup.Show ();
			return;
		}
		if (currentHero.GetCardsLeft () < 1) {
			MessageFlyBy.create ("No cards available..", reference.purchaseCardPopup.transform, new Vector2 (0, 0));
			return;
		}
		StoreAPI.PurchaseCard (price, currentHero.StoreId, currentHero.HeroId, currentHero.GetCardsLeft (), UpdateHeroAndReloadDeck);

		MultiCardPurchaseComplete (currentHero);
	}

	void MultiCardPurchaseComplete (StoreHero hero)
	{
		// Both values are read before Purchased and OwnedCount change, so the gold charged and the
		// cards added match the request just sent.
		int cardsLeft = hero.GetCardsLeft ();
		int multiCardPrice = hero.GetMultiCardPrice ();

		M3GameCache.BackupUserProfile ();

		// Update player stats
		UserProfile profile = UserProfile.GetUserProfile ();
		profile.AddGold (-multiCardPrice);

		hero.Purchased += cardsLeft;
		hero.OwnedCount += cardsLeft;

		Debug.Log (multiCardPrice.ToString ());

		UpdatePurchaseCardPopup (hero);

		SetCard (currentSelectedHeroNumUI, hero);

		TopCurrencyBar.UpdateBarAndProfile ();
	}

	/// <summary>
	/// Server callback for a card purchase. The count is added to the cached user hero, or a new
	/// level-1 user hero is created with that count and the id from the server. Then the deck
	/// panel, found once and cached, reloads.
	/// </summary>
	public void UpdateHeroAndReloadDeck (int id, int heroId, int count)
	{
		UserHero userHero = M3GameCache.GetUserHeroByHeroId (heroId);

		// If hero is new
		if (userHero == null) {
			userHero = new UserHero (UserPreferenceManager.GetUserId (), heroId, 1, count, id);

			List<UserHero> userHeroList = new List<UserHero> ();
			userHeroList.Add (userHero);

			M3GameCache.AddUserHeros (userHeroList);
		} else {
			// If already exists
			userHero.SetCount (userHero.Count + count);
		}
		if (deckPanel == null) {
			deckPanel = FindObjectOfType<DeckPanel> ();
		}
		deckPanel.ReloadDeck ();
	}
}

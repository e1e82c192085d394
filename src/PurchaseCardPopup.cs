/*
 * Shows a popup for buying cards of one store hero: Init stores the shop controller, the hero and
 * its on-screen slot, then fills the labels, progress bar and card images. Both purchase handlers
 * first compare the profile's gold to the price and open a not-enough-gold alert that can jump the
 * shop to its gold section, or show a fly-by message when no cards are left. Otherwise they send
 * the purchase through StoreAPI and apply it locally at once: back up the profile, deduct gold,
 * add experience, raise the hero's counts, redraw the popup and push the hero back to the
 * controller's slot.
 */
using UnityEngine;
using UnityEngine.UI;
using ObvaTix;

#pragma warning disable 618

public class PurchaseCardPopup : BasePopup
{
	/// <summary>
	/// Holds the text, bar and image elements that UpdatePurchaseCardPopup writes into.
	/// </summary>
	public PurchaseCardPopupReference reference;
	
	private CardShopController cardShopController = null;
	private StoreHero storeHero;
	/// <summary>
	/// Slot index of the hero in the shop view, passed back to cardShopController.SetCard after
	/// each purchase so that slot shows the new counts.
	/// </summary>
	private int currentSelectedHeroNumUI;
	
	/// <summary>
	/// Must run before either purchase handler, since both dereference storeHero and
	/// cardShopController.
	/// </summary>
	public void Init(CardShopController cardShopController, StoreHero hero, int currentSelectedHeroNumUI)
	{
		this.cardShopController = cardShopController;
		this.storeHero = hero;
		this.currentSelectedHeroNumUI = currentSelectedHeroNumUI;
		
		UpdatePurchaseCardPopup(storeHero);
	}

	public void UpdatePurchaseCardPopup(StoreHero hero)
	{
		this.storeHero = hero;
		
		reference.cardName.text = hero.HeroName;
		reference.level.text = hero.Level.ToString();
		reference.cardCount.text = hero.OwnedCount.ToString() + "/" + hero.NextLevelRequiredCardsFormatted;
		
		// Starts full so a hero at max level shows a full bar; otherwise the bar is owned over
		// required, e.g. 3 of 10 gives 0.3, while 12 of 10 gives 1.2, which the clamp cuts to 1.
		float sliderVal = 1.0f;
		if(!CardLevelUp.IsMaxLevelAchieved(hero.Level, hero.metaHero))
		{
			sliderVal = (float)hero.OwnedCount / (float)hero.NextLevelRequiredCards;
		}	
		sliderVal = Mathf.Clamp(sliderVal, 0f, 1f);
		reference.slider.localScale = new Vector2(sliderVal, 1f);

		reference.card1Price.text = hero.GetNextCardPrice().ToString();
		reference.cardXPrice.text = hero.GetMultiCardPrice().ToString();
		reference.cardsLeft.text = "x" + hero.GetCardsLeft().ToString();
		reference.buyXCards.text = "Buy " + hero.GetCardsLeft().ToString() + " Cards";
		
		// Tells the PurchaseCardEvent on the same object which hero the buttons act on.
		PurchaseCardEvent pce = reference.GetComponent<PurchaseCardEvent>();
		pce.HeroId = hero.HeroId;
		
		M3Utils.Instance.SetCardImages(DBManager.getMetaHeroById(hero.HeroId), null, reference.mask, reference.overlay, reference.frame, reference.image);
		
	}
	
	public void Close()
	{
		DestroyPopup();
	}
	
	public void SingleCardPurchase()
	{
		UserProfile userProfile = UserProfile.GetUserProfile();
		int price = this.storeHero.GetNextCardPrice();
		if(userProfile.Gold < price)
		{
			// Declared as null first so the delegates below can capture the variable; it is
			// assigned before either delegate can run.
			AlertPopup popup = null;
			string title = ObvaTix.LocalizationManager.Instance.GetString("notEnoughGoldTitle");
			string description = ObvaTix.LocalizationManager.Instance.GetString("notEnoughGoldDescription");
			string confirmTitle = ObvaTix.LocalizationManager.Instance.GetString("goToShop");
			popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, description, confirmTitle, 
			                                 delegate{ 
													// Confirm moves the shop to its gold section and
													// closes both this popup and the alert.
													this.cardShopController.storeScrollManager.SnapTo(StoreScrollManager.ScrollItem.Gold);
													this.Close();
													popup.HideAndDestroy();
													return;
												}, 
			                                 delegate{ 
													popup.HideAndDestroy();
													return;
												}, false);
			popup.Show ();
			return;
		}
		else
		{
			// Gold is checked before stock, so a hero with no cards left still shows the gold
			// alert when gold is short.
			if(this.storeHero.GetCardsLeft() < 1)
			{
				MessageFlyBy.create("No cards available..", transform, new Vector2(0f, 0f));
				return;
			}
			// The request gets UpdateHeroAndReloadDeck as its callback, while the local changes
			// below are applied straight away without waiting for it.
			StoreAPI.PurchaseCard(price, this.storeHero.StoreId, this.storeHero.HeroId, 1, this.cardShopController.UpdateHeroAndReloadDeck);	

			// simulate the whole purchase transaction
			SingleCardPurchaseComplete(storeHero);
		}	
		// Reached only after a purchase, since both other branches return early.
		UserLevelUpUtil.CheckAndShowLevelUpAnimation();
	}
	
	private void SingleCardPurchaseComplete(StoreHero hero)
	{
		M3GameCache.BackupUserProfile();
		UserProfile up = UserProfile.GetUserProfile();
		// Price and experience are read before Purchased and OwnedCount rise, so they use the
		// hero's pre-purchase state.
		up.AddGold(-hero.GetNextCardPrice());
		up.IncrementUserExperience(hero.GetNextCardExperience());
		TopCurrencyBar.UpdateBarAndProfileWithAnim();
		
		hero.Purchased++;
		hero.OwnedCount++;
		UpdatePurchaseCardPopup(hero);
		
		cardShopController.SetCard (this.currentSelectedHeroNumUI, hero);	
	}

	public void MultipleCardPurchase()
	{
		UserProfile userProfile = UserProfile.GetUserProfile();
		int price = this.storeHero.GetMultiCardPrice();
		if(userProfile.Gold < this.storeHero.GetMultiCardPrice())
		{
			AlertPopup popup = null;
			string title = ObvaTix.LocalizationManager.Instance.GetString("notEnoughGoldTitle");
			string description = ObvaTix.LocalizationManager.Instance.GetString("notEnoughGoldDescription");
			string confirmTitle = ObvaTix.LocalizationManager.Instance.GetString("goToShop");
			popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, description, confirmTitle, 
			                                 delegate{ 
													this.cardShopController.storeScrollManager.SnapTo(StoreScrollManager.ScrollItem.Gold);
													this.Close();
													popup.HideAndDestroy();
													return;
												}, 
			                                 delegate{ 
													popup.HideAndDestroy();
													return;
												}, false);
			popup.Show ();
			return;
		}
		else
		{						
			if(this.storeHero.GetCardsLeft() < 1)
			{
				MessageFlyBy.create("No cards available..", transform, new Vector2(0f, 0f));
				return;
			}
			
			StoreAPI.PurchaseCard(price, this.storeHero.StoreId, 
			                      this.storeHero.HeroId, this.storeHero.GetCardsLeft(), this.cardShopController.UpdateHeroAndReloadDeck);	

			// simulate the whole purchase transaction
			MultiCardPurchaseComplete(storeHero);
		}	
		UserLevelUpUtil.CheckAndShowLevelUpAnimation();
	}
	
	private void MultiCardPurchaseComplete(StoreHero hero)
	{
		// Count and price are captured before the counts grow; with 4 cards left, both Purchased
		// and OwnedCount go up by 4.
		int purchasedCount = hero.GetCardsLeft();
		int price = hero.GetMultiCardPrice();
		M3GameCache.BackupUserProfile();
		
		UserProfile up = UserProfile.GetUserProfile();
		up.IncrementUserExperience(hero.GetMultiCardExperience());
		up.AddGold(-price);
		hero.Purchased += purchasedCount;
		hero.OwnedCount += purchasedCount;	
		
		Debug.Log (price.ToString());
		
		UpdatePurchaseCardPopup(hero);
		
		cardShopController.SetCard (this.currentSelectedHeroNumUI, hero);	
		
		TopCurrencyBar.UpdateBarAndProfileWithAnim();
	}	
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The details of one hero card, from which the card is upgraded: the hero's level and the cards
/// owned against what the next level (UserHero.NextCardLevelup) needs, and its gold cost. A hero the
/// player does not own shows level 1 with no cards.
/// </summary>
public class CardDetailPopup : BasePopup
{
	public Image heroImage;
	public Image cardFrame;
	public Image maskImage;
	public Image overlayImage;
	public Image glowImage;
	public Text nameText;
	public Text levelText;
	public Text countText;
	public Text goldText;
	public Image levelUpBar;

	MetaHero _metaHero;

	public static CardDetailPopup GetCardDetailPopup(GameObject parent, MetaHero metaHero)
	{
		CardDetailPopup popup = (CardDetailPopup)CardDetailPopup.Create("CardDetailPopup", parent);
		popup._metaHero = metaHero;
		popup.SetValues();
		return popup;
	}

	void SetValues()
	{
		UserHero userHero = M3GameCache.GetUserHeroByHeroId(_metaHero.Id);
		CardLevelUp nextLevelUp = UserCard.ShowCard(_metaHero, userHero, heroImage, cardFrame, maskImage, overlayImage, glowImage, nameText, levelText, countText, levelUpBar);
		// The next level's row is one past the hero's level.
		goldText.text = CardLevelUp.IsMaxLevelAchieved(nextLevelUp.Level - 1, _metaHero) ? string.Empty : nextLevelUp.Gold.ToString();
	}

	/// <summary>
	/// Upgrades the card when the player has the cards and the gold the next level needs: the
	/// server takes them and adds the experience the level gives. Too few cards shows a message;
	/// too little gold offers the gold shop, as a card purchase does.
	/// </summary>
	public void OnUpgradePressed()
	{
		UserHero userHero = M3GameCache.GetUserHeroByHeroId(_metaHero.Id);
		CardLevelUp nextLevelUp = userHero != null ? userHero.NextCardLevelup : null;
		if (userHero == null || CardLevelUp.IsMaxLevelAchieved(userHero.Level, _metaHero) || userHero.Count < nextLevelUp.CardsCount)
		{
			MessageFlyBy.create("Not enough cards", transform, new Vector2(0f, 0f));
			return;
		}
		UserProfile userProfile = UserProfile.GetUserProfile();
		if (userProfile.Gold < nextLevelUp.Gold)
		{
			AlertPopup popup = null;
			string title = ObvaTix.LocalizationManager.Instance.GetString("notEnoughGoldTitle");
			string description = ObvaTix.LocalizationManager.Instance.GetString("notEnoughGoldDescription");
			string confirmTitle = ObvaTix.LocalizationManager.Instance.GetString("goToShop");
			popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), title, description, confirmTitle,
				delegate
				{
					FindObjectOfType<MainMenuSceneManager>().OnGoldPlusIconPressed();
					popup.HideAndDestroy();
					HideAndDestroy();
				});
			popup.Show();
			return;
		}

		WebAPIManager.UpgradeHero(_metaHero.Id, (response) =>
		{
			if (!APIResponseManager.IsValidResponse(response))
			{
				AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), ObvaTix.LocalizationManager.Instance.GetString("error"),
					APIResponseManager.ParseErrorResponse(response), ObvaTix.LocalizationManager.Instance.GetString("ok"), null).Show();
				return;
			}
			UserHero upgraded = APIResponseManager.ParseUserHeroResponse(response)[_metaHero.Id.ToString()];
			userHero.SetLevel(upgraded.Level);
			userHero.SetCount(upgraded.Count);
			// Gold and experience become the server's; the level stays until the level-up popup
			// raises it.
			UserProfile serverProfile = APIResponseManager.ParseUserProfileResponse(response);
			userProfile = UserProfile.GetUserProfile();
			userProfile.AddGold(serverProfile.Gold - userProfile.Gold);
			userProfile.IncrementUserExperience(serverProfile.UserExperience - userProfile.UserExperience);
			TopCurrencyBar.UpdateBarAndProfileWithAnim();
			FindObjectOfType<DeckPanel>().ReloadDeck();
			CardShopController.Refresh();
			SetValues();
			UserLevelUpUtil.CheckAndShowLevelUpAnimation();
			// The tutorial's upgrade is done: its checkpoint is marked and the second battle's note follows.
			if (TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstCardLevelUp1))
			{
				TutorialController.MarkCompleteTutorialForStep(TutorialCheckpoint.FirstCardLevelUp1);
				MainMenuTutorialReference.Instance.Invoke("OnStartSecondBattleTutorial", 1.0f);
			}
		});
	}

	public void OnClosePressed()
	{
		HideAndDestroy();
	}
}

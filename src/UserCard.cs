using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One hero card: the prefab "Prefabs/UserCard" showing the hero's picture and frame, name, level
/// and the cards owned toward the next level. A tap goes to whoever shows the card, the deck or the
/// Deck tab's collection; a collection card then offers Use and Upgrade.
/// </summary>
public class UserCard : MonoBehaviour {
    const string PREFAB_PATH = "Prefabs/UserCard";

    public Image heroImage;
    public Image cardFrame;
    public Image maskImage;
    public Image overlayImage;
    public Image glowImage;
    public Text nameText;
    public Text levelText;
    public Text countText;
    public Image levelUpBar;
    public GameObject optionsPanel;

    public Action<UserCard> onCardPressed;
    public Action<UserCard> onUsePressed;

    UserHero _userHero;

    public UserHero userHero {
        get { return _userHero; }
    }

    public static UserCard Create(UserHero userHero, Transform parent) {
        GameObject cardObject = Instantiate(Resources.Load<GameObject>(PREFAB_PATH), parent, false);
        // During the tutorial's first card upgrade a Fire hero's card is the "FireHero" it taps (the
        // first one shown: the deck's before the collection's).
        cardObject.name = TutorialController.ShouldShowTutorialForStep(TutorialCheckpoint.FirstCardLevelUp1) && userHero.metaHero.faction == Faction.Fire ? "FireHero" : userHero.metaHero.AnimationId;
        UserCard card = cardObject.GetComponent<UserCard>();
        card.SetCard(userHero);
        return card;
    }

    public void SetCard(UserHero userHero) {
        _userHero = userHero;
        ShowCard(userHero.metaHero, userHero, heroImage, cardFrame, maskImage, overlayImage, glowImage, nameText, levelText, countText, levelUpBar);
        HideOptions();
    }

    /// <summary>
    /// Shows a hero card on the given views (a card's own or the card details popup's): the hero's
    /// picture and frame, name, level, the cards owned against what the next level needs, and the
    /// level-up bar. A hero the player does not own (userHero null) shows level 1 with no cards and
    /// an empty bar. Gives the next level's row.
    /// </summary>
    public static CardLevelUp ShowCard(MetaHero metaHero, UserHero userHero, Image heroImage, Image cardFrame, Image maskImage, Image overlayImage,
        Image glowImage, Text nameText, Text levelText, Text countText, Image levelUpBar) {
        M3Utils.Instance.SetCardImages(metaHero, glowImage, maskImage, overlayImage, cardFrame, heroImage);
        nameText.text = metaHero.Name;
        int level = userHero != null ? userHero.Level : 1;
        CardLevelUp nextLevelUp = DBManager.GetCardLevelUp(level + 1, metaHero.cardRarity);
        levelText.text = "Level " + level;
        countText.text = (userHero != null ? userHero.Count : 0) + "/" + CardLevelUp.GetCardsCountFormatted(nextLevelUp, metaHero);
        if (userHero != null) {
            levelUpBar.transform.localScale = new Vector3(M3Utils.Instance.GetCardLevelUpBarWidth(userHero), 1f, 1f);
            M3Utils.Instance.UpdateCardLevelUpBarColor(levelUpBar, userHero);
        } else {
            levelUpBar.transform.localScale = new Vector3(0f, 1f, 1f);
        }
        return nextLevelUp;
    }

    public void ShowOptions() {
        optionsPanel.SetActive(true);
    }

    public void HideOptions() {
        optionsPanel.SetActive(false);
    }

    public void OnCardPressed() {
        if (onCardPressed != null) {
            onCardPressed(this);
        }
    }

    public void OnUsePressed() {
        HideOptions();
        if (onUsePressed != null) {
            onUsePressed(this);
        }
    }

    /// <summary>
    /// Opens the card's details to upgrade it.
    /// </summary>
    public void OnUpgradePressed() {
        HideOptions();
        CardDetailPopup.GetCardDetailPopup(GameObject.FindGameObjectWithTag("MainMenuPanelObject"), _userHero.metaHero).Show();
    }
}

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
        MetaHero metaHero = userHero.metaHero;
        M3Utils.Instance.SetCardImages(metaHero, glowImage, maskImage, overlayImage, cardFrame, heroImage);
        nameText.text = metaHero.Name;
        levelText.text = "Level " + userHero.Level;
        countText.text = userHero.Count + "/" + CardLevelUp.GetCardsCountFormatted(userHero.NextCardLevelup, metaHero);
        levelUpBar.transform.localScale = new Vector3(M3Utils.Instance.GetCardLevelUpBarWidth(userHero), 1f, 1f);
        M3Utils.Instance.UpdateCardLevelUpBarColor(levelUpBar, userHero);
        HideOptions();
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

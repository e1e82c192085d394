using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's battle deck as a row of cards, leader first. While a hero from the collection waits
/// to go in (ShowDeckSelection), tapping one of the deck's heroes names the place it takes; the
/// leader's place is not offered, a leader goes in on its own. Otherwise a tap goes to onCardPressed
/// where one is set (the Deck tab shows the card's options, as for a collection card).
/// </summary>
public class UserDeck : MonoBehaviour {
    public Transform cardsContainer;
    public GameObject deckSelection;

    /// <summary>
    /// Gets the deck place the player picked for the waiting hero.
    /// </summary>
    public Action<int> onDeckCardSelected;
    /// <summary>
    /// Gets a deck card tapped while no hero waits to go in.
    /// </summary>
    public Action<UserCard> onCardPressed;

    List<UserCard> _cards = new List<UserCard>();
    bool _selecting;

    public List<UserCard> cards {
        get { return _cards; }
    }

    public void PopulateDeck() {
        foreach (UserCard card in _cards) {
            Destroy(card.gameObject);
        }
        _cards.Clear();

        BattleDeck battleDeck = M3GameCache.GetDefaultBattleDeck();
        foreach (UserHero userHero in battleDeck.userHeros) {
            UserCard card = UserCard.Create(userHero, cardsContainer);
            card.onCardPressed = OnDeckCardPressed;
            _cards.Add(card);
        }
    }

    public void ShowDeckSelection() {
        _selecting = true;
        deckSelection.SetActive(true);
    }

    public void HideDeckSelection() {
        _selecting = false;
        deckSelection.SetActive(false);
    }

    void OnDeckCardPressed(UserCard card) {
        int place = _cards.IndexOf(card);
        if (_selecting && place > 0) {
            HideDeckSelection();
            onDeckCardSelected(place);
        } else if (!_selecting && onCardPressed != null) {
            onCardPressed(card);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// The Deck tab: the battle deck on top and the player's other hero cards below it. Use on a card
/// puts it in the deck, a leader straight into the leader's place, a hero into the deck place
/// tapped next. The deck is changed in the cache at once and sent to the server when the player
/// leaves the tab.
/// </summary>
public class DeckPanel : MonoBehaviour {
    public UserDeck userDeck;
    public ScrollRect scrollRect;
    public Transform collectionContainer;

    /// <summary>
    /// Raised when another leader went into the deck.
    /// </summary>
    public event EventHandler LeaderUpdatedEvent;

    List<UserCard> _collectionCards = new List<UserCard>();
    UserHero _waitingHero;
    // The deck's hero ids as the server has them, leader first; null until the deck is shown.
    int[] _serverHeroIds;

    void Awake() {
        userDeck.onDeckCardSelected = OnDeckPlaceSelected;
        userDeck.onCardPressed = OnCardPressed;
    }

    /// <summary>
    /// The panel takes the size of the visible rect, as each cell of the menu's grid does.
    /// </summary>
    public void SetSize(RectTransform parentTf) {
        RectTransform tf = GetComponent<RectTransform>();
        tf.sizeDelta = new Vector2(parentTf.rect.width, parentTf.rect.height);
    }

    public void SetConflictScroll() {
        ScrollConflictManager.SetConflictedScroll(scrollRect);
    }

    /// <summary>
    /// Redraws the deck and the collection from M3GameCache.
    /// </summary>
    public void ReloadDeck() {
        if (_serverHeroIds == null) {
            _serverHeroIds = getHeroIds(M3GameCache.GetDefaultBattleDeck());
        }
        userDeck.HideDeckSelection();
        _waitingHero = null;
        userDeck.PopulateDeck();
        populateCollection();
    }

    /// <summary>
    /// Sends the deck to the server if it differs from what the server has. A failed request leaves
    /// the difference, so the next call sends it again.
    /// </summary>
    public void CheckAndUpdateDeckOnServer() {
        if (_serverHeroIds == null) {
            return;
        }
        BattleDeck battleDeck = M3GameCache.GetDefaultBattleDeck();
        int[] heroIds = getHeroIds(battleDeck);
        if (sameHeroIds(heroIds, _serverHeroIds)) {
            return;
        }
        WebAPIManager.UpdateBattleDeck(battleDeck.Position, heroIds, (response) => {
            if (APIResponseManager.IsValidResponse(response)) {
                _serverHeroIds = heroIds;
            }
        });
    }

    /// <summary>
    /// The owned heroes that are not in the deck, by hero id.
    /// </summary>
    void populateCollection() {
        foreach (UserCard card in _collectionCards) {
            Destroy(card.gameObject);
        }
        _collectionCards.Clear();

        List<int> deckHeroIds = new List<int>(getHeroIds(M3GameCache.GetDefaultBattleDeck()));
        List<UserHero> userHeroes = new List<UserHero>(M3GameCache.GetUserHerosDicByHeroId().Values);
        userHeroes.Sort((a, b) => a.HeroId.CompareTo(b.HeroId));
        foreach (UserHero userHero in userHeroes) {
            if (deckHeroIds.Contains(userHero.HeroId)) {
                continue;
            }
            UserCard card = UserCard.Create(userHero, collectionContainer);
            card.onCardPressed = OnCardPressed;
            card.onUsePressed = OnUseCard;
            _collectionCards.Add(card);
        }
    }

    /// <summary>
    /// Shows the options of the tapped card only, a deck or a collection card.
    /// </summary>
    void OnCardPressed(UserCard pressedCard) {
        foreach (UserCard card in userDeck.cards.Concat(_collectionCards)) {
            if (card == pressedCard) {
                card.ShowOptions();
            } else {
                card.HideOptions();
            }
        }
    }

    void OnUseCard(UserCard card) {
        if (card.userHero.metaHero.IsLeader) {
            putInDeck(0, card.userHero);
        } else {
            _waitingHero = card.userHero;
            userDeck.ShowDeckSelection();
        }
    }

    void OnDeckPlaceSelected(int place) {
        if (_waitingHero != null) {
            putInDeck(place, _waitingHero);
            _waitingHero = null;
        }
    }

    void putInDeck(int place, UserHero userHero) {
        M3GameCache.GetDefaultBattleDeck().userHeros[place] = userHero;
        userDeck.PopulateDeck();
        populateCollection();
        if (place == 0 && LeaderUpdatedEvent != null) {
            LeaderUpdatedEvent(this, EventArgs.Empty);
        }
    }

    static int[] getHeroIds(BattleDeck battleDeck) {
        int[] heroIds = new int[battleDeck.userHeros.Length];
        for (int i = 0; i < heroIds.Length; i++) {
            heroIds[i] = battleDeck.userHeros[i].HeroId;
        }
        return heroIds;
    }

    static bool sameHeroIds(int[] a, int[] b) {
        if (a.Length != b.Length) {
            return false;
        }
        for (int i = 0; i < a.Length; i++) {
            if (a[i] != b[i]) {
                return false;
            }
        }
        return true;
    }
}

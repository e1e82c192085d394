/*
 * Builds a profile popup that fills its text fields from a UserProfile. The fields include a
 * rounded-up win percentage and a count of cards found. It also shows the user's deck with deck
 * selection hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfilePopup : BasePopup {

    public Text nameText;
    public Text playerIdText;
    public Text arenaLevelText;
    public Text trophyText;
    public Text winsText;
    public Text betsText;
    public Text winPercentageText;
    public Text highestTrophiesText;
    public Text cardsFoundText;
    public Text favoriteCardsText;

    public UserDeck userDeck;

    /// <summary>
    /// Fills in the values before the deck is populated, then returns the popup to the caller.
    /// </summary>
    public static ProfilePopup GetProfilePopup(GameObject parent,UserProfile userProfile){
        ProfilePopup popup = (ProfilePopup)ProfilePopup.Create ("ProfilePopup", parent);
        popup.SetValues (userProfile);
        popup.userDeck.HideDeckSelection ();
        popup.userDeck.PopulateDeck ();
        return popup;
    }

    public void SetValues(UserProfile userProfile){
        nameText.text = userProfile.Nick;
        playerIdText.text = userProfile.UserId;
        arenaLevelText.text = "Arena " + userProfile.ArenaLevel.ToString ();
        trophyText.text = userProfile.Trophies.ToString ();
        winsText.text = userProfile.Wins.ToString ();
        betsText.text = userProfile.TotalBattles.ToString ();
        highestTrophiesText.text = userProfile.MaxTrophies.ToString ();
        // Guards against dividing by zero when there are no battles. Otherwise the result is
        // rounded up: 7 wins in 9 battles gives 77.8, shown as "78%".
        if (userProfile.TotalBattles > 0) {
            winPercentageText.text = ((int)Mathf.Ceil((float)(userProfile.Wins * 100) / (float)userProfile.TotalBattles)).ToString()+"%";
        } else {
            winPercentageText.text = "0%";
        }
        // Compares the heroes the user owns with every character in the database, for example
        // "12/40".
        cardsFoundText.text = M3GameCache.GetUserHerosDicByHeroId ().Count.ToString () + "/" + DBManager.getAllCharacters ().Count.ToString ();

    }

    /// <summary>
    /// Closing destroys the popup instead of only hiding it.
    /// </summary>
    public void OnClosePressed(){
        HideAndDestroy ();
    }

}

/*
 * Loads the user's profile, heroes, battle deck and chests into the preference store and game
 * cache, counting four slots toward one completion. The profile comes first when requested;
 * otherwise its slot is counted off at once. Heroes and chests are then requested together, and
 * the battle deck is requested only after the heroes response.
 */
using System.Collections.Generic;
using System;

public class FetchUserData : FetchData
{

    const int totalServerRequestCount = 4;

    public FetchUserData()
    {
        SetRequestCount(totalServerRequestCount);
    }


    public void FetchData(Action<bool> fetchDataCompletion, bool shouldFetchUserProfile = true)
    {
        SetFetchDataCompletion(fetchDataCompletion);

        if (shouldFetchUserProfile)
        {
            _fetchUserProfile();
        }
        else
        {
            DecrementAndCheckForCompletion();
            _fetchUserChestAndHeroes();
        }
    }


    #region Private Methods

    private void _fetchUserProfile()
    {
        WebAPIManager.GetUserProfile((response) =>
        {
            _parseUserProfileResponse(response);
        });
    }

    private void _parseUserProfileResponse(Dictionary<string, object> response)
    {
        UserProfile userProfile = APIResponseManager.ParseUserProfileResponse(response);

        // A local Facebook login that the server doesn't show as connected is logged out, and its
        // stored attributes are cleared.
        if (UserPreferenceManager.IsUserFacebookLoggedIn() && !userProfile.IsFBConnected)
        {
            FacebookManager.Instance.Logout();
            UserPreferenceManager.SetUserFacebookAttributes(false, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        UserProfile.SetUserProfile(userProfile);

        UserPreferenceManager.SetUserId(userProfile.UserId);

        // On a fresh instance three slots remain after this, so this decrement can't trigger
        // completion.
        DecrementAndCheckForCompletion();
        _fetchUserChestAndHeroes();
    }

    private void _fetchUserChestAndHeroes()
    {
        WebAPIManager.GetUserHeros((userHeroesResponse) =>
        {
            Dictionary<string, UserHero> userHeros = APIResponseManager.ParseUserHeroResponse(userHeroesResponse);
            M3GameCache.SetUserHeros(userHeros);

            DecrementAndCheckForCompletion();

            WebAPIManager.GetBattleDeck((battleDeckResponse) =>
            {
                List<BattleDeck> battleDeckList = null;
                // An invalid battle deck or chest response leaves the cache untouched but still
                // counts off its slot, so completion is reported with true either way.
                if (APIResponseManager.IsValidResponse(battleDeckResponse))
                {
                    battleDeckList = APIResponseManager.ParseBattleDeckResponse(battleDeckResponse);
                    M3GameCache.SetBattleDeckList(battleDeckList);
                }
                DecrementAndCheckForCompletion();
            });

        });

        WebAPIManager.GetUserChest((userChestResponse) =>
        {
            if (APIResponseManager.IsValidResponse(userChestResponse))
            {
                Dictionary<ChestSlotType, ChestResponse> userChestDic = APIResponseManager.ParseUserChests(userChestResponse);
                M3GameCache.SetUserChestDic(userChestDic);
            }
            DecrementAndCheckForCompletion();
        });
    }
    #endregion
}
